/*
 * Drives the forms end to end: each test shows a form, clicks a button through its private field
 * and checks the written file or the text box lines. Each test gets its own temporary working
 * folder, restored on Dispose. Parallel runs are off because the tests share the process's current
 * directory and open-form list.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The jobs as the program starts them, each clicked on its form in a temporary working folder
/// that holds c:/A5990D1Ftest.
/// </summary>
public class FormsTests : IDisposable
{
    readonly string previous = Environment.CurrentDirectory;
    readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

    public FormsTests()
    {
        // Creates the export folder as Path.Combine resolves it, then makes the temp folder
        // current so relative output paths land inside it.
        Directory.CreateDirectory(Path.Combine(folder, "c:/A5990D1Ftest"));
        Environment.CurrentDirectory = folder;
    }

    public void Dispose()
    {
        Environment.CurrentDirectory = previous;
        // Leaves the folder before deleting it with all output inside.
        Directory.Delete(folder, true);
    }

    static T Field<T>(Form form, string name)
    {
        // Reads a private instance field such as button1 by reflection; a wrong name makes
        // GetField return null and the call throw.
        return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
    }

    static void Click(Form form, string button)
    {
        Field<Button>(form, button).PerformClick();
    }

    /// <summary>Runs action on the message loop once it is idle, e.g. inside a modal box.</summary>
    static void OnTick(Action action)
    {
        // The tick fires only while a message loop runs, e.g. in Application.Run or a modal box,
        // and the timer disposes itself so action runs once.
        Timer timer = new Timer { Interval = 200 };
        timer.Tick += (sender, e) => { timer.Dispose(); action(); };
        timer.Start();
    }

    static MainForm2 Start()
    {
        MainForm2 form = new MainForm2();
        form.Show();
        return form;
    }

    /// <summary>Both exports write a header and one row per sample of the longer set (10000),
    /// each the time and 15 values; the shorter set's last values repeat after its end.</summary>
    static void AssertMergedLog(string path, string separator)
    {
        // Skip(1) drops the header; splitting on a string keeps multi-character separators whole.
        string[][] rows = File.ReadAllLines(path).Skip(1).Select(l => l.Split(new[] { separator }, StringSplitOptions.None)).ToArray();
        Assert.Equal(10000, rows.Length);
        Assert.All(rows, r => Assert.Equal(16, r.Length));
        // Columns after the 11th hold the shorter set: by index 4999 it only repeats its last
        // values, so they match index 9999, while the first 10 data columns differ.
        Assert.Equal(rows[4999].Skip(11), rows[9999].Skip(11));
        Assert.NotEqual(rows[4999].Skip(1).Take(10), rows[9999].Skip(1).Take(10));
    }

    [Fact]
    public void StartOpensMainForm2WithItsButtonsAndTextBox()
    {
        string[] labels = null;
        OnTick(() =>
        {
            Form form = Application.OpenForms.OfType<MainForm2>().Single();
            labels = form.Controls.OfType<Button>().Select(b => b.Text).ToArray();
            Assert.True(Field<RichTextBox>(form, "richTextBox1").Visible);
            form.Close();
        });
        // Main blocks in Application.Run until the tick closes the form, so labels is read only
        // after that.
        typeof(MainForm2).Assembly.EntryPoint.Invoke(null, null);
        Assert.Equal(new[] { "Decode", "Export", "Open MainForm" }, labels);
    }

    [Fact]
    public void ExportWritesTheMergedLogAndAddsALine()
    {
        using (MainForm2 form = Start())
        {
            Click(form, "button2");
            AssertMergedLog(EncryptDecrypt.DeString(17802u), EncryptDecrypt.DeString(17858u));
            Assert.Equal(new[] { EncryptDecrypt.DeString(17820u) }, Field<RichTextBox>(form, "richTextBox1").Lines.Where(l => l != ""));
        }
    }

    [Fact]
    public void DecodeWithNoReplyAddsTheFailureLine()
    {
        using (MainForm2 form = Start())
        {
            Click(form, "button1");
            // With nothing replying, the failure message is the only non-blank line.
            Assert.Equal(new[] { EncryptDecrypt.DeString(17984u) }, Field<RichTextBox>(form, "richTextBox1").Lines.Where(l => l != ""));
        }
    }

    [Fact]
    public void OpenMainFormShowsMainForm()
    {
        using (MainForm2 form = Start())
        {
            Click(form, "button3");
            MainForm opened = Application.OpenForms.OfType<MainForm>().Single();
            Assert.True(opened.Visible);
            opened.Close();
        }
    }

    [Fact]
    public void MainFormButton1WritesTest6AndShowsTheElapsedTime()
    {
        using (MainForm form = new MainForm())
        {
            form.Show();
            string shown = null;
            OnTick(() =>
            {
                // The click blocks in a modal box; the tick reads the newest open form's type and
                // closes it so PerformClick can return.
                Form box = Application.OpenForms.Cast<Form>().Last();
                shown = box.GetType().FullName;
                box.Close();
            });
            Click(form, "button1");
            AssertMergedLog("c:/A5990D1Ftest/test6.txt", ",");
            Assert.StartsWith("System.Windows.Forms.MessageBox", shown);
        }
    }
}
