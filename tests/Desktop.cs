using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using EtLogModel;
using EtLogNETDesktop;

/// <summary>
/// What the tests need of the desktop: message boxes are answered as they come up, the program's
/// start without a licence, and the PDFs that the cups-pdf printer writes.
/// </summary>
static class Desktop
{
    /// <summary>
    /// Runs the action; each message box that comes up meanwhile is answered with the button of
    /// that text, or closed. Returns the boxes' captions; their messages go to texts.
    /// </summary>
    public static List<string> AnswerMessageBoxes(Action action, string answer = null, List<string> texts = null)
    {
        var captions = new List<string>();
        var timer = new System.Windows.Forms.Timer { Interval = 100 };
        timer.Tick += (s, e) =>
        {
            foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
            {
                captions.Add(box.Text);
                texts?.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                Button button = box.Controls.OfType<Button>().FirstOrDefault(b => b.Text == answer);
                if (button != null) button.PerformClick();
                else box.Close();
            }
        };
        timer.Start();
        try { action(); }
        finally { timer.Dispose(); }
        return captions;
    }

    public static void Pump(Func<bool> done)
    {
        for (int i = 0; i < 500 && !done(); i++, Thread.Sleep(20))
            Application.DoEvents();
    }

    /// <summary>
    /// As the program starts anew: no window of the last start stays open, bound to the old
    /// shared context, and the context is new.
    /// </summary>
    public static void NewStart()
    {
        foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            form.Close();
        DataObjects.DbContext = new EtLogEntities();
    }

    /// <summary>
    /// The program's main window, opened as the program starts it if it is not open: without key
    /// and licence settings the licence check puts it in demo mode, behind which the tests run.
    /// </summary>
    public static FormMain StartInDemoMode()
    {
        var main = Application.OpenForms["FormMain"] as FormMain;
        if (main == null)
        {
            main = new FormMain();
            bool shown = false;
            main.Shown += (s, e) => shown = true;
            AnswerMessageBoxes(() => { main.Show(); Pump(() => shown); });
        }
        else AnswerMessageBoxes(UserInfo.CheckLicence);
        return main;
    }

    public static T Find<T>(Control parent, string name) where T : Control
    {
        return (T)parent.Controls.Find(name, true).Single();
    }

    /// <summary>
    /// A plain form named like the preview window holds the inputs that the printer code finds by
    /// their tags: the date of AI 15/17, the weight of AI 310x and the LOT.
    /// </summary>
    public static Form OpenPreviewInputs(DateTime date, string weight, string lot)
    {
        var form = new Form { Name = "FormLabelPrintPreview" };
        form.Controls.Add(new DateTimePicker { Tag = "temp_15_17", Value = date });
        form.Controls.Add(new MaskedTextBox { Tag = "temp_310", Text = weight });
        form.Controls.Add(new TextBox { Tag = "temp_lot", Text = lot });
        form.Show();
        return form;
    }

    static readonly string PdfFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");

    public static string PrintToPdf(Action print)
    {
        var before = Directory.Exists(PdfFolder) ? Directory.GetFiles(PdfFolder, "*.pdf") : new string[0];
        print();
        for (int i = 0; i < 300; i++, Thread.Sleep(100))
        {
            var created = Directory.Exists(PdfFolder) ? Directory.GetFiles(PdfFolder, "*.pdf").Except(before).FirstOrDefault() : null;
            if (created != null)
            {
                Thread.Sleep(1000);
                return created;
            }
        }
        throw new TimeoutException("No PDF appeared in " + PdfFolder);
    }
}
