/*
 * xUnit tests that drive the add-in's commands as a user would. Each test gets its own AddIn,
 * connected and initialized in the constructor. Run executes a command on its own thread, with a
 * WinForms timer that finds each newly opened form, records its message or caption, types an
 * answer and accepts it. Window.ActiveWindow is static, so tests that set it must also reset it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using OBDEDEX.SKPExport;
using SpaceClaim.Api.V4;
using Xunit;
using Timer = System.Windows.Forms.Timer;

public class AddInTests
{
    AddIn addIn = new AddIn();

    public AddInTests()
    {
        addIn.Connect();
        addIn.Initialize();
    }

    /// <summary>
    /// Runs a command; reads each dialog, types the next answer and accepts it.
    /// </summary>
    static List<string> Run(string id, params string[] answers)
    {
        List<string> seen = new List<string>();
        // On this thread, the modal dialogs' message loops pump the WinForms timer, while the test
        // thread waits in Join.
        Thread thread = new Thread(delegate()
        {
            Form last = null;
            Timer timer = new Timer();
            timer.Tick += delegate
            {
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault();
                // A form that was already answered may still be open on the next tick, so it is
                // skipped.
                if (form == null || form == last)
                    return;
                last = form;
                FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                seen.Add(text == null ? form.Text : (string)text.GetValue(form));
                // Answers go by position. Form n gets answers[n-1], and later forms are only
                // accepted; for Register with one key, form 2 is the refusal message.
                if (seen.Count <= answers.Length)
                    form.ActiveControl.Text = answers[seen.Count - 1];
                form.AcceptButton.PerformClick();
            };
            timer.Start();
            Command.GetCommand(id).Execute();
        });
        // A background thread cannot keep the test process alive if Join gives up after 30
        // seconds.
        thread.IsBackground = true;
        thread.Start();
        Assert.True(thread.Join(30000));
        return seen;
    }

    [Fact]
    public void RibbonButtonsNameCommandsWithImages()
    {
        Assert.Equal(4, XDocument.Parse(addIn.GetCustomUI()).Descendants("button").Count(b => Command.GetCommand((string)b.Attribute("command")).Image != null));
    }

    [Fact]
    public void ExportWritesFacetsInInches()
    {
        DesignBody body = new DesignBody();
        // The corners (0,0,0), (0.0254,0,0) and (0,0.0508,0.1016) m become 0 0 0, 1 0 0 and 0 2 4
        // inches.
        body.Facets.Add(new Point[] { new Point(), new Point { X = 0.0254 }, new Point { Y = 0.0508, Z = 0.1016 } });
        Window.ActiveWindow = new Window();
        Window.ActiveWindow.Document.MainPart.Bodies.Add(body);
        string path = Path.GetTempPath() + Guid.NewGuid() + ".skp";
        // The only answer is the file name typed into the save dialog.
        Run("SKPExport.Export", path);
        Assert.Equal(new[] { "0 0 0 1 0 0 0 2 4" }, File.ReadAllLines(path));

        File.Delete(path);
        // Without a window, only the message box appears and the deleted file is not recreated.
        Window.ActiveWindow = null;
        Assert.Equal(new[] { "There is no active document to export." }, Run("SKPExport.Export", path));
        Assert.False(File.Exists(path));
    }

    [Fact]
    public void HelpShowsHelpText()
    {
        Assert.StartsWith("Export: writes", Run("SKPExport.Help").Single());
    }

    [Fact]
    public void RegisterRefusesKeyAndEndsOnEmptyKey()
    {
        Assert.Equal("The key was not accepted.", Run("SKPExport.Register", "ABC-123")[1]);
        // An empty key ends the command after its first dialog.
        Assert.Single(Run("SKPExport.Register", ""));
    }

    [Fact]
    public void AboutShowsVersion()
    {
        Assert.Equal("Version 1.0.0.0", Run("SKPExport.About").Single());
    }
}
