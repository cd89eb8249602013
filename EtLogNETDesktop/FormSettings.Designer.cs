namespace EtLogNETDesktop
{
    partial class FormSettings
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSettings));
            this.labelCurrentNIF = new System.Windows.Forms.Label();
            this.comboBoxNIF = new System.Windows.Forms.ComboBox();
            this.NIFsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dataGridViewCounters = new System.Windows.Forms.DataGridView();
            this.cntprefixdigitDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cntvalueDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cntactiveDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.cntnifidDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cntidDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nIFsDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SSCCCountersBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.labelPrefixDigit = new System.Windows.Forms.Label();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.toolTipOnControl = new System.Windows.Forms.ToolTip(this.components);
            this.pictureBoxNIFs = new System.Windows.Forms.PictureBox();
            this.pictureBoxCounters = new System.Windows.Forms.PictureBox();
            this.toolTipSide = new System.Windows.Forms.ToolTip(this.components);
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageSSCC = new System.Windows.Forms.TabPage();
            this.tabPageLanguage = new System.Windows.Forms.TabPage();
            this.labelLanguage = new System.Windows.Forms.Label();
            this.comboBoxLanguage = new System.Windows.Forms.ComboBox();
            this.tabPageUpdate = new System.Windows.Forms.TabPage();
            this.labelCheckingForUpdate = new System.Windows.Forms.Label();
            this.buttonUpdate = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.NIFsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCounters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SSCCCountersBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxNIFs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCounters)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPageSSCC.SuspendLayout();
            this.tabPageLanguage.SuspendLayout();
            this.tabPageUpdate.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelCurrentNIF
            // 
            this.labelCurrentNIF.AutoSize = true;
            this.labelCurrentNIF.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelCurrentNIF.Location = new System.Drawing.Point(15, 13);
            this.labelCurrentNIF.Name = "labelCurrentNIF";
            this.labelCurrentNIF.Size = new System.Drawing.Size(105, 17);
            this.labelCurrentNIF.TabIndex = 3;
            this.labelCurrentNIF.Text = "Company prefix";
            // 
            // comboBoxNIF
            // 
            this.comboBoxNIF.DataSource = this.NIFsBindingSource;
            this.comboBoxNIF.DisplayMember = "nif_value";
            this.comboBoxNIF.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxNIF.Enabled = false;
            this.comboBoxNIF.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.comboBoxNIF.FormattingEnabled = true;
            this.comboBoxNIF.Location = new System.Drawing.Point(16, 32);
            this.comboBoxNIF.Name = "comboBoxNIF";
            this.comboBoxNIF.Size = new System.Drawing.Size(129, 24);
            this.comboBoxNIF.TabIndex = 4;
            this.comboBoxNIF.ValueMember = "nif_id";
            // 
            // NIFsBindingSource
            // 
            this.NIFsBindingSource.DataSource = typeof(EtLogModel.NIFs);
            // 
            // dataGridViewCounters
            // 
            this.dataGridViewCounters.AllowUserToAddRows = false;
            this.dataGridViewCounters.AllowUserToDeleteRows = false;
            this.dataGridViewCounters.AllowUserToResizeColumns = false;
            this.dataGridViewCounters.AllowUserToResizeRows = false;
            this.dataGridViewCounters.AutoGenerateColumns = false;
            this.dataGridViewCounters.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewCounters.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridViewCounters.BackgroundColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewCounters.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewCounters.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewCounters.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.cntprefixdigitDataGridViewTextBoxColumn,
            this.cntvalueDataGridViewTextBoxColumn,
            this.cntactiveDataGridViewCheckBoxColumn,
            this.cntnifidDataGridViewTextBoxColumn,
            this.cntidDataGridViewTextBoxColumn,
            this.nIFsDataGridViewTextBoxColumn});
            this.dataGridViewCounters.DataSource = this.SSCCCountersBindingSource;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewCounters.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewCounters.Location = new System.Drawing.Point(16, 90);
            this.dataGridViewCounters.Name = "dataGridViewCounters";
            this.dataGridViewCounters.RowHeadersVisible = false;
            this.dataGridViewCounters.Size = new System.Drawing.Size(264, 206);
            this.dataGridViewCounters.TabIndex = 5;
            this.dataGridViewCounters.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewCounters_CellValueChanged);
            // 
            // cntprefixdigitDataGridViewTextBoxColumn
            // 
            this.cntprefixdigitDataGridViewTextBoxColumn.DataPropertyName = "cnt_prefix_digit";
            this.cntprefixdigitDataGridViewTextBoxColumn.FillWeight = 25F;
            this.cntprefixdigitDataGridViewTextBoxColumn.HeaderText = "Prefiks";
            this.cntprefixdigitDataGridViewTextBoxColumn.Name = "cntprefixdigitDataGridViewTextBoxColumn";
            this.cntprefixdigitDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // cntvalueDataGridViewTextBoxColumn
            // 
            this.cntvalueDataGridViewTextBoxColumn.DataPropertyName = "cnt_value";
            this.cntvalueDataGridViewTextBoxColumn.FillWeight = 45F;
            this.cntvalueDataGridViewTextBoxColumn.HeaderText = "Licznik";
            this.cntvalueDataGridViewTextBoxColumn.MaxInputLength = 11;
            this.cntvalueDataGridViewTextBoxColumn.Name = "cntvalueDataGridViewTextBoxColumn";
            // 
            // cntactiveDataGridViewCheckBoxColumn
            // 
            this.cntactiveDataGridViewCheckBoxColumn.DataPropertyName = "cnt_active";
            this.cntactiveDataGridViewCheckBoxColumn.FillWeight = 30F;
            this.cntactiveDataGridViewCheckBoxColumn.HeaderText = "Aktywny";
            this.cntactiveDataGridViewCheckBoxColumn.Name = "cntactiveDataGridViewCheckBoxColumn";
            // 
            // cntnifidDataGridViewTextBoxColumn
            // 
            this.cntnifidDataGridViewTextBoxColumn.DataPropertyName = "cnt_nif_id";
            this.cntnifidDataGridViewTextBoxColumn.HeaderText = "cnt_nif_id";
            this.cntnifidDataGridViewTextBoxColumn.Name = "cntnifidDataGridViewTextBoxColumn";
            this.cntnifidDataGridViewTextBoxColumn.Visible = false;
            // 
            // cntidDataGridViewTextBoxColumn
            // 
            this.cntidDataGridViewTextBoxColumn.DataPropertyName = "cnt_id";
            this.cntidDataGridViewTextBoxColumn.HeaderText = "cnt_id";
            this.cntidDataGridViewTextBoxColumn.Name = "cntidDataGridViewTextBoxColumn";
            this.cntidDataGridViewTextBoxColumn.Visible = false;
            // 
            // nIFsDataGridViewTextBoxColumn
            // 
            this.nIFsDataGridViewTextBoxColumn.DataPropertyName = "NIFs";
            this.nIFsDataGridViewTextBoxColumn.HeaderText = "NIFs";
            this.nIFsDataGridViewTextBoxColumn.Name = "nIFsDataGridViewTextBoxColumn";
            this.nIFsDataGridViewTextBoxColumn.Visible = false;
            // 
            // SSCCCountersBindingSource
            // 
            this.SSCCCountersBindingSource.DataMember = "SSCCCounters";
            this.SSCCCountersBindingSource.DataSource = this.NIFsBindingSource;
            // 
            // labelPrefixDigit
            // 
            this.labelPrefixDigit.AutoSize = true;
            this.labelPrefixDigit.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelPrefixDigit.Location = new System.Drawing.Point(14, 71);
            this.labelPrefixDigit.Name = "labelPrefixDigit";
            this.labelPrefixDigit.Size = new System.Drawing.Size(202, 17);
            this.labelPrefixDigit.TabIndex = 3;
            this.labelPrefixDigit.Text = "Liczniki dla cyfr prefiksu SSCC:";
            // 
            // buttonSave
            // 
            this.buttonSave.Enabled = false;
            this.buttonSave.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.buttonSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonSave.Image = ((System.Drawing.Image)(resources.GetObject("buttonSave.Image")));
            this.buttonSave.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonSave.Location = new System.Drawing.Point(20, 352);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(129, 87);
            this.buttonSave.TabIndex = 6;
            this.buttonSave.Text = "Zapisz zmiany";
            this.buttonSave.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTipOnControl.SetToolTip(this.buttonSave, "Zapisz zmiany w ustawieniach.");
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.buttonClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonClose.Image = ((System.Drawing.Image)(resources.GetObject("buttonClose.Image")));
            this.buttonClose.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonClose.Location = new System.Drawing.Point(155, 352);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(129, 87);
            this.buttonClose.TabIndex = 7;
            this.buttonClose.Text = "Zamknij";
            this.buttonClose.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTipOnControl.SetToolTip(this.buttonClose, "Zamknij okno ustawień.");
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // toolTipOnControl
            // 
            this.toolTipOnControl.AutoPopDelay = 5000;
            this.toolTipOnControl.InitialDelay = 800;
            this.toolTipOnControl.ReshowDelay = 100;
            // 
            // pictureBoxNIFs
            // 
            this.pictureBoxNIFs.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxNIFs.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxNIFs.Image")));
            this.pictureBoxNIFs.Location = new System.Drawing.Point(151, 32);
            this.pictureBoxNIFs.Name = "pictureBoxNIFs";
            this.pictureBoxNIFs.Size = new System.Drawing.Size(20, 20);
            this.pictureBoxNIFs.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxNIFs.TabIndex = 8;
            this.pictureBoxNIFs.TabStop = false;
            this.toolTipSide.SetToolTip(this.pictureBoxNIFs, resources.GetString("pictureBoxNIFs.ToolTip"));
            this.pictureBoxNIFs.Visible = false;
            // 
            // pictureBoxCounters
            // 
            this.pictureBoxCounters.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxCounters.Image")));
            this.pictureBoxCounters.Location = new System.Drawing.Point(260, 70);
            this.pictureBoxCounters.Name = "pictureBoxCounters";
            this.pictureBoxCounters.Size = new System.Drawing.Size(20, 20);
            this.pictureBoxCounters.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxCounters.TabIndex = 8;
            this.pictureBoxCounters.TabStop = false;
            this.toolTipSide.SetToolTip(this.pictureBoxCounters, resources.GetString("pictureBoxCounters.ToolTip"));
            // 
            // toolTipSide
            // 
            this.toolTipSide.AutomaticDelay = 200;
            this.toolTipSide.AutoPopDelay = 30000;
            this.toolTipSide.InitialDelay = 200;
            this.toolTipSide.IsBalloon = true;
            this.toolTipSide.ReshowDelay = 40;
            this.toolTipSide.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.toolTipSide.ToolTipTitle = "Informacje";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageSSCC);
            this.tabControl1.Controls.Add(this.tabPageLanguage);
            this.tabControl1.Controls.Add(this.tabPageUpdate);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(318, 335);
            this.tabControl1.TabIndex = 9;
            // 
            // tabPageSSCC
            // 
            this.tabPageSSCC.Controls.Add(this.dataGridViewCounters);
            this.tabPageSSCC.Controls.Add(this.pictureBoxCounters);
            this.tabPageSSCC.Controls.Add(this.labelCurrentNIF);
            this.tabPageSSCC.Controls.Add(this.pictureBoxNIFs);
            this.tabPageSSCC.Controls.Add(this.labelPrefixDigit);
            this.tabPageSSCC.Controls.Add(this.comboBoxNIF);
            this.tabPageSSCC.Location = new System.Drawing.Point(4, 22);
            this.tabPageSSCC.Name = "tabPageSSCC";
            this.tabPageSSCC.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSSCC.Size = new System.Drawing.Size(310, 309);
            this.tabPageSSCC.TabIndex = 0;
            this.tabPageSSCC.Text = "SSCC";
            this.tabPageSSCC.UseVisualStyleBackColor = true;
            // 
            // tabPageLanguage
            // 
            this.tabPageLanguage.Controls.Add(this.labelLanguage);
            this.tabPageLanguage.Controls.Add(this.comboBoxLanguage);
            this.tabPageLanguage.Location = new System.Drawing.Point(4, 22);
            this.tabPageLanguage.Name = "tabPageLanguage";
            this.tabPageLanguage.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageLanguage.Size = new System.Drawing.Size(308, 309);
            this.tabPageLanguage.TabIndex = 1;
            this.tabPageLanguage.Text = "Language";
            this.tabPageLanguage.UseVisualStyleBackColor = true;
            // 
            // labelLanguage
            // 
            this.labelLanguage.AutoSize = true;
            this.labelLanguage.Location = new System.Drawing.Point(8, 25);
            this.labelLanguage.Name = "labelLanguage";
            this.labelLanguage.Size = new System.Drawing.Size(72, 13);
            this.labelLanguage.TabIndex = 1;
            this.labelLanguage.Text = "Wybierz język";
            // 
            // comboBoxLanguage
            // 
            this.comboBoxLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLanguage.FormattingEnabled = true;
            this.comboBoxLanguage.Items.AddRange(new object[] {
            "(auto)",
            "Polski (pl)",
            "English (en)",
            "Deutsch (de)"});
            this.comboBoxLanguage.Location = new System.Drawing.Point(7, 44);
            this.comboBoxLanguage.Name = "comboBoxLanguage";
            this.comboBoxLanguage.Size = new System.Drawing.Size(121, 21);
            this.comboBoxLanguage.TabIndex = 0;
            // 
            // tabPageUpdate
            // 
            this.tabPageUpdate.Controls.Add(this.labelCheckingForUpdate);
            this.tabPageUpdate.Controls.Add(this.buttonUpdate);
            this.tabPageUpdate.Location = new System.Drawing.Point(4, 22);
            this.tabPageUpdate.Name = "tabPageUpdate";
            this.tabPageUpdate.Size = new System.Drawing.Size(308, 309);
            this.tabPageUpdate.TabIndex = 2;
            this.tabPageUpdate.Text = "Update";
            this.tabPageUpdate.UseVisualStyleBackColor = true;
            // 
            // labelCheckingForUpdate
            // 
            this.labelCheckingForUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelCheckingForUpdate.AutoSize = true;
            this.labelCheckingForUpdate.Location = new System.Drawing.Point(91, 213);
            this.labelCheckingForUpdate.Name = "labelCheckingForUpdate";
            this.labelCheckingForUpdate.Size = new System.Drawing.Size(112, 13);
            this.labelCheckingForUpdate.TabIndex = 8;
            this.labelCheckingForUpdate.Text = "Checking for update...";
            this.labelCheckingForUpdate.Visible = false;
            // 
            // buttonUpdate
            // 
            this.buttonUpdate.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.buttonUpdate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonUpdate.Image = global::EtLogNETDesktop.Properties.Resources.orbit_64;
            this.buttonUpdate.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonUpdate.Location = new System.Drawing.Point(83, 113);
            this.buttonUpdate.Name = "buttonUpdate";
            this.buttonUpdate.Size = new System.Drawing.Size(129, 87);
            this.buttonUpdate.TabIndex = 7;
            this.buttonUpdate.Text = "Check for updates";
            this.buttonUpdate.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonUpdate.UseVisualStyleBackColor = true;
            this.buttonUpdate.Click += new System.EventHandler(this.buttonUpdate_Click);
            // 
            // FormSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(318, 473);
            this.ControlBox = false;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.buttonClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(324, 479);
            this.Name = "FormSettings";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Ustawienia";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormSettings_FormClosing);
            this.Load += new System.EventHandler(this.FormSettings_Load);
            ((System.ComponentModel.ISupportInitialize)(this.NIFsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCounters)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SSCCCountersBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxNIFs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCounters)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPageSSCC.ResumeLayout(false);
            this.tabPageSSCC.PerformLayout();
            this.tabPageLanguage.ResumeLayout(false);
            this.tabPageLanguage.PerformLayout();
            this.tabPageUpdate.ResumeLayout(false);
            this.tabPageUpdate.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label labelCurrentNIF;
        private System.Windows.Forms.ComboBox comboBoxNIF;
        private System.Windows.Forms.DataGridView dataGridViewCounters;
        private System.Windows.Forms.Label labelPrefixDigit;
        private System.Windows.Forms.BindingSource NIFsBindingSource;
        private System.Windows.Forms.BindingSource SSCCCountersBindingSource;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.ToolTip toolTipOnControl;
        private System.Windows.Forms.PictureBox pictureBoxNIFs;
        private System.Windows.Forms.PictureBox pictureBoxCounters;
        private System.Windows.Forms.ToolTip toolTipSide;
        private System.Windows.Forms.DataGridViewCheckBoxColumn cntactiveDataGridViewCheckBoxColumn;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageSSCC;
        private System.Windows.Forms.TabPage tabPageLanguage;
        private System.Windows.Forms.Label labelLanguage;
        private System.Windows.Forms.ComboBox comboBoxLanguage;
        private System.Windows.Forms.TabPage tabPageUpdate;
        private System.Windows.Forms.Button buttonUpdate;
        private System.Windows.Forms.Label labelCheckingForUpdate;
        private System.Windows.Forms.DataGridViewTextBoxColumn cntprefixdigitDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn cntvalueDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn cntnifidDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn cntidDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn nIFsDataGridViewTextBoxColumn;
    }
}
