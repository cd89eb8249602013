/*
 * A form that shows a label preview and gathers the values that change from one print to the next.
 * LoadTemplate loads the configured template, fills in labels for its ad hoc fields, rebuilds the
 * edit panel with ShowEditFields, picks the recipient and keeps its own copy of the product.
 * Whenever the items-in-package count changes, the 310 and 330 weight boxes are recomputed from
 * the product weights, using the decimal digit in each weight code. Print status reported by
 * EtLogPrinter enables or disables the Print button. The weight handlers read Template and
 * Product, so LoadTemplate must have succeeded before they run.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Data.SqlClient;
using System.Windows.Forms;

using SelneVio;
using EtLogModel;
using EtLogLaserPrint;
using TaltaLin;
using EtLogResources.Resources.Localization;

namespace EtLogNETDesktop
{
    /// <summary>
    /// Function: Show the preview of label.
    /// Input: none.
    /// Output: none.
    /// </summary>
    public partial class FormLabelPrintPreview : Form
    {
        /// <summary>
        /// Set by LoadTemplate and null if loading fails; the weight handlers and ShowEditFields
        /// read its AIList, datafields and qrcode.
        /// </summary>
        public LTemplate Template;
        /// <summary>
        /// A fresh Products object whose members are copied one by one from the product FindProduct
        /// returns, so changes made here do not reach that object.
        /// </summary>
        private Products Product;
        private Companies Recipient;
        
        public LabelClass Label;

        /// <summary>
        /// ShowEditFields adds a fixed row for each key it recognises ("15", "17",
        /// "prod_numberinpackage" and the 310x, 311x and 330x codes), and LoadTemplate checks for
        /// any key starting with "com_".
        /// </summary>
        public Dictionary<string, string> AllFields = new Dictionary<string, string>();
        private List<string> RequiredFields = new List<string>();
        private List<string> AdHocFields = new List<string>();

        /// <summary>
        /// Only while this is true does the KeyPress handler filter keys in the items-in-package
        /// box.
        /// </summary>
        private bool InEdit = false;
        bool inStart = true;

        /// <summary>
        /// Holds each ad hoc label under "label_" plus the source and each input control under the
        /// source itself. The entries are kept across rebuilds, so a control that is shown again
        /// keeps what was typed into it.
        /// </summary>
        private Dictionary<string, Control> AdHocControls;

        private System.Windows.Forms.PrintPreviewControl printPreviewControl;
        private System.Windows.Forms.Panel panelLeft;
        private System.Windows.Forms.Label labelNumberOfSSCC;
        private System.Windows.Forms.Label labelCurrenPage;
        private System.Windows.Forms.Label labelTotalSSCC;
        private System.Windows.Forms.ComboBox comboBoxPage;
        private System.Windows.Forms.Label labelLabels;
        private System.Windows.Forms.Button buttonPrint;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button buttonGenerate;
        private System.Windows.Forms.ToolTip toolTipOnControl;
        private System.Windows.Forms.PictureBox pictureBoxNIFs;
        private System.Windows.Forms.PictureBox pictureBoxPage;
        private System.Windows.Forms.PictureBox pictureBoxNumberOfSSCC;
        private System.Windows.Forms.ToolTip toolTipSide;
        private System.Windows.Forms.Label labelLabelsPerSSCC;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemBarcodeSymbols;
        private System.Windows.Forms.ToolStripMenuItem pageSettingsToolStripMenuItem;
        private System.Windows.Forms.Panel groupBoxAdditional;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        public System.Windows.Forms.TextBox textBoxLOT;
        public System.Windows.Forms.MaskedTextBox textBox330;
        private System.Windows.Forms.Label labelDate;
        public System.Windows.Forms.DateTimePicker dateTimePickerDate;
        private System.Windows.Forms.Label labelLOT;
        public System.Windows.Forms.NumericUpDown numericUpDownNumberInPackage;
        private System.Windows.Forms.Label labelDateAI;
        private System.Windows.Forms.Label label330;
        public System.Windows.Forms.DateTimePicker dateTimePickerDateAI;
        private System.Windows.Forms.Label labelNumberOfItems;
        public System.Windows.Forms.NumericUpDown numericUpDownSSCC;
        private System.Windows.Forms.Label labelMix;
        public System.Windows.Forms.ComboBox comboBoxMix;
        public System.Windows.Forms.NumericUpDown numericUpDownLabelsPerSSCC;
        private System.Windows.Forms.Label label311;
        public System.Windows.Forms.MaskedTextBox textBox310;
        private System.Windows.Forms.Label label310;
        public System.Windows.Forms.MaskedTextBox textBox311;
        public System.Windows.Forms.TextBox textBoxText1;
        private System.Windows.Forms.Label labelText1;
        internal System.Windows.Forms.TextBox textBoxText2;
        private System.Windows.Forms.Label labelText2;
        private System.Windows.Forms.Label labelText3;
        public System.Windows.Forms.TextBox textBoxText3;
        private System.Windows.Forms.Label labelSpaceWarnining;
        private System.Windows.Forms.Panel panel1;

        private System.ComponentModel.IContainer components = null;

        #region Constructor and Form Load

        /// <summary>
        /// Builds the designer controls, replaces their captions and tooltips with localized
        /// strings and wires the items-in-package box. A spin, a change of value or an allowed
        /// keystroke all lead to the same weight recalculation.
        /// </summary>
        public FormLabelPrintPreview()
        {
            InitializeComponent();

            AdHocControls = new Dictionary<string, Control>();

            Text = EtLogStrings.FormPreview_Title;
            labelCurrenPage.Text = EtLogStrings.FormPreview_labelCurrenPage;
            labelDate.Text = EtLogStrings.Field_temp_date;
            labelLabels.Text = EtLogStrings.FormPreview_labelLabels;
            labelNumberOfItems.Text = EtLogStrings.FormPreview_labelNumberOfItems;
            labelNumberOfSSCC.Text = EtLogStrings.FormPreview_labelNumberOfSSCC;
            label330.Text = EtLogStrings.Field_330;
            label310.Text = EtLogStrings.Field_310;
            label311.Text = EtLogStrings.Field_311;
            buttonClose.Text = EtLogStrings.General_buttonClose;
            buttonGenerate.Text = EtLogStrings.FormPreview_buttonGenerate;
            buttonPrint.Text = EtLogStrings.General_buttonPrint;

            toolTipSide.SetToolTip(pictureBoxPage, EtLogStrings.FormPreview_tipPictureBoxPage);
            toolTipSide.SetToolTip(pictureBoxNumberOfSSCC, EtLogStrings.FormPreview_tipPictureBoxNumberOfSSCC);
            toolTipSide.SetToolTip(pictureBoxNIFs, EtLogStrings.FormPreview_tipPictureBoxNIFs);

            toolTipOnControl.SetToolTip(buttonGenerate, EtLogStrings.FormPreview_tipButtonGenerate);
            toolTipOnControl.SetToolTip(buttonPrint, EtLogStrings.FormPreview_tipButtonPrint);
            toolTipOnControl.SetToolTip(buttonClose, EtLogStrings.FormPreview_tipButtonClose);

            toolTipSide.ToolTipTitle = EtLogStrings.FormPreview_toolTipSideTitle;

            numericUpDownNumberInPackage.Enter += new EventHandler(control_Enter);
            numericUpDownNumberInPackage.Leave += new EventHandler(control_Leave);
            numericUpDownNumberInPackage.KeyPress += new KeyPressEventHandler(numericUpDownNumberInPackage_KeyPress);
            numericUpDownNumberInPackage.KeyUp += new KeyEventHandler(numericUpDownNumberInPackage_KeyUp);
            numericUpDownNumberInPackage.ValueChanged += new EventHandler(numericUpDownNumberInPackage_ValueChanged);

            // This plain assignment replaces any callback registered earlier, so the print status
            // now reaches only this form.
            EtLogPrinter.PrintFinished = LabelPrinted;
        }

        /// <summary>
        /// This also catches changes that do not come from the keyboard, such as the spinner arrows
        /// or code setting Value. It reuses the KeyUp logic, which never reads its arguments, so
        /// passing null is harmless.
        /// </summary>
        private void numericUpDownNumberInPackage_ValueChanged(object sender, EventArgs e)
        {
            numericUpDownNumberInPackage_KeyUp(null, null);
        }

        /// <summary>
        /// Rewrites the weight boxes for every 310 (net) or 330 (gross) code in the template. The
        /// fourth character of each code is the number of decimals; it sets where the dot goes in
        /// the box mask and the power of ten used to scale the weight into six whole digits.
        /// </summary>
        private void numericUpDownNumberInPackage_KeyUp(object sender, KeyEventArgs e)
        {
            foreach (string fieldname in Template.AIList)
			{
				if (fieldname.StartsWith("310")) // neto kg
				{
                    // The code must be at least four characters long and its fourth character must
                    // be a digit, or Substring or int.Parse throws. For "3102" the position is 2,
                    // so the mask becomes "0000.00".
                    int DecimalPosition = int.Parse(fieldname.Substring(3, 1));
                    if (DecimalPosition > 0)
                        textBox310.Mask = "000000".Insert(6 - DecimalPosition, ".");
                    else textBox310.Mask = "000000";

                    // Example with code 3102: 3 items times a net weight of 1.25 gives 3.75, which
                    // times 100 rounds to 375; the box gets "000375" and shows it as 0003.75 under
                    // the mask.
                    decimal number = (decimal)(numericUpDownNumberInPackage.Value * Product.prod_netweight);
                    decimal value = Math.Round(number * (decimal)Math.Pow(10, DecimalPosition), 0, MidpointRounding.AwayFromZero);
                    // PadLeft only adds zeros on the left, so a value over six digits keeps its
                    // full length, and the Replace turns any comma into a dot.
                    textBox310.Text = value.ToString().PadLeft(6, '0').Replace(',', '.');
                } else if (fieldname.StartsWith("330")) // var kg
                {
                    int DecimalPosition = int.Parse(fieldname.Substring(3, 1));
                    if (DecimalPosition > 0)
                        textBox330.Mask = "000000".Insert(6 - DecimalPosition, ".");
                    else textBox330.Mask = "000000";

                    // The tare weight is added only when it is positive. Example with code 3301: 2
                    // items of 1.5 plus a tare of 0.2 gives 3.2, which scales to 32 and becomes
                    // "000032", shown as 00003.2.
                    decimal number = (decimal)(numericUpDownNumberInPackage.Value * Product.prod_weight + (Product.prod_tareweight > 0 ? Product.prod_tareweight : 0));
                    decimal value = Math.Round(number * (decimal)Math.Pow(10, DecimalPosition), 0, MidpointRounding.AwayFromZero);
                    textBox330.Text = value.ToString().PadLeft(6, '0').Replace(',', '.');
                }
            }
        }

        /// <summary>
        /// Suppressing a key here keeps the character out of the box. Any allowed key recomputes
        /// the weights straight away, and KeyUp recomputes them again after the key has been
        /// applied.
        /// </summary>
        private void numericUpDownNumberInPackage_KeyPress(object sender, KeyPressEventArgs e)
        {
            // If we are editing currently the value of the numericUpDown control,
            // the following statements are executed.
            if (InEdit)
            {
                // The following statements allow only keypress which are
                // digits and control characters.
                if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
                {
                    // The key pressed will not be show to the control.
                    e.Handled = true;
                    // Returning here skips the recalculation, because nothing in the text has
                    // changed.
                    return;
                }
                else numericUpDownNumberInPackage_KeyUp(null, null);
            }
        }

        /// <summary>
        /// Called by EtLogPrinter with the print status. START and PRINTING keep the Print button
        /// disabled so the same job cannot be sent twice; any other status enables it again.
        /// </summary>
        public void LabelPrinted(PrintStatus Status)
        {
            // Pending window messages are handled before the button state changes, so the form
            // repaints while the print runs.
            Application.DoEvents();
            switch (Status)
            {
                case PrintStatus.START:
                    buttonPrint.Enabled = false;
                    break;
                case PrintStatus.PRINTING:
                    buttonPrint.Enabled = false;
                    break;
                default:
                    buttonPrint.Enabled = true;
                    break;
            }
        }

        /// <summary>
        /// Find template by openning it and store in Template variable.
        /// Input: none.
        /// Output: return true if template is found otherwise return false.
        /// </summary>
        /// <returns></returns>
        private bool LoadTemplate()
        {
            // The template path comes from the "SelectedLabelTemplate" setting, and a null result
            // ends loading before any field or product work is done.
            Template = new LTemplate().Load(Config.Get("SelectedLabelTemplate"));
            if (Template == null)
                return false;

            // This runs before ShowEditFields and the recipient choice below, both of which read
            // AllFields.
            FindRequiredFields();

            // Gives each ad hoc field the caption used later by CreateAdHocControl. "temp_lot"
            // gets the localized lot caption whatever its letter case; for other fields an empty
            // label is taken from the page setup.
            foreach (LAdHoc adhoc in Template.datafields.OfType<LAdHoc>())
            {
                if (adhoc.source.ToLower() == "temp_lot")
                {
                    adhoc.label = EtLogStrings.Field_temp_lot;
                    continue;
                }
                if (string.IsNullOrEmpty(adhoc.label))
                {
                    // The names must match exactly, with letter case. Because the loop does not
                    // stop at the first match, the last matching entry wins when there are
                    // several.
                    foreach (LAdHocLabel adhocLabel in Template.pagesetup.adhoclabels)
                    {
                        if (adhocLabel.adhocname == adhoc.source)
                        {
                            adhoc.label = adhocLabel.label;
                        }
                    }
                }
            }

            ShowEditFields();

            // A recipient lookup in the first mode is chosen only when some template field is a
            // company ("com_") field.
            if (AllFields.Any(o => o.Key.StartsWith("com_")))
            {
                Recipient = FindRecipient(true);
            }
            else Recipient = FindRecipient(false);

            // If no product is found the method returns false, but Template is already set and the
            // edit panel has already been rebuilt.
            Products p = FindProduct();
            if (p == null)
            {
                MessageBox.Show(EtLogStrings.FormPreview_NoProductFound);
                return false;
            }
            Product = new Products
            {
                prod_basegtin = p.prod_basegtin,
                prod_description = p.prod_description,
                prod_gtin = p.prod_gtin,
                prod_id = p.prod_id,
                prod_jim = p.prod_jim,
                prod_name = p.prod_name,
                prod_netweight = p.prod_netweight,
                prod_nsn = p.prod_nsn,
                prod_numberinpackage = p.prod_numberinpackage,
                prod_numberofitems = p.prod_numberofitems,
                prod_shelflife = p.prod_shelflife,
                prod_shelflifeunit = p.prod_shelflifeunit,
                prod_sscc = p.prod_sscc,
                prod_symbol = p.prod_symbol,
                prod_tareweight = p.prod_tareweight,
                prod_weight = p.prod_weight,
                prod_numberinset = p.prod_numberinset,
                prod_length = p.prod_length,
                Countries = p.Countries,
            };

            return true;
        }

        private void FormLabelPrintPreview_Load(object sender, EventArgs e)
        {
            // The mixed pallets, shown by their SSCC, from which a QR template takes its products.
            comboBoxMix.DisplayMember = "mix_sscc";
            // Include eager-loads each mix's GTINs and their AIs, and ToArray runs the query once,
            // when the form loads.
            comboBoxMix.Items.AddRange(DataObjects.DbContext.Mix.Include("GTINs.AIs").ToArray());
        }

        /// <summary>
        /// Adds one row to the panel for an ad hoc field. On the first call for a given source it
        /// creates and stores a caption label and an input control; on later calls it re-adds the
        /// stored pair, which keeps any value already entered.
        /// </summary>
        private void CreateAdHocControl(LAdHoc adhoc)
        {
            // The check uses the input control's key, and the matching label is looked up under
            // "label_" plus the source.
            if (AdHocControls.ContainsKey(adhoc.source))
            {
                tableLayoutPanel.RowCount++;
                tableLayoutPanel.Controls.Add(AdHocControls["label_" + adhoc.source], 0, tableLayoutPanel.RowCount - 1);
                tableLayoutPanel.Controls.Add(AdHocControls[adhoc.source], 1, tableLayoutPanel.RowCount - 1);
                tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 27));
            }
            else
            {
                Label l = new Label();
                l.Anchor = AnchorStyles.Left;
                l.AutoSize = true;
                l.Enabled = true;
                l.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
                l.Location = new Point(4, 294);
                l.Margin = new Padding(4, 0, 4, 0);
                l.Name = "label_" + adhoc.source;
                l.Size = new System.Drawing.Size(64, 20);
                l.Tag = "label_" + adhoc.source;
                l.Text = adhoc.label;
                l.Visible = true;

                AdHocControls.Add(l.Name, l);

                Control cadhoc = null;
                // The type must match exactly, because GetType is compared rather than using a
                // type test: a text field gets a TextBox and a date field gets a DateTimePicker in
                // short date format.
                if (adhoc.GetType() == typeof(LAdHocText))
                {
                    cadhoc = new TextBox();
                }
                else if (adhoc.GetType() == typeof(LAdHocDate))
                {
                    cadhoc = new DateTimePicker();
                    ((DateTimePicker)cadhoc).Format = DateTimePickerFormat.Short;
                }

                cadhoc.Anchor = AnchorStyles.Right;
                cadhoc.Enabled = true;
                cadhoc.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
                cadhoc.Margin = new Padding(4);
                cadhoc.Name = adhoc.source;
                cadhoc.Size = new System.Drawing.Size(147, 26);
                cadhoc.Tag = adhoc.source;
                cadhoc.Visible = true;
                cadhoc.Cursor = Cursors.IBeam;
                // RowCount has not been increased yet here, so this TabIndex matches the values
                // used for the fixed rows, which are set after their increase.
                cadhoc.TabIndex = tableLayoutPanel.RowCount + 1;
                cadhoc.TabStop = true;
                AdHocControls.Add(cadhoc.Name, cadhoc);

                tableLayoutPanel.RowCount++;

                tableLayoutPanel.Controls.Add(l, 0, tableLayoutPanel.RowCount - 1);
                tableLayoutPanel.Controls.Add(cadhoc, 1, tableLayoutPanel.RowCount - 1);

                tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 27));
            }
        }

        /// <summary>
        /// Rebuilds the edit panel from scratch. Ad hoc rows come first, in the order of the
        /// template's datafields, followed by a fixed-layout row for each recognised key in
        /// AllFields, in the order the dictionary is enumerated. Every row is 27 pixels high.
        /// </summary>
        private void ShowEditFields()
        {
            // Controls.Clear only takes the controls out of the panel without disposing them, so
            // both the designer controls and the stored ad hoc controls can be added again.
            tableLayoutPanel.Controls.Clear();
            tableLayoutPanel.RowStyles.Clear();
            tableLayoutPanel.RowCount = 0;

            foreach (LAdHoc adhoc in Template.datafields.OfType<LAdHoc>())
            {
                CreateAdHocControl(adhoc);
            }
            Invalidate();

            foreach (KeyValuePair<string, string> item in AllFields)
            {
                switch (item.Key)
                {
                    // Codes 15 and 17 use the same date label and picker, so each of these keys
                    // places that one pair in a new row.
                    case "15":
                        tableLayoutPanel.RowCount++;

                        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 27));
                        tableLayoutPanel.Controls.Add(labelDateAI, 0, tableLayoutPanel.RowCount - 1);
                        tableLayoutPanel.Controls.Add(dateTimePickerDateAI, 1, tableLayoutPanel.RowCount - 1);
                        dateTimePickerDateAI.TabIndex = tableLayoutPanel.RowCount + 1;
                        labelDateAI.Visible = true;
                        dateTimePickerDateAI.Visible = true;
                        break;

                    case "17":
                        tableLayoutPanel.RowCount++;

                        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 27));
                        tableLayoutPanel.Controls.Add(labelDateAI, 0, tableLayoutPanel.RowCount - 1);
                        tableLayoutPanel.Controls.Add(dateTimePickerDateAI, 1, tableLayoutPanel.RowCount - 1);
                        dateTimePickerDateAI.TabIndex = tableLayoutPanel.RowCount + 1;
                        labelDateAI.Visible = true;
                        dateTimePickerDateAI.Visible = true;
                        break;

                    case "prod_numberinpackage":
                        tableLayoutPanel.RowCount++;

                        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 27));
                        tableLayoutPanel.Controls.Add(numericUpDownNumberInPackage, 1, tableLayoutPanel.RowCount - 1);
                        tableLayoutPanel.Controls.Add(labelNumberOfItems, 0, tableLayoutPanel.RowCount - 1);
                        numericUpDownNumberInPackage.TabIndex = tableLayoutPanel.RowCount + 1;

                        labelNumberOfItems.Visible = true;
                        numericUpDownNumberInPackage.Visible = true;
                        break;

                    // All four decimal variants of a code share one box; KeyUp later sets that
                    // box's mask from whichever code is in the template.
                    case "3100":
                    case "3101":
                    case "3102":
                    case "3103":
                        tableLayoutPanel.RowCount++;

                        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 27));
                        tableLayoutPanel.Controls.Add(textBox310, 1, tableLayoutPanel.RowCount - 1);
                        tableLayoutPanel.Controls.Add(label310, 0, tableLayoutPanel.RowCount - 1);
                        textBox310.TabIndex = tableLayoutPanel.RowCount + 1;

                        label310.Visible = true;
                        textBox310.Visible = true;
                        break;

                    case "3110":
                    case "3111":
                    case "3112":
                    case "3113":
                        tableLayoutPanel.RowCount++;

                        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 27));
                        tableLayoutPanel.Controls.Add(textBox311, 1, tableLayoutPanel.RowCount - 1);
                        tableLayoutPanel.Controls.Add(label311, 0, tableLayoutPanel.RowCount - 1);
                        textBox311.TabIndex = tableLayoutPanel.RowCount + 1;

                        label311.Visible = true;
                        textBox311.Visible = true;
                        break;

                    case "3300":
                    case "3301":
                    case "3302":
                    case "3303":

                        tableLayoutPanel.RowCount++;

                        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 27));
                        tableLayoutPanel.Controls.Add(textBox330, 1, tableLayoutPanel.RowCount - 1);
                        tableLayoutPanel.Controls.Add(label330, 0, tableLayoutPanel.RowCount - 1);
                        textBox330.TabIndex = tableLayoutPanel.RowCount + 1;

                        label330.Visible = true;
                        textBox330.Visible = true;
                        break;

                    default:
                        break;
                }
            }

            // Every control in the panel is reset to the default text color, both reused and new
            // ones.
            foreach (Control c in tableLayoutPanel.Controls)
                c.ForeColor = Control.DefaultForeColor;

            // When the template has a QR code, the mix caption is shown in red.
            if (Template.qrcode != null)
                labelMix.ForeColor = Color.Red;
        }

        #endregion
    }

    /// <summary>
    /// The "Items in package", "Number of SSCC" and "Labels per SSCC" boxes. Under Mono, NumericUpDown
    /// leaves ChangingText set when the text that it writes back after reading a typed value (Value,
    /// which the handlers above read while a key is typed or on Generate) equals the text there,
    /// so the next typed digit is not taken as an edit and Value keeps the old count. .NET clears it
    /// there, as this does.
    /// </summary>
    public class TypedNumericUpDown : NumericUpDown
    {
        /// <summary>
        /// The base call writes the current Value back as text. Clearing the flag afterwards undoes
        /// what that write leaves set, so the next typed digit counts as an edit.
        /// </summary>
        protected override void UpdateEditText()
        {
            base.UpdateEditText();
            ChangingText = false;
        }
    }
}
