/*
 * Fills two sample sets of different lengths, writes them side by side into one delimited text
 * file, and reports how long both steps took. Button1_Click populates the two SeriesSet fields,
 * then savelog walks them row by row. Each set's Summary values serve as time stamps in
 * milliseconds and its Series supply the data columns.
 */
using System;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

public partial class MainForm : System.Windows.Forms.Form
{
    private SeriesSet series_curve1;
    private SeriesSet series_curve2;
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Button button1;

    public MainForm()
    {
        series_curve1 = new SeriesSet();
        series_curve2 = new SeriesSet();
        // 이 호출은 Windows Form 디자이너에 필요합니다.
        InitializeComponent();
    }

    /// <summary>
    /// Times population and saving together; the elapsed milliseconds are divided by 1000 for
    /// display, so 2500 ms appears as 2.5.
    /// </summary>
    private void Button1_Click(object sender, EventArgs e)
    {
        Stopwatch stopwatch = new Stopwatch();
        stopwatch.Start();

        series_curve1.Populate(10000, 10);
        series_curve2.Populate(5000, 5);
        savelog("c:/A5990D1Ftest/test6.txt");
        stopwatch.Stop();
        TimeSpan elapsedTime = stopwatch.Elapsed;
        MessageBox.Show(String.Format(MG.ConstStr(17820, 323452478), elapsedTime.TotalMilliseconds / 1000d) + SS.exestr());
    }

    /// <summary>
    /// Pairs the two sets by row index, not by matching times. Both indices advance together until
    /// one set runs out, after which that set's last row is repeated while the other continues.
    /// With 10000 and 5000 samples, rows 0 to 4999 are paired, then rows 5000 to 9999 of the first
    /// set sit beside row 4999 of the second, giving 10000 data rows plus a header.
    /// </summary>
    private byte savelog(string filepath)
    {
        byte retvalue = 0;
        int j, l, r;
        int startj = 0, startk = 0, newj = 0, newk = 0;
        double t1, t2;
        bool firstDone = false, secondDone = false;
        const string COMMA = ",";

        FileStreamOptions sfp = new FileStreamOptions();
        sfp.Mode = FileMode.Create;
        sfp.Access = FileAccess.Write;
        sfp.Share = FileShare.Read;
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        // FileMode.Create replaces any existing file at filepath, and FileShare.Read lets other
        // readers open it while it is written.
        StreamWriter file = new StreamWriter(filepath, System.Text.Encoding.UTF8, sfp);

        // The header follows the column order of the rows: the first set's summary label, then
        // every series label of the first set, then of the second.
        sb.Append(series_curve1.Summary.Label);
        for (int i = 0; i < series_curve1.SeriesCount; i++)
            sb.Append(MG.ConstStr(17862, 323452478) + series_curve1.Series[i].Label);
        for (j = 0; j < series_curve2.SeriesCount; j++)
            sb.Append(MG.ConstStr(17872, 323452478) + series_curve2.Series[j].Label);
        file.WriteLine(sb.ToString());

        // Index 0 is read before any end check, so each set must hold at least one sample.
        while (!firstDone || !secondDone)
        {
            sb.Clear();
            t1 = series_curve1.Summary.Values[startj];
            t2 = series_curve2.Summary.Values[startk];
            // Once the second set is finished, its row index stays fixed, so the time stamp comes
            // from the first set.
            if (secondDone)
            {
                if (firstDone)
                    break;
                var ts2 = TimeSpan.FromMilliseconds(t1);
                sb.Append(ts2.ToString(MG.ConstStr(17882, 323452478)));
                for (l = 0; l < series_curve1.SeriesCount; l++)
                {
                    sb.Append(COMMA);
                    sb.Append(series_curve1.Series[l].Values[startj]);
                }

                for (r = 0; r < series_curve2.SeriesCount; r++)
                {
                    sb.Append(COMMA);
                    sb.Append(series_curve2.Series[r].Values[startk]);
                }

                newj = startj + 1;
            }
            else if (firstDone)
            {
                if (secondDone)
                    break;
                var ts2 = TimeSpan.FromMilliseconds(t2);
                sb.Append(ts2.ToString(MG.ConstStr(17882, 323452478)));
                for (l = 0; l < series_curve1.SeriesCount; l++)
                {
                    sb.Append(COMMA);
                    sb.Append(series_curve1.Series[l].Values[startj]);
                }

                for (r = 0; r < series_curve2.SeriesCount; r++)
                {
                    sb.Append(COMMA);
                    sb.Append(series_curve2.Series[r].Values[startk]);
                }

                newk = startk + 1;
            }
            else
            {
                // While both sets still have rows, the time comes from the first set and both
                // indices move on.
                var ts2 = TimeSpan.FromMilliseconds(t1);
                sb.Append(ts2.ToString(MG.ConstStr(17882, 323452478)));
                for (l = 0; l < series_curve1.SeriesCount;l++)
                {
                    sb.Append(COMMA);
                    sb.Append(series_curve1.Series[l].Values[startj]);
                }

                for (r = 0; r < series_curve2.SeriesCount; r++)
                {
                    sb.Append(COMMA);
                    sb.Append(series_curve2.Series[r].Values[startk]);
                }

                newj = startj + 1;
                newk = startk + 1;
            }

            // An index that reaches its set's count is not stored, so startj or startk keeps
            // pointing at the last valid row for the repeats.
            if (newj == series_curve1.SampleCount)
                firstDone = true;
            else
                startj = newj;
            if (newk == series_curve2.SampleCount)
                secondDone = true;
            else
                startk = newk;
            file.WriteLine(sb.ToString());
        }

        file.Close();
        file.Dispose();
        sb.Clear();
        return retvalue;
    }

    //Form 은 Dispose overrides dispose to clean up the component list. 
    protected override void Dispose(bool disposing)
    {
        // Managed components are released only when disposing is true; the base class runs in both
        // cases.
        if (disposing)
        {
            if (components != null)
                components.Dispose();
        }
        base.Dispose(disposing);
    }
}
