namespace EtLogNETDesktop
{
    partial class FormLabelPrintPreview
    {
        #region Windows Form Designer generated code

        // The controls are declared in FormLabelPrintPreview.cs; the inputs of the template's
        // fields are placed in tableLayoutPanel by ShowEditFields.
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemBarcodeSymbols = new System.Windows.Forms.ToolStripMenuItem();
            this.pageSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printPreviewControl = new System.Windows.Forms.PrintPreviewControl();
            this.panelLeft = new System.Windows.Forms.Panel();
            this.buttonGenerate = new System.Windows.Forms.Button();
            this.buttonPrint = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.labelCurrenPage = new System.Windows.Forms.Label();
            this.comboBoxPage = new System.Windows.Forms.ComboBox();
            this.labelTotalSSCC = new System.Windows.Forms.Label();
            this.pictureBoxPage = new System.Windows.Forms.PictureBox();
            this.labelNumberOfSSCC = new System.Windows.Forms.Label();
            this.numericUpDownSSCC = new TypedNumericUpDown();
            this.pictureBoxNumberOfSSCC = new System.Windows.Forms.PictureBox();
            this.labelLabels = new System.Windows.Forms.Label();
            this.numericUpDownLabelsPerSSCC = new TypedNumericUpDown();
            this.labelLabelsPerSSCC = new System.Windows.Forms.Label();
            this.pictureBoxNIFs = new System.Windows.Forms.PictureBox();
            this.labelMix = new System.Windows.Forms.Label();
            this.comboBoxMix = new System.Windows.Forms.ComboBox();
            this.labelDate = new System.Windows.Forms.Label();
            this.dateTimePickerDate = new System.Windows.Forms.DateTimePicker();
            this.groupBoxAdditional = new System.Windows.Forms.Panel();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.labelDateAI = new System.Windows.Forms.Label();
            this.dateTimePickerDateAI = new System.Windows.Forms.DateTimePicker();
            this.labelNumberOfItems = new System.Windows.Forms.Label();
            this.numericUpDownNumberInPackage = new TypedNumericUpDown();
            this.label310 = new System.Windows.Forms.Label();
            this.textBox310 = new System.Windows.Forms.MaskedTextBox();
            this.label311 = new System.Windows.Forms.Label();
            this.textBox311 = new System.Windows.Forms.MaskedTextBox();
            this.label330 = new System.Windows.Forms.Label();
            this.textBox330 = new System.Windows.Forms.MaskedTextBox();
            this.toolTipOnControl = new System.Windows.Forms.ToolTip(this.components);
            this.toolTipSide = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSSCC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxNumberOfSSCC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLabelsPerSSCC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxNIFs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNumberInPackage)).BeginInit();
            this.contextMenuStrip.SuspendLayout();
            this.panelLeft.SuspendLayout();
            this.groupBoxAdditional.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemBarcodeSymbols,
            this.pageSettingsToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(170, 48);
            // 
            // toolStripMenuItemBarcodeSymbols
            // 
            this.toolStripMenuItemBarcodeSymbols.Name = "toolStripMenuItemBarcodeSymbols";
            this.toolStripMenuItemBarcodeSymbols.Size = new System.Drawing.Size(169, 22);
            this.toolStripMenuItemBarcodeSymbols.Text = "Barcode symbols";
            this.toolStripMenuItemBarcodeSymbols.Visible = false;
            this.toolStripMenuItemBarcodeSymbols.Click += new System.EventHandler(this.toolStripMenuItemBarcodeSymbols_Click);
            // 
            // pageSettingsToolStripMenuItem
            // 
            this.pageSettingsToolStripMenuItem.Name = "pageSettingsToolStripMenuItem";
            this.pageSettingsToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.pageSettingsToolStripMenuItem.Text = "Page settings";
            this.pageSettingsToolStripMenuItem.Click += new System.EventHandler(this.pageSettingsToolStripMenuItem_Click);
            // 
            // printPreviewControl
            // 
            this.printPreviewControl.ContextMenuStrip = this.contextMenuStrip;
            this.printPreviewControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.printPreviewControl.Location = new System.Drawing.Point(340, 0);
            this.printPreviewControl.Name = "printPreviewControl";
            this.printPreviewControl.Size = new System.Drawing.Size(860, 760);
            this.printPreviewControl.TabIndex = 1;
            // 
            // panelLeft
            // 
            this.panelLeft.Controls.Add(this.buttonGenerate);
            this.panelLeft.Controls.Add(this.buttonPrint);
            this.panelLeft.Controls.Add(this.buttonClose);
            this.panelLeft.Controls.Add(this.labelCurrenPage);
            this.panelLeft.Controls.Add(this.comboBoxPage);
            this.panelLeft.Controls.Add(this.labelTotalSSCC);
            this.panelLeft.Controls.Add(this.pictureBoxPage);
            this.panelLeft.Controls.Add(this.labelNumberOfSSCC);
            this.panelLeft.Controls.Add(this.numericUpDownSSCC);
            this.panelLeft.Controls.Add(this.pictureBoxNumberOfSSCC);
            this.panelLeft.Controls.Add(this.labelLabels);
            this.panelLeft.Controls.Add(this.numericUpDownLabelsPerSSCC);
            this.panelLeft.Controls.Add(this.labelLabelsPerSSCC);
            this.panelLeft.Controls.Add(this.pictureBoxNIFs);
            this.panelLeft.Controls.Add(this.labelMix);
            this.panelLeft.Controls.Add(this.comboBoxMix);
            this.panelLeft.Controls.Add(this.labelDate);
            this.panelLeft.Controls.Add(this.dateTimePickerDate);
            this.panelLeft.Controls.Add(this.groupBoxAdditional);
            this.panelLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLeft.Location = new System.Drawing.Point(0, 0);
            this.panelLeft.Name = "panelLeft";
            this.panelLeft.Size = new System.Drawing.Size(340, 760);
            this.panelLeft.TabIndex = 0;
            // 
            // buttonGenerate
            // 
            this.buttonGenerate.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.buttonGenerate.Location = new System.Drawing.Point(10, 10);
            this.buttonGenerate.Name = "buttonGenerate";
            this.buttonGenerate.Size = new System.Drawing.Size(100, 50);
            this.buttonGenerate.TabIndex = 0;
            this.buttonGenerate.Text = "Generate";
            this.buttonGenerate.UseVisualStyleBackColor = true;
            this.buttonGenerate.Click += new System.EventHandler(this.buttonGenerate_Click);
            // 
            // buttonPrint
            // 
            this.buttonPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.buttonPrint.Location = new System.Drawing.Point(115, 10);
            this.buttonPrint.Name = "buttonPrint";
            this.buttonPrint.Size = new System.Drawing.Size(100, 50);
            this.buttonPrint.TabIndex = 1;
            this.buttonPrint.Text = "Print";
            this.buttonPrint.UseVisualStyleBackColor = true;
            this.buttonPrint.Enabled = false;
            this.buttonPrint.Click += new System.EventHandler(this.buttonPrint_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.buttonClose.Location = new System.Drawing.Point(220, 10);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(100, 50);
            this.buttonClose.TabIndex = 2;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // labelCurrenPage
            // 
            this.labelCurrenPage.AutoSize = true;
            this.labelCurrenPage.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelCurrenPage.Location = new System.Drawing.Point(10, 78);
            this.labelCurrenPage.Name = "labelCurrenPage";
            this.labelCurrenPage.Size = new System.Drawing.Size(60, 17);
            this.labelCurrenPage.TabIndex = 3;
            this.labelCurrenPage.Text = "Page";
            // 
            // comboBoxPage
            // 
            this.comboBoxPage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPage.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.comboBoxPage.FormattingEnabled = true;
            this.comboBoxPage.Location = new System.Drawing.Point(170, 75);
            this.comboBoxPage.Name = "comboBoxPage";
            this.comboBoxPage.Size = new System.Drawing.Size(80, 24);
            this.comboBoxPage.TabIndex = 4;
            this.comboBoxPage.TextChanged += new System.EventHandler(this.comboBoxPage_TextChanged);
            // 
            // labelTotalSSCC
            // 
            this.labelTotalSSCC.AutoSize = true;
            this.labelTotalSSCC.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelTotalSSCC.Location = new System.Drawing.Point(255, 78);
            this.labelTotalSSCC.Name = "labelTotalSSCC";
            this.labelTotalSSCC.Size = new System.Drawing.Size(60, 17);
            this.labelTotalSSCC.TabIndex = 5;
            this.labelTotalSSCC.Text = "0";
            // 
            // pictureBoxPage
            // 
            this.pictureBoxPage.Location = new System.Drawing.Point(305, 75);
            this.pictureBoxPage.Name = "pictureBoxPage";
            this.pictureBoxPage.Size = new System.Drawing.Size(24, 24);
            this.pictureBoxPage.TabIndex = 6;
            this.pictureBoxPage.TabStop = false;
            // 
            // labelNumberOfSSCC
            // 
            this.labelNumberOfSSCC.AutoSize = true;
            this.labelNumberOfSSCC.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelNumberOfSSCC.Location = new System.Drawing.Point(10, 108);
            this.labelNumberOfSSCC.Name = "labelNumberOfSSCC";
            this.labelNumberOfSSCC.Size = new System.Drawing.Size(60, 17);
            this.labelNumberOfSSCC.TabIndex = 7;
            this.labelNumberOfSSCC.Text = "Number of SSCC";
            // 
            // numericUpDownSSCC
            // 
            this.numericUpDownSSCC.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.numericUpDownSSCC.Location = new System.Drawing.Point(170, 105);
            this.numericUpDownSSCC.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numericUpDownSSCC.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownSSCC.Name = "numericUpDownSSCC";
            this.numericUpDownSSCC.Size = new System.Drawing.Size(80, 23);
            this.numericUpDownSSCC.TabIndex = 8;
            this.numericUpDownSSCC.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // pictureBoxNumberOfSSCC
            // 
            this.pictureBoxNumberOfSSCC.Location = new System.Drawing.Point(305, 105);
            this.pictureBoxNumberOfSSCC.Name = "pictureBoxNumberOfSSCC";
            this.pictureBoxNumberOfSSCC.Size = new System.Drawing.Size(24, 24);
            this.pictureBoxNumberOfSSCC.TabIndex = 9;
            this.pictureBoxNumberOfSSCC.TabStop = false;
            // 
            // labelLabels
            // 
            this.labelLabels.AutoSize = true;
            this.labelLabels.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelLabels.Location = new System.Drawing.Point(10, 138);
            this.labelLabels.Name = "labelLabels";
            this.labelLabels.Size = new System.Drawing.Size(60, 17);
            this.labelLabels.TabIndex = 10;
            this.labelLabels.Text = "Labels per SSCC";
            // 
            // numericUpDownLabelsPerSSCC
            // 
            this.numericUpDownLabelsPerSSCC.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.numericUpDownLabelsPerSSCC.Location = new System.Drawing.Point(170, 135);
            this.numericUpDownLabelsPerSSCC.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownLabelsPerSSCC.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownLabelsPerSSCC.Name = "numericUpDownLabelsPerSSCC";
            this.numericUpDownLabelsPerSSCC.Size = new System.Drawing.Size(80, 23);
            this.numericUpDownLabelsPerSSCC.TabIndex = 11;
            this.numericUpDownLabelsPerSSCC.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // labelLabelsPerSSCC
            // 
            this.labelLabelsPerSSCC.AutoSize = true;
            this.labelLabelsPerSSCC.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelLabelsPerSSCC.Location = new System.Drawing.Point(255, 138);
            this.labelLabelsPerSSCC.Name = "labelLabelsPerSSCC";
            this.labelLabelsPerSSCC.Size = new System.Drawing.Size(60, 17);
            this.labelLabelsPerSSCC.TabIndex = 12;
            this.labelLabelsPerSSCC.Text = "1";
            // 
            // pictureBoxNIFs
            // 
            this.pictureBoxNIFs.Location = new System.Drawing.Point(305, 135);
            this.pictureBoxNIFs.Name = "pictureBoxNIFs";
            this.pictureBoxNIFs.Size = new System.Drawing.Size(24, 24);
            this.pictureBoxNIFs.TabIndex = 13;
            this.pictureBoxNIFs.TabStop = false;
            // 
            // labelMix
            // 
            this.labelMix.AutoSize = true;
            this.labelMix.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelMix.Location = new System.Drawing.Point(10, 168);
            this.labelMix.Name = "labelMix";
            this.labelMix.Size = new System.Drawing.Size(60, 17);
            this.labelMix.TabIndex = 14;
            this.labelMix.Text = "Mix";
            // 
            // comboBoxMix
            // 
            this.comboBoxMix.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMix.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.comboBoxMix.FormattingEnabled = true;
            this.comboBoxMix.Location = new System.Drawing.Point(170, 165);
            this.comboBoxMix.Name = "comboBoxMix";
            this.comboBoxMix.Size = new System.Drawing.Size(160, 24);
            this.comboBoxMix.TabIndex = 15;
            // 
            // labelDate
            // 
            this.labelDate.AutoSize = true;
            this.labelDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelDate.Location = new System.Drawing.Point(10, 198);
            this.labelDate.Name = "labelDate";
            this.labelDate.Size = new System.Drawing.Size(60, 17);
            this.labelDate.TabIndex = 16;
            this.labelDate.Text = "Date";
            this.labelDate.Enabled = false;
            this.labelDate.Tag = "label_temp_date";
            // 
            // dateTimePickerDate
            // 
            this.dateTimePickerDate.Checked = false;
            this.dateTimePickerDate.Enabled = false;
            this.dateTimePickerDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.dateTimePickerDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerDate.Location = new System.Drawing.Point(170, 195);
            this.dateTimePickerDate.Name = "dateTimePickerDate";
            this.dateTimePickerDate.ShowCheckBox = true;
            this.dateTimePickerDate.Size = new System.Drawing.Size(160, 23);
            this.dateTimePickerDate.TabIndex = 17;
            this.dateTimePickerDate.Tag = "temp_date";
            // 
            // groupBoxAdditional
            // 
            this.groupBoxAdditional.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBoxAdditional.AutoScroll = true;
            this.groupBoxAdditional.Controls.Add(this.tableLayoutPanel);
            this.groupBoxAdditional.Location = new System.Drawing.Point(10, 230);
            this.groupBoxAdditional.Name = "groupBoxAdditional";
            this.groupBoxAdditional.Size = new System.Drawing.Size(320, 520);
            this.groupBoxAdditional.TabIndex = 18;
            this.groupBoxAdditional.Paint += new System.Windows.Forms.PaintEventHandler(this.groupBoxAdditional_Paint);
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.AutoSize = true;
            this.tableLayoutPanel.ColumnCount = 2;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 0;
            this.tableLayoutPanel.Size = new System.Drawing.Size(320, 0);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // labelDateAI
            // 
            this.labelDateAI.AutoSize = true;
            this.labelDateAI.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelDateAI.Location = new System.Drawing.Point(4, 5);
            this.labelDateAI.Name = "labelDateAI";
            this.labelDateAI.Size = new System.Drawing.Size(60, 17);
            this.labelDateAI.TabIndex = 19;
            this.labelDateAI.Text = "Date";
            this.labelDateAI.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelDateAI.Enabled = false;
            this.labelDateAI.Visible = false;
            // 
            // dateTimePickerDateAI
            // 
            this.dateTimePickerDateAI.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.dateTimePickerDateAI.Enabled = false;
            this.dateTimePickerDateAI.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.dateTimePickerDateAI.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerDateAI.Name = "dateTimePickerDateAI";
            this.dateTimePickerDateAI.Size = new System.Drawing.Size(147, 23);
            this.dateTimePickerDateAI.Tag = "temp_15_17";
            this.dateTimePickerDateAI.Visible = false;
            // 
            // labelNumberOfItems
            // 
            this.labelNumberOfItems.AutoSize = true;
            this.labelNumberOfItems.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelNumberOfItems.Location = new System.Drawing.Point(4, 5);
            this.labelNumberOfItems.Name = "labelNumberOfItems";
            this.labelNumberOfItems.Size = new System.Drawing.Size(60, 17);
            this.labelNumberOfItems.TabIndex = 20;
            this.labelNumberOfItems.Text = "Number of items";
            this.labelNumberOfItems.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelNumberOfItems.Visible = false;
            // 
            // numericUpDownNumberInPackage
            // 
            this.numericUpDownNumberInPackage.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.numericUpDownNumberInPackage.Location = new System.Drawing.Point(0, 0);
            this.numericUpDownNumberInPackage.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numericUpDownNumberInPackage.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericUpDownNumberInPackage.Name = "numericUpDownNumberInPackage";
            this.numericUpDownNumberInPackage.Size = new System.Drawing.Size(147, 23);
            this.numericUpDownNumberInPackage.TabIndex = 21;
            this.numericUpDownNumberInPackage.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownNumberInPackage.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.numericUpDownNumberInPackage.Visible = false;
            // 
            // label310
            // 
            this.label310.AutoSize = true;
            this.label310.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label310.Location = new System.Drawing.Point(4, 5);
            this.label310.Name = "label310";
            this.label310.Size = new System.Drawing.Size(60, 17);
            this.label310.TabIndex = 22;
            this.label310.Text = "AI 310";
            this.label310.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label310.Visible = false;
            // 
            // textBox310
            // 
            this.textBox310.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.textBox310.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.textBox310.Mask = "000000";
            this.textBox310.Name = "textBox310";
            this.textBox310.Size = new System.Drawing.Size(147, 23);
            this.textBox310.Tag = "temp_310";
            this.textBox310.Visible = false;
            // 
            // label311
            // 
            this.label311.AutoSize = true;
            this.label311.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label311.Location = new System.Drawing.Point(4, 5);
            this.label311.Name = "label311";
            this.label311.Size = new System.Drawing.Size(60, 17);
            this.label311.TabIndex = 23;
            this.label311.Text = "AI 311";
            this.label311.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label311.Visible = false;
            // 
            // textBox311
            // 
            this.textBox311.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.textBox311.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.textBox311.Mask = "000000";
            this.textBox311.Name = "textBox311";
            this.textBox311.Size = new System.Drawing.Size(147, 23);
            this.textBox311.Tag = "temp_311";
            this.textBox311.Visible = false;
            // 
            // label330
            // 
            this.label330.AutoSize = true;
            this.label330.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label330.Location = new System.Drawing.Point(4, 5);
            this.label330.Name = "label330";
            this.label330.Size = new System.Drawing.Size(60, 17);
            this.label330.TabIndex = 24;
            this.label330.Text = "AI 330";
            this.label330.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label330.Visible = false;
            // 
            // textBox330
            // 
            this.textBox330.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.textBox330.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.textBox330.Mask = "000000";
            this.textBox330.Name = "textBox330";
            this.textBox330.Size = new System.Drawing.Size(147, 23);
            this.textBox330.Tag = "temp_330";
            this.textBox330.Visible = false;
            // 
            // toolTipOnControl
            // 
            this.toolTipOnControl.AutoPopDelay = 5000;
            this.toolTipOnControl.InitialDelay = 800;
            this.toolTipOnControl.ReshowDelay = 100;
            // 
            // toolTipSide
            // 
            this.toolTipSide.IsBalloon = true;
            this.toolTipSide.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            // 
            // FormLabelPrintPreview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1200, 760);
            this.Controls.Add(this.printPreviewControl);
            this.Controls.Add(this.panelLeft);
            this.KeyPreview = true;
            this.Name = "FormLabelPrintPreview";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Preview";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FormLabelPrintPreview_Load);
            this.Shown += new System.EventHandler(this.FormLabelPrintPreview_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSSCC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxNumberOfSSCC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLabelsPerSSCC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxNIFs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNumberInPackage)).EndInit();
            this.contextMenuStrip.ResumeLayout(false);
            this.panelLeft.ResumeLayout(false);
            this.panelLeft.PerformLayout();
            this.groupBoxAdditional.ResumeLayout(false);
            this.groupBoxAdditional.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
