using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using EtLogModel;

/// <summary>
/// What the tests need of the desktop: message boxes are closed as they come up, the program's
/// start without a licence, and the PDFs that the cups-pdf printer writes.
/// </summary>
static class Desktop
{
    public static void AnswerMessageBoxes(Action action)
    {
        var timer = new System.Windows.Forms.Timer { Interval = 100 };
        timer.Tick += (s, e) =>
        {
            foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                box.Close();
        };
        timer.Start();
        try { action(); }
        finally { timer.Dispose(); }
    }

    /// <summary>
    /// As the program starts without key and licence settings: the licence check, behind which
    /// the tests run in demo mode. Until the desktop program builds, a plain form stands for its
    /// main window.
    /// </summary>
    public static void StartInDemoMode()
    {
        if (Application.OpenForms["FormMain"] == null)
            new Form { Name = "FormMain" }.Show();
        AnswerMessageBoxes(UserInfo.CheckLicence);
    }

    /// <summary>
    /// Until the preview window builds, a plain form named like it holds the inputs that the
    /// printer code finds by their tags: the date of AI 15/17, the weight of AI 310x and the LOT.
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
