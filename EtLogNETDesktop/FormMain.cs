/*
 * The main window puts localized captions on its menu and toolbar, shows the printer and label
 * template saved under Config keys, and runs the database updater before it first appears. The
 * printer and template drop-downs rebuild their lists each time they open, and a click writes the
 * choice onto the button and back to Config under the key the constructor reads. The products,
 * recipients and preview windows are kept in fields and opened through ShowOrActivateForm, so
 * clicking again brings the open window forward instead of making another. The licence check waits
 * for Shown, after construction.
 */
using System;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using EtLogLaserPrint;
using EtLogModel;
using EtLogResources.Resources.Localization;
using TaltaLin;

namespace EtLogNETDesktop
{
    /// <summary>
    /// The main window: the menu, the choice of printer and label template, and Print.
    /// </summary>
    public partial class FormMain : Form
    {
        /// <summary>
        /// Null until first opened; once the user closes the window the field still holds the
        /// disposed form, which ShowOrActivateForm treats like null.
        /// </summary>
        public FormProducts formProducts;
        public FormRecipients formRecipients;
        private FormLabelPrintPreview formLabelPrintPreview;

        public FormMain()
        {
            InitializeComponent();

            plikToolStripMenuItem.Text = EtLogStrings.FormMain_plikToolStripMenuItem;
            aktywujLicencjeToolStripMenuItem.Text = EtLogStrings.FormMain_aktywujLicencjeToolStripMenuItem;
            ustawieniaToolStripMenuItem.Text = EtLogStrings.FormMain_ustawieniaToolStripMenuItem;
            zamknijProgramToolStripMenuItem.Text = EtLogStrings.FormMain_zamknijProgramToolStripMenuItem;
            daneToolStripMenuItem.Text = EtLogStrings.FormMain_daneToolStripMenuItem;
            produktyToolStripMenuItem.Text = EtLogStrings.FormMain_produktyToolStripMenuItem;
            recipientsToolStripMenuItem.Text = EtLogStrings.FormMain_recipientsToolStripMenuItem;
            toolStripButtonPrint.Text = EtLogStrings.General_buttonPrint;

            // The choices kept from the last run, or the prompts until a choice is made.
            string printer = Config.Get("SelectedPrinter");
            // The saved name is shown as stored, without a check against the printers now
            // installed.
            toolStripDropDownButtonPrinter.Text = string.IsNullOrEmpty(printer) ? EtLogPrinter.NullPrinterText : printer;
            string template = Config.Get("SelectedLabelTemplate");
            toolStripDropDownButtonLabelTemplate.Text = string.IsNullOrEmpty(template) ? EtLogPrinter.NullTemplateText : template;

            // Runs inside the constructor, so the update ends before the window is shown and
            // before the licence check in FormMain_Shown.
            new DBUpdater().DBUpdate();
        }

        private void FormMain_Shown(object sender, EventArgs e)
        {
            // SetDemo, which the check may call, needs this window among the open forms.
            UserInfo.CheckLicence();
        }

        /// <summary>
        /// Shows the form if it is new or was closed, else brings it to the front; returns the
        /// form that is shown.
        /// </summary>
        public T ShowOrActivateForm<T>(T form) where T : Form, new()
        {
            // Show(this) makes the new window owned by the main window, so it stays above it and
            // closes with it.
            if (form == null || form.IsDisposed)
            {
                form = new T();
                form.Show(this);
            }
            else form.Activate();
            // Callers must store this back in their field; otherwise the next call sees the old,
            // disposed form and opens yet another.
            return form;
        }

        private void toolStripDropDownButtonPrinter_DropDownOpening(object sender, EventArgs e)
        {
            // Cleared first so reopening does not append duplicates, and printers added since the
            // last opening appear.
            toolStripDropDownButtonPrinter.DropDownItems.Clear();
            foreach (string printer in PrinterSettings.InstalledPrinters)
                toolStripDropDownButtonPrinter.DropDownItems.Add(printer);
        }

        private void toolStripDropDownButtonLabelTemplate_DropDownOpening(object sender, EventArgs e)
        {
            toolStripDropDownButtonLabelTemplate.DropDownItems.Clear();
            // Templates are *.tpl files in AppPath combined with TemplatesFolder; only the bare
            // name is listed, so "box.tpl" shows as "box".
            foreach (string template in Directory.GetFiles(Path.Combine(Config.Get("AppPath"), Config.Get("TemplatesFolder")), "*.tpl"))
                toolStripDropDownButtonLabelTemplate.DropDownItems.Add(Path.GetFileNameWithoutExtension(template));
        }

        private void toolStripDropDownButtonPrinter_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            toolStripDropDownButtonPrinter.Text = e.ClickedItem.Text;
            Config.Set("SelectedPrinter", e.ClickedItem.Text);
        }

        private void toolStripDropDownButtonLabelTemplate_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            toolStripDropDownButtonLabelTemplate.Text = e.ClickedItem.Text;
            // The template is saved without its .tpl extension, just as listed.
            Config.Set("SelectedLabelTemplate", e.ClickedItem.Text);
        }

        private void toolStripButtonPrint_Click(object sender, EventArgs e)
        {
            formLabelPrintPreview = ShowOrActivateForm(formLabelPrintPreview);
        }

        private void aktywujLicencjeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A new dialog each time; ShowDialog blocks this window until it closes.
            new FormAktywacjaLicencji().ShowDialog(this);
        }

        private void ustawieniaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new FormSettings().ShowDialog(this);
        }

        private void produktyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            formProducts = ShowOrActivateForm(formProducts);
        }

        private void recipientsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            formRecipients = ShowOrActivateForm(formRecipients);
        }

        private void zamknijProgramToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
