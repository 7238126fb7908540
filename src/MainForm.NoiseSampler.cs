/*
 * Fills two NoiseSampler sets on each update, writes them side by side as one text table through
 * savelog, then shows a message built from the Stopwatch and handler results. savelog keeps a
 * separate sample index for each set, so sets of different lengths still share rows. Once the
 * shorter set runs out, its columns repeat its last sample until the longer set finishes.
 * DelegateTable.Handlers must hold delegates of the cast types at the indices used, or the casts
 * throw.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;

public partial class MainForm : Form
{
    private System.ComponentModel.IContainer components;
    private Button updateButton;

    /// <summary>
    /// The container is released only when disposing is true; the base Form call runs either way.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (components != null)
            {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Both samplers are created once per form and refilled by Populate on each update, not
    /// recreated.
    /// </summary>
    NoiseSampler variablesList1, variablesList2;
    public MainForm()
    {
        InitializeComponent();
        variablesList1 = new NoiseSampler();
        variablesList2 = new NoiseSampler();
    }
    void OnUpdate(object sender, EventArgs e)
    {
        Stopwatch timer = new Stopwatch();
        // The timer passes through HandlerDispatcher before both Populate calls and through
        // ObjectReleaser2 after savelog, and the elapsed value is read only after that.
        HandlerDispatcher.DispatchEvent(timer);
        variablesList1.Populate(10000, 10);
        variablesList2.Populate(5000, 5);
        savelog(Workspace.FormatCode(20298u));
        ObjectReleaser2.ReleaseObject(timer);
        TimeSpan elapsedTime = TimeSpanReader.GetElapsed(timer);

        // The value from handler 53 is divided by 1000 before handler 20 formats it.
        MessageBox.Show(string.Concat(
            ((StringObjectFunc)DelegateTable.Handlers[20]).Invoke(Workspace.FormatCode(20316u), ((RefTimeSpanDoubleFunc)DelegateTable.Handlers[53]).Invoke(ref elapsedTime) / 1000d),
            ((StringFactory)DelegateTable.Handlers[35]).Invoke()));
    }
    /// <summary>
    /// Each set's Header.Values and every row's Values need at least SampleCount entries, since the
    /// indices reach SampleCount - 1. The file is opened with FileMode.Create, so an existing file
    /// is replaced. result is never changed, so the method always returns 0.
    /// </summary>
    byte savelog(string filepath)
    {
        byte result = 0;
        int i1 = 0, i2 = 0;
        int ny1 = 0, ny2 = 0;
        double x1, x2;
        bool firstDone = false, secondDone = false;
        string separator = Workspace.FormatCode(20354u);
        StringBuilder line1 = new StringBuilder(0);
        FileStreamOptions options = new FileStreamOptions();
        options.Mode = FileMode.Create;
        options.Access = FileAccess.Write;
        options.Share = FileShare.Read;
        TimeSpan time;
        StreamWriter output = new StreamWriter(filepath, ((EncodingFactory)DelegateTable.Handlers[7]).Invoke(), options);
        // The header starts with the Header column's label, matching the timestamp column that
        // begins every data row.
        line1.Append(variablesList1.Header.Label);
        // Header columns come in the same order as data columns: every row of the first set, then
        // every row of the second.
        for (int n1 = 0; n1 < variablesList1.RowCount; n1++)
            StringBuilderFactory2.CreateBuilder(line1, Workspace.FormatCode(20358u) + variablesList1.Rows[n1].Label);
        for (int n2 = 0; n2 < variablesList2.RowCount; n2++)
            StringBuilderFactory2.CreateBuilder(line1, Workspace.FormatCode(20368u) + variablesList2.Rows[n2].Label);
        output.WriteLine(line1.ToString());
        while (!firstDone || !secondDone)
        {
            StringBuilderProvider.GetBuilder(line1);
            // Both Header values are read on every pass, even for a finished set; its index stays
            // on its last sample, so the read stays in range.
            x1 = variablesList1.Header.Values[i1];
            x2 = variablesList2.Header.Values[i2];
            // With the second set finished, the timestamp comes from the first set and only i1
            // advances. With the first finished, the timestamp comes from the second and only i2
            // advances. Otherwise it comes from the first set and both indices advance.
            if (secondDone)
            {
                if (firstDone)
                {
                    break;
                }
                time = ((DoubleToTimeSpanFunc)DelegateTable.Handlers[66]).Invoke(x1);
                line1.Append(time.ToString(Workspace.FormatCode(20378u)));
                for (int n1 = 0; n1 < variablesList1.RowCount; n1++)
                {
                    StringBuilderFactory2.CreateBuilder(line1, separator);
                    line1.Append(variablesList1.Rows[n1].Values[i1]);
                }
                for (int n2 = 0; n2 < variablesList2.RowCount; n2++)
                {
                    StringBuilderFactory2.CreateBuilder(line1, separator);
                    line1.Append(variablesList2.Rows[n2].Values[i2]);
                }
                // ny2 is left unchanged, so it still equals the second SampleCount and secondDone
                // stays true.
                ny1 = i1 + 1;
            }
            else if (firstDone)
            {
                if (secondDone)
                {
                    break;
                }
                time = ((DoubleToTimeSpanFunc)DelegateTable.Handlers[66]).Invoke(x2);
                line1.Append(time.ToString(Workspace.FormatCode(20378u)));
                for (int n1 = 0; n1 < variablesList1.RowCount; n1++)
                {
                    StringBuilderFactory2.CreateBuilder(line1, separator);
                    line1.Append(variablesList1.Rows[n1].Values[i1]);
                }
                for (int n2 = 0; n2 < variablesList2.RowCount; n2++)
                {
                    StringBuilderFactory2.CreateBuilder(line1, separator);
                    line1.Append(variablesList2.Rows[n2].Values[i2]);
                }
                ny2 = i2 + 1;
            }
            else
            {
                time = DoubleTimeSpanCreator.aov(x1);
                line1.Append(time.ToString(Workspace.FormatCode(20378u)));
                for (int n1 = 0; n1 < variablesList1.RowCount; n1++)
                {
                    StringBuilderFactory2.CreateBuilder(line1, separator);
                    line1.Append(variablesList1.Rows[n1].Values[i1]);
                }
                for (int n2 = 0; n2 < variablesList2.RowCount; n2++)
                {
                    StringBuilderFactory2.CreateBuilder(line1, separator);
                    line1.Append(variablesList2.Rows[n2].Values[i2]);
                }
                // Example with SampleCounts 3 and 2: pass one writes samples (0,0), pass two
                // writes (1,1) and marks the second set done, pass three writes (2,1) and marks
                // the first done, giving three data lines.
                ny1 = i1 + 1;
                ny2 = i2 + 1;
            }
            // ny1 is at least 1 here, so a SampleCount below 1 never marks the first set as spent.
            if (ny1 == variablesList1.SampleCount)
            {
                firstDone = true;
            }
            else
            {
                i1 = ny1;
            }
            if (ny2 == variablesList2.SampleCount)
            {
                secondDone = true;
            }
            else
            {
                i2 = ny2;
            }
            TextNotifier.NotifyText(output, line1.ToString());
        }
        ObjectDispatcher.Dispatch(output);
        ((ObjectHandler)DelegateTable.Handlers[57]).Invoke(output);
        ((ObjectToStringBuilderFunc)DelegateTable.Handlers[34]).Invoke(line1);
        return result;
    }
}
