/*
 * Drives the desktop program's windows as a user would, through controls found by name, and checks
 * the results in fresh contexts, in the settings file and in the message boxes that come up. Most
 * tests start the main window in demo mode through Desktop, so they share one FormMain and the
 * shared context DataObjects.DbContext. Tests that change settings, counters or the update address
 * put them back in finally blocks. Grid edits go through the editing control, and some events are
 * raised by reflection, so the forms' own handlers run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using DataContracts;
using EtLogLaserPrint;
using EtLogModel;
using EtLogNETDesktop;
using EtLogResources.Resources.Localization;
using TaltaLin;
using Xunit;

/// <summary>
/// The desktop program's jobs, through its windows as a user drives them.
/// </summary>
public class DesktopProgramTests
{
    static ToolStripItem ToolItem(FormMain main, string name)
    {
        // Finds the toolbar item of that name on the main window's only ToolStrip named
        // toolStripMain.
        return Desktop.Find<ToolStrip>(main, "toolStripMain").Items[name];
    }

    static ToolStripItem MenuItem(FormMain main, string name)
    {
        // Searches the dropdown items of every top-level menu; Single throws if the name is
        // missing or appears twice.
        return Desktop.Find<MenuStrip>(main, "menuStripMain").Items.Cast<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.Cast<ToolStripItem>()).Single(i => i.Name == name);
    }

    // As a user types into a cell of the grid.
    static void Type(DataGridView grid, int row, string column, string text)
    {
        grid.CurrentCell = grid.Rows[row].Cells[column];
        // BeginEdit brings up the editing control; EndEdit commits its text to the bound item, as
        // leaving the cell would.
        grid.BeginEdit(true);
        grid.EditingControl.Text = text;
        grid.EndEdit();
    }

    // What a click on the control would raise.
    static void Raise(Control control, string method, EventArgs e)
    {
        // Looks up the non-public method of that name that takes exactly the event's type and
        // calls it, so the control's handlers run as they would for real input.
        control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
    }

    [Fact]
    public void StartBringsTheDatabaseUpToDateAndRunsInDemoModeWithoutALicence()
    {
        // Empty key and licence settings make the licence check fall back to demo mode.
        Config.Set("key", "");
        Config.Set("licence", "");
        // A new database under a new program, started from its folder (countries.csv): the
        // shared context knows no countries yet.
        Directory.SetCurrentDirectory(Config.Get("AppPath"));
        Desktop.NewStart();
        // With no countries in the database, the start must seed them again.
        using (var db = new EtLogEntities())
            db.Database.ExecuteSqlCommand("DELETE FROM Countries");
        // Cleared first, so the wait below sees the start set it.
        UserInfo.lic_is_demo = false;

        FormMain main = null;
        List<string> boxes = Desktop.AnswerMessageBoxes(() =>
        {
            main = new FormMain();
            main.Show();
            // Pump processes window messages until demo mode is set, for at most 500 rounds of 20
            // ms.
            Desktop.Pump(() => UserInfo.lic_is_demo);
        });

        // Exactly one message box, captioned EtLogNet, comes up during the start.
        Assert.Equal(new[] { "EtLogNet" }, boxes);
        Assert.True(UserInfo.lic_is_demo);
        Assert.Equal("5900009933", UserInfo.cus_nif);
        Assert.NotNull(main.BackgroundImage);
        using (var db = new EtLogEntities())
        {
            // The countries are back in the database, and ten SSCC counters exist for this NIF.
            Assert.Equal(249, db.Countries.Count());
            Assert.Equal(10, db.SSCCCounters.Count(c => c.NIFs.nif_value == "5900009933"));
        }
    }

    [Fact]
    public void PrinterAndTemplateChoicesAreKeptForTheNextStart()
    {
        // Cleared choices make a new main window show the null printer and template texts.
        Config.Set("SelectedPrinter", "");
        Config.Set("SelectedLabelTemplate", "");
        FormMain main = Desktop.StartInDemoMode();
        // This second FormMain is never shown, so its toolbar texts are already set before
        // showing; using disposes it.
        using (var start = new FormMain())
        {
            Assert.Equal(EtLogPrinter.NullPrinterText, ToolItem(start, "toolStripDropDownButtonPrinter").Text);
            Assert.Equal(EtLogPrinter.NullTemplateText, ToolItem(start, "toolStripDropDownButtonLabelTemplate").Text);
        }

        foreach (var choice in new[] { Tuple.Create("toolStripDropDownButtonPrinter", "PDF"), Tuple.Create("toolStripDropDownButtonLabelTemplate", "Demo template 2x2") })
        {
            var button = (ToolStripDropDownButton)ToolItem(main, choice.Item1);
            // The dropdown is opened, its item clicked by text and the dropdown closed again, as a
            // user would do.
            button.ShowDropDown();
            button.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == choice.Item2).PerformClick();
            button.HideDropDown();
        }

        // Each click writes its choice to the settings at once, and a new main window shows it.
        Assert.Equal("PDF", Config.Get("SelectedPrinter"));
        Assert.Equal("Demo template 2x2", Config.Get("SelectedLabelTemplate"));
        using (var next = new FormMain())
        {
            Assert.Equal("PDF", ToolItem(next, "toolStripDropDownButtonPrinter").Text);
            Assert.Equal("Demo template 2x2", ToolItem(next, "toolStripDropDownButtonLabelTemplate").Text);
        }
    }

    [Fact]
    public void ProductsSavedAndDeletedReachTheDatabaseAndUnsavedEditsAreDiscarded()
    {
        FormMain main = Desktop.StartInDemoMode();
        // The menu item opens the products window and keeps it in main.formProducts.
        MenuItem(main, "produktyToolStripMenuItem").PerformClick();
        FormProducts form = main.formProducts;
        string name = "Product " + Guid.NewGuid();
        long country;
        int products;
        using (var db = new EtLogEntities())
        {
            // Any existing country id will do for the new product.
            country = db.Countries.First().id;
            products = db.Products.Count();
        }

        DataGridView grid = form.dataGridViewProducts;
        Desktop.Find<Button>(form, "buttonAdd").PerformClick();
        // Add appends the new row at the end of the grid.
        int row = grid.Rows.Count - 1;
        Type(grid, row, "prod_name", name);
        Type(grid, row, "country_id", country.ToString());
        // The bound entity is kept, so the same product can be found again in the grid of a
        // reopened window.
        var product = (Products)grid.Rows[row].DataBoundItem;
        Desktop.Find<Button>(form, "buttonSave").PerformClick();
        using (var db = new EtLogEntities())
        {
            Assert.Equal(products + 1, db.Products.Count());
            Assert.Equal(country, db.Products.Single(p => p.prod_name == name).country_id);
        }

        // After a save, closing asks nothing, so no message box comes up.
        Assert.Empty(Desktop.AnswerMessageBoxes(form.Close));

        // In a window opened a second time, No restores the edit and drops the added row.
        MenuItem(main, "produktyToolStripMenuItem").PerformClick();
        form = main.formProducts;
        grid = form.dataGridViewProducts;
        // The reopened window binds the same entity instance, since the shared context still holds
        // it.
        row = grid.Rows.Cast<DataGridViewRow>().Single(r => r.DataBoundItem == product).Index;
        Type(grid, row, "prod_name", "Edited " + name);
        Desktop.Find<Button>(form, "buttonAdd").PerformClick();
        Type(grid, grid.Rows.Count - 1, "prod_name", "Unsaved " + name);
        // Answering No to the save question reverts the edit, drops the added row from the local
        // set and disposes the window.
        List<string> boxes = Desktop.AnswerMessageBoxes(form.Close, "No");

        Assert.Equal(new[] { EtLogStrings.FormProducts_MessageSaveChangesTitle }, boxes);
        Assert.True(form.IsDisposed);
        Assert.Equal(name, product.prod_name);
        Assert.DoesNotContain(DataObjects.DbContext.Products.Local, p => p.prod_name == "Unsaved " + name);
        // EndsWith matches the saved, edited and unsaved names alike, so exactly one means only
        // the saved one reached the database.
        using (var db = new EtLogEntities())
            Assert.Equal(1, db.Products.Count(p => p.prod_name.EndsWith(name)));

        // And there Delete, then Save, removes the row from the database.
        MenuItem(main, "produktyToolStripMenuItem").PerformClick();
        form = main.formProducts;
        grid = form.dataGridViewProducts;
        row = grid.Rows.Cast<DataGridViewRow>().Single(r => r.DataBoundItem == product).Index;
        Assert.Equal(name, grid.Rows[row].Cells["prod_name"].Value);
        // Delete acts on the current row, so the product's row is made current first.
        grid.CurrentCell = grid.Rows[row].Cells["prod_name"];
        Desktop.Find<Button>(form, "buttonDelete").PerformClick();
        Desktop.Find<Button>(form, "buttonSave").PerformClick();
        using (var db = new EtLogEntities())
            Assert.Equal(0, db.Products.Count(p => p.prod_name.EndsWith(name)));
        form.Close();
    }

    [Fact]
    public void RecipientsSavedAreInTheDatabaseAndTheWindowIsShownAgainAfterDiscarding()
    {
        FormMain main = Desktop.StartInDemoMode();
        MenuItem(main, "recipientsToolStripMenuItem").PerformClick();
        FormRecipients form = main.formRecipients;
        // Choosing the menu again while the window is open keeps the same window.
        MenuItem(main, "recipientsToolStripMenuItem").PerformClick();
        Assert.Same(form, main.formRecipients);

        DataGridView grid = form.dataGridViewCompanies;
        string symbol = "R" + Guid.NewGuid().ToString("N");
        int companies;
        using (var db = new EtLogEntities())
            companies = db.Companies.Count();
        Desktop.Find<Button>(form, "buttonAdd").PerformClick();
        Type(grid, grid.Rows.Count - 1, "com_symbol", symbol);
        Desktop.Find<Button>(form, "buttonSave").PerformClick();
        Desktop.Find<Button>(form, "buttonAdd").PerformClick();
        Type(grid, grid.Rows.Count - 1, "com_symbol", "Unsaved " + symbol);
        // No to the save question drops the second, unsaved row; the first row, already saved,
        // stays.
        Desktop.AnswerMessageBoxes(form.Close, "No");

        using (var db = new EtLogEntities())
        {
            Assert.Equal(companies + 1, db.Companies.Count());
            Assert.Equal(1, db.Companies.Count(c => c.com_symbol == symbol));
            Assert.Equal(0, db.Companies.Count(c => c.com_symbol == "Unsaved " + symbol));
        }
        MenuItem(main, "recipientsToolStripMenuItem").PerformClick();
        // Discarding closed the window, so the menu now makes and shows a new one.
        Assert.NotSame(form, main.formRecipients);
        Assert.True(main.formRecipients.Visible);
        main.formRecipients.Close();
    }

    [Fact]
    public void SettingsSavedPersistAndUnsavedOnesAreDiscarded()
    {
        Desktop.StartInDemoMode();
        Config.Set("Language", "de");
        var form = new FormSettings();
        form.Show();
        Application.DoEvents();
        // The form shows the stored language: de is the entry at index 3.
        Assert.Equal(3, Desktop.Find<ComboBox>(form, "comboBoxLanguage").SelectedIndex);
        var nifs = Desktop.Find<ComboBox>(form, "comboBoxNIF");
        var counters = Desktop.Find<DataGridView>(form, "dataGridViewCounters");
        // The counter row with prefix digit 9 is found by its cell value; its id is kept to find
        // the entity later.
        DataGridViewRow nine = counters.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["cntprefixdigitDataGridViewTextBoxColumn"].Value == "9");
        long nineId = (long)nine.Cells["cntidDataGridViewTextBoxColumn"].Value;
        try
        {
            // The selection goes away from the first NIF and back, as a user choosing it would.
            nifs.SelectedIndex = -1;
            nifs.SelectedIndex = 0;

            counters.CurrentCell = nine.Cells["cntvalueDataGridViewTextBoxColumn"];
            counters.BeginEdit(true);
            // The value cell takes digits only: a letter's key press comes back handled and so is
            // dropped, a digit's does not.
            var letter = new KeyPressEventArgs('a');
            var digit = new KeyPressEventArgs('7');
            Raise(counters.EditingControl, "OnKeyPress", letter);
            Raise(counters.EditingControl, "OnKeyPress", digit);
            Assert.True(letter.Handled);
            Assert.False(digit.Handled);
            counters.EditingControl.Text = "123";
            counters.EndEdit();
            // A content click on the active checkbox of row 9 makes 9 the only active counter.
            // Before, only 0 was active, as the finally block sets it back.
            Raise(counters, "OnCellContentClick", new DataGridViewCellEventArgs(counters.Columns["cntactiveDataGridViewCheckBoxColumn"].Index, nine.Index));
            // Index 1 is pl, which the settings hold after saving.
            Desktop.Find<ComboBox>(form, "comboBoxLanguage").SelectedIndex = 1;

            // Saving shows exactly one message box.
            List<string> boxes = Desktop.AnswerMessageBoxes(Desktop.Find<Button>(form, "buttonSave").PerformClick);

            Assert.Single(boxes);
            Assert.Equal("pl", Config.Get("Language"));
            using (var db = new EtLogEntities())
            {
                Assert.True(db.NIFs.Single(n => n.nif_value == "5900009933").nif_active);
                var saved = db.SSCCCounters.Where(c => c.NIFs.nif_value == "5900009933").ToList();
                Assert.Equal(123, saved.Single(c => c.cnt_prefix_digit == "9").cnt_value);
                Assert.Equal(new[] { "9" }, saved.Where(c => c.cnt_active).Select(c => c.cnt_prefix_digit));
            }

            counters.CurrentCell = nine.Cells["cntvalueDataGridViewTextBoxColumn"];
            counters.BeginEdit(true);
            // An unsaved edit to 456, then No on the save question, must leave 123 both in the
            // shared context and in the database.
            counters.EditingControl.Text = "456";
            counters.EndEdit();
            boxes = Desktop.AnswerMessageBoxes(form.Close, "No");

            Assert.Equal(new[] { EtLogStrings.FormSettings_AskSaveTitle }, boxes);
            Assert.True(form.IsDisposed);
            Assert.Equal(123, DataObjects.DbContext.SSCCCounters.Local.Single(c => c.cnt_id == nineId).cnt_value);
            using (var db = new EtLogEntities())
                Assert.Equal(123, db.SSCCCounters.Single(c => c.NIFs.nif_value == "5900009933" && c.cnt_prefix_digit == "9").cnt_value);
        }
        finally
        {
            // Puts back language auto and resets counters 0 and 9 to value 0 with only 0 active.
            // It then reloads the shared context's counters so they match the database again.
            Config.Set("Language", "auto");
            using (var db = new EtLogEntities())
                db.Database.ExecuteSqlCommand("UPDATE SSCCCounters SET cnt_active = (cnt_prefix_digit = '0'), cnt_value = 0 WHERE cnt_prefix_digit = '9' OR cnt_prefix_digit = '0'");
            DataObjects.DbContext.SSCCCounters.ToList().ForEach(c => DataObjects.DbContext.Entry(c).Reload());
        }
    }

    static void WriteManifest(string file, string version)
    {
        // Writes the manifest as DataContract XML, which the update server reads anew for each
        // request.
        using (var stream = File.Create(file))
            new DataContractSerializer(typeof(UpdateManifest)).WriteObject(stream, new UpdateManifest { ServerVersion = version, VersionDate = DateTime.Today });
    }

    [Fact]
    public void UpdateCheckOffersANewerVersionOnlyFromTheUpdateService()
    {
        Desktop.StartInDemoMode();
        // A listener on port 0 gets a free port from the system. It is stopped at once so the HTTP
        // server can take that port.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        string address = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/";
        listener.Stop();
        string manifest = Path.GetTempFileName();
        // Rewriting this manifest changes the server's answer without a restart.
        HttpListener server = Stubs.UpdateServer.Start(manifest, address);
        string configured = Config.Get("UpdateService");
        var form = new FormSettings();
        string offered = null;
        // A Windows Forms timer ticks while the click's message loop runs. It records the version
        // of any FormUpdate that comes up and closes that window.
        var timer = new Timer { Interval = 100 };
        timer.Tick += (s, e) =>
        {
            var update = Application.OpenForms["FormUpdate"] as FormUpdate;
            if (update == null) return;
            offered = update.Version;
            update.Close();
        };
        try
        {
            // The settings window's update button asks this address instead of the configured one.
            Config.Set("UpdateService", address);
            form.Show();
            Desktop.Find<TabControl>(form, "tabControl1").SelectedTab = Desktop.Find<TabPage>(form, "tabPageUpdate");
            timer.Start();

            WriteManifest(manifest, "2.9.19");
            Desktop.Find<Button>(form, "buttonUpdate").PerformClick();
            // The manifest's version 2.9.19 is offered in a FormUpdate window.
            Assert.Equal("2.9.19", offered);

            offered = null;
            // The running program's own version is not offered: a single message box comes up
            // instead of FormUpdate.
            WriteManifest(manifest, NorveNex.Version.AsString);
            List<string> boxes = Desktop.AnswerMessageBoxes(Desktop.Find<Button>(form, "buttonUpdate").PerformClick);
            Assert.Single(boxes);
            Assert.Null(offered);
        }
        finally
        {
            // Stops the timer and the server and restores the configured address.
            timer.Dispose();
            form.Close();
            server.Stop();
            Config.Set("UpdateService", configured);
        }
    }

    [Fact]
    public void ALicenceThatDoesNotDecryptIsRefusedAndTheProgramStaysInDemoMode()
    {
        Desktop.StartInDemoMode();
        string licence = Path.Combine(Path.GetTempPath(), "refused.renvarel");
        // A licence file whose content does not decrypt with the key typed below.
        File.WriteAllText(licence, "<licence>" + Convert.ToBase64String(new byte[16]) + "</licence>");
        var form = new FormAktywacjaLicencji();
        form.Show();
        Application.DoEvents();
        Desktop.Find<TextBox>(form, "textBoxKey").Text = "not the key";
        Desktop.Find<TextBox>(form, "textBoxFile").Text = licence;

        // Activation shows one message box with the activation title.
        List<string> boxes = Desktop.AnswerMessageBoxes(Desktop.Find<Button>(form, "buttonAktywuj").PerformClick);

        Assert.Equal(new[] { EtLogStrings.General_LicenceActivationMessageTitle }, boxes);
        // The refusal leaves no licence file in AppPath, empty key and licence settings, demo
        // mode, and the window still open.
        Assert.Empty(Directory.GetFiles(Config.Get("AppPath"), "*.renvarel"));
        Assert.Equal("", Config.Get("key"));
        Assert.Equal("", Config.Get("licence"));
        Assert.True(UserInfo.lic_is_demo);
        Assert.True(form.Visible);
        form.Close();
    }
}
