/*
 * Dialog that activates a licence from a key and a chosen licence file. The constructor replaces
 * the designer captions with localized strings, and Load records the initial key and file texts so
 * that activation can tell whether the user changed them. Activation validates the pair through
 * EtLogModel.UserInfo.Load. It then copies the file into the application folder under a name that
 * does not overwrite an existing one, stores the key and copied file name in Config, rechecks the
 * licence and removes the demo templates.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TaltaLin;
using EtLogResources.Resources.Localization;

namespace EtLogNETDesktop
{
    public partial class FormAktywacjaLicencji : Form
    {
        /// <summary>
        /// Text the two boxes held at Load; activation is refused while either box still equals its
        /// value.
        /// </summary>
        string defaultFileText;
        string defaultKeyText;

        public FormAktywacjaLicencji()
        {
            InitializeComponent();
            this.labelKey.Text = EtLogStrings.FormAktywacjaLicencji_labelKey;
            this.labelFile.Text = EtLogStrings.FormAktywacjaLicencji_labelFile;
            this.buttonPlik.Text = EtLogStrings.FormAktywacjaLicencji_buttonPlik;
            this.buttonAnuluj.Text = EtLogStrings.General_buttonClose;
            this.buttonAktywuj.Text = EtLogStrings.FormAktywacjaLicencji_buttonAktywuj;
            this.Text = EtLogStrings.FormAktywacjaLicencji_Title;
            // The extension pattern is appended to the localized label so the filter keeps the
            // required "label|pattern" shape.
            this.openFileDialogLicencja.Filter = EtLogStrings.FormAktywacjaLicencji_FileFilter + "|*.renvarel";
            this.openFileDialogLicencja.Title = EtLogStrings.FormAktywacjaLicencji_FindFileTitle;

        }

        /// <summary>
        /// Builds a free target path by adding or incrementing a numeric "_N" suffix. For example,
        /// an existing "lic.renvarel" becomes "lic_1" and an existing "lic_3" becomes "lic_4". A
        /// non-numeric last part such as "lic_x" becomes "lic_x_1".
        /// </summary>
        private string GetValidFileName(string fullFileName)
        {
            string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(fullFileName);
            if (File.Exists(fullFileName))
            {
                string[] fileNameElements = fileNameWithoutExtension.Split('_');
                int fileNameLast = 0;
                string fileNameFirstPart = string.Empty;
                if (fileNameElements.Count() > 1 && int.TryParse(fileNameElements[fileNameElements.Count() - 1], out fileNameLast))
                {
                    for (int i = 0; i < fileNameElements.Count() - 1; i++)
                    {
                        fileNameFirstPart += string.IsNullOrEmpty(fileNameFirstPart) ? "" : "_";
                        fileNameFirstPart += fileNameElements[i];
                    }
                }
                else
                {
                    fileNameFirstPart = fileNameWithoutExtension;
                }
                fileNameLast++;
                fileNameWithoutExtension = string.Format("{0}_{1}", fileNameFirstPart, fileNameLast);
            }
            // The result is always placed in the AppPath folder, and its extension comes from the
            // selected file in textBoxFile rather than from the argument.
            string result = Path.Combine(Config.Get("AppPath"), fileNameWithoutExtension + Path.GetExtension(textBoxFile.Text));
            // If the suffixed name is also taken, recursion keeps incrementing, e.g. "lic_4" to
            // "lic_5", until no file exists.
            if (File.Exists(result))
            {
                result = GetValidFileName(result);
            }
            return result;
        }

        private void buttonAktywuj_Click(object sender, EventArgs e)
        {
            if (this.textBoxKey.Text == defaultKeyText || this.textBoxFile.Text == defaultFileText)
            {
                MessageBox.Show(EtLogStrings.FormAktywacjaLicencji_FindFileTitle, EtLogStrings.General_Error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Nothing is copied or saved unless the key and file pass validation; a failed
            // validation leaves the dialog open.
            if (EtLogModel.UserInfo.Load(this.textBoxKey.Text, this.textBoxFile.Text))
            {
                string licenceFileName = string.Empty;
                try
                {
                    licenceFileName = GetValidFileName(Path.Combine(Config.Get("AppPath"), Path.GetFileName(this.textBoxFile.Text)));
                    // Overwrite is enabled, but GetValidFileName has already picked a name that
                    // does not exist.
                    File.Copy(this.textBoxFile.Text, licenceFileName, true);
                }
                catch (Exception x)
                {
                    MessageBox.Show(EtLogStrings.General_LicenceCopyError + x.Message);
                    // Returning here leaves Config unchanged, so a failed copy does not record a
                    // licence that is not on disk.
                    return;
                }
                Config.Set("key", this.textBoxKey.Text);
                // Only the bare file name is stored, which points at the copy inside AppPath.
                Config.Set("licence", Path.GetFileName(licenceFileName));

                EtLogModel.UserInfo.CheckLicence();

                string templatesFolder = Path.Combine(Config.Get("AppPath"), Config.Get("TemplatesFolder"));
                foreach (string tf in Directory.GetFiles(templatesFolder, "*.tpl"))
                {
                    switch (Path.GetFileNameWithoutExtension(tf))
                    {
                        case "Demo template 2x1":
                        case "Demo template 2x2":
                        case "Demo template 2x5":
                        case "Demo template 4 inch":
                        case "Demo template 4 cale":
                            try
                            {
                                // A demo template that cannot be deleted is skipped silently so
                                // activation still completes.
                                File.Delete(tf);
                            }
                            catch 
                            { 
                            }
                            break;
                    }
                }
                MessageBox.Show("Licencja została aktywowana.\r\nProszę zamknąć program i uruchomić go ponownie.");
                this.Close();
            }
        }

        private void FormAktywacjaLicencji_Load(object sender, EventArgs e)
        {
            defaultFileText = this.textBoxFile.Text;
            defaultKeyText = this.textBoxKey.Text;
        }

        private void buttonPlik_Click(object sender, EventArgs e)
        {
            if (this.openFileDialogLicencja.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.textBoxFile.Text = this.openFileDialogLicencja.FileName;
            }
        }

        private void buttonAnuluj_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                // Escape acts as Close, and returning true stops further handling of the key.
                buttonAnuluj_Click(null, null);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
