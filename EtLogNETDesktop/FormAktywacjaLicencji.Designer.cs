namespace EtLogNETDesktop
{
    partial class FormAktywacjaLicencji
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAktywacjaLicencji));
            this.textBoxKey = new System.Windows.Forms.TextBox();
            this.labelKey = new System.Windows.Forms.Label();
            this.textBoxFile = new System.Windows.Forms.TextBox();
            this.labelFile = new System.Windows.Forms.Label();
            this.openFileDialogLicencja = new System.Windows.Forms.OpenFileDialog();
            this.buttonPlik = new System.Windows.Forms.Button();
            this.buttonAnuluj = new System.Windows.Forms.Button();
            this.buttonAktywuj = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // textBoxKey
            // 
            this.textBoxKey.Location = new System.Drawing.Point(70, 26);
            this.textBoxKey.Name = "textBoxKey";
            this.textBoxKey.Size = new System.Drawing.Size(363, 20);
            this.textBoxKey.TabIndex = 0;
            this.textBoxKey.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelKey
            // 
            this.labelKey.AutoSize = true;
            this.labelKey.Location = new System.Drawing.Point(28, 29);
            this.labelKey.Name = "labelKey";
            this.labelKey.Size = new System.Drawing.Size(36, 13);
            this.labelKey.TabIndex = 1;
            this.labelKey.Text = "Klucz:";
            // 
            // textBoxFile
            // 
            this.textBoxFile.Enabled = false;
            this.textBoxFile.Location = new System.Drawing.Point(70, 52);
            this.textBoxFile.Multiline = true;
            this.textBoxFile.Name = "textBoxFile";
            this.textBoxFile.Size = new System.Drawing.Size(363, 63);
            this.textBoxFile.TabIndex = 0;
            this.textBoxFile.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelFile
            // 
            this.labelFile.AutoSize = true;
            this.labelFile.Location = new System.Drawing.Point(37, 55);
            this.labelFile.Name = "labelFile";
            this.labelFile.Size = new System.Drawing.Size(27, 13);
            this.labelFile.TabIndex = 1;
            this.labelFile.Text = "Plik:";
            // 
            // openFileDialogLicencja
            // 
            this.openFileDialogLicencja.Filter = "Pliki licencji|*.renvarel";
            this.openFileDialogLicencja.ReadOnlyChecked = true;
            this.openFileDialogLicencja.Title = "Wybierz plik licencji";
            // 
            // buttonPlik
            // 
            this.buttonPlik.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.buttonPlik.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonPlik.Image = ((System.Drawing.Image)(resources.GetObject("buttonPlik.Image")));
            this.buttonPlik.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonPlik.Location = new System.Drawing.Point(23, 146);
            this.buttonPlik.Name = "buttonPlik";
            this.buttonPlik.Size = new System.Drawing.Size(129, 86);
            this.buttonPlik.TabIndex = 14;
            this.buttonPlik.Text = "Wybierz plik licencji";
            this.buttonPlik.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonPlik.UseVisualStyleBackColor = true;
            this.buttonPlik.Click += new System.EventHandler(this.buttonPlik_Click);
            // 
            // buttonAnuluj
            // 
            this.buttonAnuluj.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.buttonAnuluj.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonAnuluj.Image = ((System.Drawing.Image)(resources.GetObject("buttonAnuluj.Image")));
            this.buttonAnuluj.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonAnuluj.Location = new System.Drawing.Point(304, 146);
            this.buttonAnuluj.Name = "buttonAnuluj";
            this.buttonAnuluj.Size = new System.Drawing.Size(129, 86);
            this.buttonAnuluj.TabIndex = 14;
            this.buttonAnuluj.Text = "Zamknij";
            this.buttonAnuluj.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonAnuluj.UseVisualStyleBackColor = true;
            this.buttonAnuluj.Click += new System.EventHandler(this.buttonAnuluj_Click);
            // 
            // buttonAktywuj
            // 
            this.buttonAktywuj.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.buttonAktywuj.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonAktywuj.Image = ((System.Drawing.Image)(resources.GetObject("buttonAktywuj.Image")));
            this.buttonAktywuj.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonAktywuj.Location = new System.Drawing.Point(164, 146);
            this.buttonAktywuj.Name = "buttonAktywuj";
            this.buttonAktywuj.Size = new System.Drawing.Size(129, 86);
            this.buttonAktywuj.TabIndex = 14;
            this.buttonAktywuj.Text = "Aktywuj licencję";
            this.buttonAktywuj.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonAktywuj.UseVisualStyleBackColor = true;
            this.buttonAktywuj.Click += new System.EventHandler(this.buttonAktywuj_Click);
            // 
            // FormAktywacjaLicencji
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(463, 256);
            this.ControlBox = false;
            this.Controls.Add(this.buttonPlik);
            this.Controls.Add(this.buttonAktywuj);
            this.Controls.Add(this.buttonAnuluj);
            this.Controls.Add(this.labelFile);
            this.Controls.Add(this.labelKey);
            this.Controls.Add(this.textBoxFile);
            this.Controls.Add(this.textBoxKey);
            this.Name = "FormAktywacjaLicencji";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Aktywacja licencji";
            this.Load += new System.EventHandler(this.FormAktywacjaLicencji_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox textBoxKey;
        private System.Windows.Forms.Label labelKey;
        private System.Windows.Forms.TextBox textBoxFile;
        private System.Windows.Forms.Label labelFile;
        private System.Windows.Forms.OpenFileDialog openFileDialogLicencja;
        private System.Windows.Forms.Button buttonAnuluj;
        private System.Windows.Forms.Button buttonPlik;
        private System.Windows.Forms.Button buttonAktywuj;
    }
}
