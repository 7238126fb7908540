/*
 * A form whose buttons run a decoder call and report whether it succeeded, time the building and
 * CSV export of two SeriesSet instances, and open a MainForm. The export fills both sets first,
 * then WriteCsv merges them row by row into one file, and the elapsed time is shown in the rich
 * text box.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

public partial class MainForm2 : Form {
    /// <summary>
    /// Filled through the out parameter of mypubmethod on each decode click.
    /// </summary>
    private byte[] decodedData;

    private byte[] inputBuffer;

    private testbug.myclass decoder;

    private SeriesSet firstSet = new SeriesSet();

    private SeriesSet secondSet = new SeriesSet();

    private System.ComponentModel.IContainer components;

    private Button button1;

    private RichTextBox richTextBox1;

    private Button button2;

    private Button button3;

    private Button button4;

    public MainForm2() {
        InitializeComponent();
        inputBuffer = new byte[256];
        decoder = new testbug.myclass();
    }

    private void OnDecodeClick(object sender, EventArgs e) {
        byte result;
        using (testbug.myclass localDecoder = new testbug.myclass()) {
            // The decoder exists only for this call and is disposed right after. A result of 0
            // selects the second message and any other value selects the first.
            result = localDecoder.mypubmethod(1, inputBuffer, out decodedData, 3000);
        }
        if (result != 0) {
            richTextBox1.AppendText(string.Concat(EncryptDecrypt.DeString(17984u), Environment.NewLine));
            return;
        }
        richTextBox1.AppendText(string.Concat(EncryptDecrypt.DeString(17998u), Environment.NewLine));
    }

    private void OnExportClick(object sender, EventArgs e) {
        Stopwatch stopwatch = new Stopwatch();
        stopwatch.Start();
        // Both sets must be populated before WriteCsv, which reads their labels, sample counts and
        // values.
        firstSet.Populate(10000, 10);
        secondSet.Populate(5000, 5);
        WriteCsv(EncryptDecrypt.DeString(17802u));
        stopwatch.Stop();
        TimeSpan elapsed = stopwatch.Elapsed;
        // Dividing milliseconds by 1000 gives seconds, so 1500 ms is shown as 1.5.
        richTextBox1.AppendText(string.Concat(string.Format(EncryptDecrypt.DeString(17820u), elapsed.TotalMilliseconds / 1000d), Environment.NewLine));
    }

    /// <summary>
    /// Writes one header row, then one row per sample of the longer set, and always returns 0.
    /// </summary>
    private byte WriteCsv(string path) {
        string separator = EncryptDecrypt.DeString(17858u);
        System.Text.StringBuilder line = new System.Text.StringBuilder();
        FileStreamOptions options = new FileStreamOptions();
        options.Mode = FileMode.Create;
        options.Access = FileAccess.Write;
        options.Share = FileShare.Read;
        StreamWriter writer = new StreamWriter(path, System.Text.Encoding.UTF8, options);

        line.Append(firstSet.Summary.Label);
        for (int i = 0; i < firstSet.SeriesCount; i++) {
            line.Append(string.Concat(EncryptDecrypt.DeString(17862u), firstSet.Series[i].Label));
        }
        for (int i = 0; i < secondSet.SeriesCount; i++) {
            line.Append(string.Concat(EncryptDecrypt.DeString(17872u), secondSet.Series[i].Label));
        }
        writer.WriteLine(line.ToString());
        line.Clear();

        int firstIndex = 0;
        int secondIndex = 0;
        bool firstDone = false;
        bool secondDone = false;
        // A set that runs out keeps its last index, so its final values repeat. For 3 and 2
        // samples the index pairs are (0,0), (1,1), (2,1), giving 3 rows.
        while (!(firstDone && secondDone)) {
            double firstTime = firstSet.Summary.Values[firstIndex];
            double secondTime = secondSet.Summary.Values[secondIndex];
            // The time column follows the first set until that set is finished, then switches to
            // the second set's times.
            TimeSpan time = !firstDone ? TimeSpan.FromSeconds(firstTime) : TimeSpan.FromSeconds(secondTime);
            line.Append(time.ToString(EncryptDecrypt.DeString(17882u)));
            for (int i = 0; i < firstSet.SeriesCount; i++) {
                line.Append(separator);
                line.Append(firstSet.Series[i].Values[firstIndex]);
            }
            for (int i = 0; i < secondSet.SeriesCount; i++) {
                line.Append(separator);
                line.Append(secondSet.Series[i].Values[secondIndex]);
            }

            // An index advances only while it has not yet reached its set's last sample.
            if (firstIndex + 1 == firstSet.SampleCount) {
                firstDone = true;
            } else {
                firstIndex++;
            }
            if (secondIndex + 1 == secondSet.SampleCount) {
                secondDone = true;
            } else {
                secondIndex++;
            }

            writer.WriteLine(line.ToString());
            line.Clear();
        }

        writer.Close();
        writer.Dispose();
        return 0;
    }

    private void OnOpenMainFormClick(object sender, EventArgs e) {
        new MainForm().Show();
    }

    /// <summary>
    /// Releases the designer container only on an explicit dispose, not during finalization.
    /// </summary>
    protected override void Dispose(bool disposing) {
        if (disposing && components != null) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
}
