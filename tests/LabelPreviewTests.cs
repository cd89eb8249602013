/*
 * Drives the desktop label preview through its windows the way a user would. A product and a
 * recipient are selected in their grids, the PDF printer and a template are chosen through Config,
 * and the main toolbar's Print opens the preview, which is then filled in and generated. Message
 * boxes that appear are answered and their texts collected for checks. The product and recipient
 * are created once and reused by every test. Each test closes its preview in finally, so a failed
 * assert does not leave a window open for the next test.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EtLogModel;
using EtLogNETDesktop;
using EtLogResources.Resources.Localization;
using TaltaLin;
using Xunit;
using ZXing;

/// <summary>
/// The label preview as a user reaches it: a product and a recipient chosen in their windows,
/// the PDF printer and a template in the main window's toolbar, then Print.
/// </summary>
public class LabelPreviewTests
{
    /// <summary>
    /// Static fields, so the database rows are added only on the first call and later tests select
    /// the same ids.
    /// </summary>
    static Products product;
    static Companies recipient;

    static void Select(DataGridView grid, string key, long id)
    {
        // The cast to long means the key cell must hold a boxed long. Single throws when no row,
        // or more than one, has the id.
        grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(r => (long)r.Cells[key].Value == id).Cells[key];
    }

    static FormMain SelectProductAndRecipient()
    {
        FormMain main = Desktop.StartInDemoMode();
        if (product == null)
        {
            // Shelf life 10 with unit 0 makes the preview's date picker show today plus 10 days.
            // 12 × 1.5 gives its weight of "0018.00".
            product = new Products { prod_name = "Preview product", prod_gtin = "05901234123457", prod_numberinpackage = 12, prod_netweight = 1.5m, prod_shelflife = 10, prod_shelflifeunit = 0 };
            recipient = new Companies { com_short_name = "Preview recipient" };
            DataObjects.DbContext.Products.Add(product);
            DataObjects.DbContext.Companies.Add(recipient);
            DataObjects.DbContext.SaveChanges();
        }
        // ShowOrActivateForm returns the form it shows, and keeping it lets Select reach that
        // form's grid.
        main.formProducts = main.ShowOrActivateForm(main.formProducts);
        Select(main.formProducts.dataGridViewProducts, "prod_id", product.prod_id);
        main.formRecipients = main.ShowOrActivateForm(main.formRecipients);
        Select(main.formRecipients.dataGridViewCompanies, "com_id", recipient.com_id);
        return main;
    }

    static FormLabelPrintPreview OpenPreview(FormMain main, string template, List<string> texts = null)
    {
        Config.Set("SelectedPrinter", "PDF");
        Config.Set("SelectedLabelTemplate", template);
        // This takes any preview already open, so the variable still has a value if the click
        // opens none.
        var preview = (FormLabelPrintPreview)Application.OpenForms["FormLabelPrintPreview"];
        Desktop.AnswerMessageBoxes(() =>
        {
            Desktop.Find<ToolStrip>(main, "toolStripMain").Items["toolStripButtonPrint"].PerformClick();
            preview = (FormLabelPrintPreview)Application.OpenForms["FormLabelPrintPreview"];
            // Refresh makes the preview control draw, which runs the label document's printing.
            Desktop.Find<PrintPreviewControl>(preview, "printPreviewControl").Refresh();
        }, texts: texts);
        return preview;
    }

    // As a user types into the box: it has the focus, its text selected; each key comes to its
    // edit box as WM_KEYDOWN, WM_CHAR and WM_KEYUP; then the focus moves on.
    static void Type(NumericUpDown box, string text, Control next)
    {
        box.Focus();
        // Selecting all of the text lets the typed digits replace the old value instead of being
        // added to it.
        box.Select(0, box.Text.Length);
        TextBox edit = box.Controls.OfType<TextBox>().Single();
        // WndProc is called through reflection on the inner TextBox, so the keys reach it without
        // a real keyboard.
        MethodInfo wndProc = typeof(TextBox).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
        foreach (char key in text)
            foreach (int message in new[] { 0x100, 0x102, 0x101 })
                wndProc.Invoke(edit, new object[] { Message.Create(edit.Handle, message, (IntPtr)key, IntPtr.Zero) });
        // Moving the focus away makes the NumericUpDown take the typed text as its Value.
        next.Focus();
    }

    // Generate; the preview is drawn, which enables Print.
    static Button Generate(FormLabelPrintPreview preview, List<string> texts = null)
    {
        Desktop.AnswerMessageBoxes(() =>
        {
            Desktop.Find<Button>(preview, "buttonGenerate").PerformClick();
            Desktop.Find<PrintPreviewControl>(preview, "printPreviewControl").Refresh();
        }, texts: texts);
        return Desktop.Find<Button>(preview, "buttonPrint");
    }

    [Fact]
    public void PrintInTheMainWindowOpensThePreviewAndGenerateRedrawsItWithTheNewCounts()
    {
        FormLabelPrintPreview preview = OpenPreview(SelectProductAndRecipient(), "Demo template 2x1");
        try
        {
            var weight = Desktop.Find<MaskedTextBox>(preview, "textBox310");
            // The table holds, in this order, the lot field with its label, the items per package
            // with its label, the date with its label, and the weight with its label.
            Assert.Equal(new[] { "label_temp_lot", "temp_lot", "numericUpDownNumberInPackage", "labelNumberOfItems", "labelDateAI", "dateTimePickerDateAI", "textBox310", "label310" },
                Desktop.Find<TableLayoutPanel>(preview, "tableLayoutPanel").Controls.Cast<Control>().Select(c => c.Name));
            Assert.Equal("0018.00", weight.Text);
            Assert.Equal(DateTime.Today.AddDays(10), Desktop.Find<DateTimePicker>(preview, "dateTimePickerDateAI").Value.Date);
            Assert.Equal("2", Desktop.Find<Label>(preview, "labelLabelsPerSSCC").Text);

            var lot = Desktop.Find<TextBox>(preview, "temp_lot");
            lot.Text = "L-7";
            var ssccs = Desktop.Find<NumericUpDown>(preview, "numericUpDownSSCC");
            // Typing instead of setting Value goes through the same focus and commit path as a
            // user.
            Type(ssccs, "3", lot);
            Type(Desktop.Find<NumericUpDown>(preview, "numericUpDownNumberInPackage"), "10", lot);
            Assert.True(Generate(preview).Enabled);

            // 10 items × 1.5 kg now give 15, so the weight box follows the new count.
            Assert.Equal("0015.00", weight.Text);
            // 3 SSCCs × 2 labels make 6 labels over 3 pages. With 2 SSCCs below, it drops to 2
            // pages.
            Assert.Equal(new object[] { 1, 2, 3 }, Desktop.Find<ComboBox>(preview, "comboBoxPage").Items.Cast<object>());
            Assert.Equal("3", Desktop.Find<Label>(preview, "labelTotalSSCC").Text);
            Type(ssccs, "2", lot);
            Generate(preview);
            Assert.Equal(new object[] { 1, 2 }, Desktop.Find<ComboBox>(preview, "comboBoxPage").Items.Cast<object>());

            ToolStripItemCollection menu = Desktop.Find<PrintPreviewControl>(preview, "printPreviewControl").ContextMenuStrip.Items;
            var symbols = new List<string>();
            // The timer is started before the click because the symbols window is read and closed
            // from its Tick, which runs on the UI thread while that window is up. Ticks that find
            // no window add nothing.
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    var window = Application.OpenForms["FormBarcodeRowSymbols"] as FormBarcodeRowSymbols;
                    symbols.AddRange(window?.listBoxLines.Items.Cast<string>() ?? new string[0]);
                    window?.Close();
                };
                timer.Start();
                menu["toolStripMenuItemBarcodeSymbols"].PerformClick();
            }
            Assert.EndsWith("3710", symbols[0]);
            // The second row carries the new weight 001500 under AI 3102 and the typed lot L-7
            // under AI 10.
            Assert.Equal("[FNC1]310200150010L-7", symbols[1]);
            Assert.StartsWith("[FNC1]00", symbols[2]);

            var texts = new List<string>();
            Desktop.AnswerMessageBoxes(menu["pageSettingsToolStripMenuItem"].PerformClick, texts: texts);
            // The pattern accepts either decimal separator, so the check holds whatever culture
            // the test runs under.
            Assert.Matches(@"^Page width: 296[.,]\d+\r\nPage height: 209[.,]\d+$", texts.Single());
        }
        finally { preview.Close(); }
    }

    [Fact]
    public void MissingRequiredDataIsMarkedAndNamedAndPrintStaysDisabledUntilItIsGiven()
    {
        FormMain main = SelectProductAndRecipient();
        // Clearing the recipient selection makes the recipient count as missing data next to the
        // empty lot.
        main.formRecipients.dataGridViewCompanies.ClearSelection();
        FormLabelPrintPreview preview = OpenPreview(main, "Demo template 2x1");
        try
        {
            Assert.Equal(Color.Red, Desktop.Find<Label>(preview, "label_temp_lot").ForeColor);
            Assert.False(Desktop.Find<Button>(preview, "buttonPrint").Enabled);
            // Nothing has been generated yet, so there are no pages to choose.
            Assert.Empty(Desktop.Find<ComboBox>(preview, "comboBoxPage").Items);

            var texts = new List<string>();
            Assert.False(Generate(preview, texts).Enabled);
            // A single message names every missing item: the header, each missing field on its own
            // line, the recipient field with the recipient label in brackets, and the
            // missing-recipient note at the end.
            Assert.StartsWith(EtLogStrings.FormPreview_missingData, texts.Single());
            Assert.Contains(EtLogStrings.Field_temp_lot + "\r\n", texts.Single());
            Assert.Contains(EtLogStrings.Field_com_short_name + " (" + EtLogStrings.General_RecipientLabel + ")", texts.Single());
            Assert.EndsWith(EtLogStrings.FormPreview_MissingRecipient, texts.Single());

            // Once both the recipient and the lot are given, Generate enables Print and the lot
            // label goes back to the default colour.
            Select(main.formRecipients.dataGridViewCompanies, "com_id", recipient.com_id);
            Desktop.Find<TextBox>(preview, "temp_lot").Text = "L-7";
            Assert.True(Generate(preview).Enabled);
            Assert.Equal(Control.DefaultForeColor, Desktop.Find<Label>(preview, "label_temp_lot").ForeColor);
        }
        finally { preview.Close(); }

        // No product chosen: the products window has no selected row, or is closed.
        main.formProducts.dataGridViewProducts.ClearSelection();
        var boxes = new List<string>();
        preview = OpenPreview(main, "Demo template 2x1", boxes);
        // Both cases, a cleared selection and a closed window, give the same single message.
        Assert.Equal(new[] { EtLogStrings.FormPreview_NoProductFound }, boxes);
        preview.Close();
        main.formProducts.Close();
        boxes.Clear();
        preview = OpenPreview(main, "Demo template 2x1", boxes);
        Assert.Equal(new[] { EtLogStrings.FormPreview_NoProductFound }, boxes);
        Assert.False(Desktop.Find<Button>(preview, "buttonPrint").Enabled);
        preview.Close();
    }

    [Fact]
    public void PrintSendsEveryPageToThePrinterAndCountsEachSSCC()
    {
        FormLabelPrintPreview preview = OpenPreview(SelectProductAndRecipient(), "Demo template 2x1");
        try
        {
            long counter = EtLogPrinterTests.StoredCounter();
            int demoLimit = UserInfo.DemoSSCCCounter;
            long lastLog;
            using (var db = new EtLogEntities())
                lastLog = db.LabelsLog.Select(l => l.log_id).DefaultIfEmpty(0).Max();
            Desktop.Find<TextBox>(preview, "temp_lot").Text = "L-8";
            // Here Value is set directly instead of typing, because only the count matters for
            // this print.
            Desktop.Find<NumericUpDown>(preview, "numericUpDownSSCC").Value = 2;
            Button print = Generate(preview);

            string text = EtLogPrinterTests.PdfText(Desktop.PrintToPdf(print.PerformClick));

            // Two SSCCs on this template fill two pages of the PDF.
            Assert.Equal(2, text.Split('\f').Length - 1);
            Assert.Contains("(00)" + EtLogPrinterTests.Sscc(counter + 2), text);
            Assert.Equal(counter + 2, EtLogPrinterTests.StoredCounter());
            using (var db = new EtLogEntities())
            {
                var rows = db.LabelsLog.Where(l => l.log_id > lastLog).ToList();
                // The two new log rows hold the next two SSCCs in turn, with the recipient and the
                // template name.
                Assert.Equal(new[] { EtLogPrinterTests.Sscc(counter + 1), EtLogPrinterTests.Sscc(counter + 2) }, rows.Select(l => l.log_sscc));
                Assert.All(rows, l => Assert.Equal("Preview recipient", l.log_company));
                Assert.All(rows, l => Assert.Equal("Demo template 2x1", l.log_template));
            }
            Assert.Equal(demoLimit - 2, UserInfo.DemoSSCCCounter);
            // The SSCC box's maximum follows the demo allowance that is left after printing.
            Assert.Equal(demoLimit - 2, Desktop.Find<NumericUpDown>(preview, "numericUpDownSSCC").Maximum);
            Assert.True(print.Enabled);
        }
        finally { preview.Close(); }
    }

    [Fact]
    public void TheQRCodeOfTheChosenMixCarriesTheSSCCAndTheProductsOfTheMix()
    {
        // A Guid makes the mix's SSCC text unique, so the combo's text check cannot match an older
        // mix.
        var mix = new Mix { mix_sscc = "Mix " + Guid.NewGuid() };
        var first = new GTINs { gts_gtin = "05901234123457" };
        first.AIs.Add(new AIs { ais_ai = "10", ais_value = "L-9" });
        first.AIs.Add(new AIs { ais_ai = "3102", ais_value = "001800" });
        mix.GTINs.Add(first);
        // The second GTIN has no AIs, so in the QR code it carries only its GTIN.
        mix.GTINs.Add(new GTINs { gts_gtin = "05901234123464" });
        DataObjects.DbContext.Mix.Add(mix);
        DataObjects.DbContext.SaveChanges();
        FormLabelPrintPreview preview = OpenPreview(SelectProductAndRecipient(), "Demo template 2x2");
        try
        {
            long counter = EtLogPrinterTests.StoredCounter();
            ComboBox mixes = Desktop.Find<ComboBox>(preview, "comboBoxMix");
            mixes.SelectedItem = mixes.Items.Cast<Mix>().Single(m => m.mix_id == mix.mix_id);
            Assert.Equal(mix.mix_sscc, mixes.Text);

            string pdf = Desktop.PrintToPdf(Generate(preview).PerformClick);

            string png = Path.Combine(Path.GetTempPath(), "qr");
            // The page is rendered at 200 dpi. With -singlefile, pdftoppm appends ".png" to the
            // given name.
            Process.Start("pdftoppm", "-r 200 -png -singlefile \"" + pdf + "\" \"" + png + "\"").WaitForExit();
            using (var page = new Bitmap(png + ".png"))
            {
                var reader = new BarcodeReader { Options = { PossibleFormats = new[] { BarcodeFormat.QR_CODE }, TryHarder = true } };
                // In the first GTIN's part, 14 digits, then 3 characters of L-9 and 6 of 001800
                // give the 14, 17 and 23 listed. The SSCC comes first, from counter + 1.
                Assert.Equal("0,0#18#" + EtLogPrinterTests.Sscc(counter + 1) + "01,0,10,14,3102,17#23#05901234123457L-9001800" + "01,0#14#05901234123464",
                    reader.Decode(page).Text);
            }
        }
        finally { preview.Close(); }
    }
}
