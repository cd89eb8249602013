/*
 * Builds and validates the label print preview for the selected template, product and recipient.
 * Generate clears the field collections and loads the template. It then either keeps the values
 * already typed into the inputs or fills them from the product's data, and hands the template,
 * product and recipient to EtLogPrinter to build the document. From the label counts and the page
 * grid it works out the number of pages. It then runs ObligatoryDataMissing and, if nothing is
 * missing, shows the preview with a page selector. The form shares state with EtLogPrinter through
 * its static members (Label, NumberOfSSCC, Pages, the 8006 counters), so those must be set before
 * the preview is drawn. The Shown handler runs the first generation while inStart is still set,
 * which keeps the validation prompts silent, and only then clears the flag.
 */
using EtLogLaserPrint;
using EtLogModel;
using EtLogResources.Resources.Localization;
using TaltaLin;
using SelneVio;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;

namespace EtLogNETDesktop
{
    public partial class FormLabelPrintPreview : Form
    {
        private void buttonPrint_Click(object sender, EventArgs e)
        {
            // Printing goes through EtLogPrinter's own document, not through the preview control.
            EtLogLaserPrint.EtLogPrinter.Print();

            // In demo mode the SSCC spinner's maximum is reset to DemoSSCCCounter after each
            // print, so the cap follows whatever value the counter holds once printing is done.
            if (UserInfo.lic_is_demo)
            {
                numericUpDownSSCC.Maximum = UserInfo.DemoSSCCCounter;
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void comboBoxPage_TextChanged(object sender, EventArgs e)
        {
            // Both the combo index and StartPage are zero-based, so the entry "1" (index 0) shows
            // the first page.
            printPreviewControl.StartPage = comboBoxPage.SelectedIndex;
        }

        Products FindProduct()
        {
            // Returns null when no products form with a selected row is open. Otherwise it takes
            // the first selected row of the first one found.
            Products product = null;
            foreach (Form form in Application.OpenForms)
            {
                // The exact type is compared, so a form derived from FormProducts would not match;
                // a products form with no selected row is skipped.
                if (form.GetType() == typeof(FormProducts) && (form as FormProducts).dataGridViewProducts.SelectedRows.Count > 0)
                {
                    // The id is read as text from the "prod_id" cell and parsed; the query eagerly
                    // loads the product's related Countries.
                    int prod_id = Int32.Parse((form as FormProducts).dataGridViewProducts.SelectedRows[0].Cells["prod_id"].Value.ToString());
                    product = DataObjects.DbContext.Products.Include("Countries").Where(p => p.prod_id == prod_id).FirstOrDefault();
                    // Only the first matching form is used.
                    break;
                }
            }

            return product;
        }

        Companies FindRecipient(bool force)
        {
            Companies recipient = null;

            foreach (Form form in Application.OpenForms)
            {
                // The first pass works like FindProduct: the first open recipients form with a
                // selected row decides, and its company is returned at once.
                if (form.GetType() == typeof(FormRecipients) && (form as FormRecipients).dataGridViewCompanies.SelectedRows.Count > 0)
                {
                    int com_id = Int32.Parse((form as FormRecipients).dataGridViewCompanies.SelectedRows[0].Cells["com_id"].Value.ToString());
                    recipient = DataObjects.DbContext.Companies.Where(c => c.com_id == com_id).FirstOrDefault();
                    return recipient;
                }
            }

            // With force set, the recipients form is opened or activated through the main form and
            // its first selected row, if any, is read.
            if (force)
            {
                (Application.OpenForms["FormMain"] as FormMain).formRecipients = (Application.OpenForms["FormMain"] as FormMain).ShowOrActivateForm((Application.OpenForms["FormMain"] as FormMain).formRecipients);
                // The recipients form has just been shown or activated; if it has no selected row,
                // there is no recipient to read.
                if ((Application.OpenForms["FormMain"] as FormMain).formRecipients.dataGridViewCompanies.SelectedRows.Count == 0)
                    return null;
                int com_id = Int32.Parse((Application.OpenForms["FormMain"] as FormMain).formRecipients.dataGridViewCompanies.SelectedRows[0].Cells["com_id"].Value.ToString());
                recipient = DataObjects.DbContext.Companies.Where(c => c.com_id == com_id).FirstOrDefault();
            }
            // Without force, and with no recipients form holding a selection, this is still null.
            return recipient;
        }

        /// <summary>
        /// Turns product measures into the six-digit value of a measure AI. The fourth digit of the
        /// AI gives the number of decimal places, and the value is scaled by 10 to that power and
        /// rounded half away from zero. Only the 310, 311 and 330 prefixes are handled; any other
        /// AI gives an empty string.
        /// </summary>
        private string GetAIValue(string AI)
        {
            if (AI.StartsWith("310"))
            {
                // The template field is only needed for the fallback branch, which formats zero
                // with the field's format string.
                LDataFieldBase field = Template.FindByAI(AI);

                if (Product.prod_numberinpackage > 0 && Product.prod_netweight > 0)
                {
                    int places = Int32.Parse(AI.Substring(3, 1));

                    // The net weight is the count multiplied by the unit net weight. Example: AI
                    // 3102, 4 units of 1.25 give 5.00 × 100 = 500, which is returned as "000500".
                    // PadLeft only pads, so a value with more than six digits keeps all its
                    // digits.
                    decimal number = Math.Round((decimal)(Product.prod_numberinpackage * Product.prod_netweight) * (decimal)Math.Pow(10, places), 0, MidpointRounding.AwayFromZero);

                    return number.ToString().PadLeft(6, '0');
                }
                else
                {
                    return string.Format(field.format, 0);
                }
            }

            else if (AI.StartsWith("311"))
            {
                LDataFieldBase field = Template.FindByAI(AI);
                if (Product.prod_length > 0)
                {
                    int places = Int32.Parse(AI.Substring(3, 1));

                    // Length uses the product length alone. Example: AI 3101 with length 2.5 gives
                    // 25, returned as "000025".
                    return Math.Round(
                        (decimal)Product.prod_length * (decimal)Math.Pow(10, places), 0, MidpointRounding.AwayFromZero).ToString().PadLeft(6, '0');
                }
                else
                {
                    return string.Format(field.format, 0);
                }
            }

            else if (AI.StartsWith("330"))
            {
                LDataFieldBase field = Template.FindByAI(AI);
                if (Product.prod_numberinpackage > 0 && Product.prod_weight > 0)
                {
                    int places = Int32.Parse(AI.Substring(3, 1));

                    // The gross weight is the count times the unit weight, plus the tare only when
                    // the tare is above zero. Example: AI 3301, 2 × 1.5 + 0.4 = 3.4, scaled by 10
                    // to 34, returned as "000034".
                    decimal number = Math.Round(
                        (decimal)(Product.prod_numberinpackage * Product.prod_weight + ((Product.prod_tareweight > 0) ? (decimal)Product.prod_tareweight : 0)) * (decimal)Math.Pow(10, places), 0, MidpointRounding.AwayFromZero);
                    return number.ToString().PadLeft(6, '0');
                }
                else
                {
                    return string.Format(field.format, 0);
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// templateChange only decides whether the SSCC or label count is reset to its default.
        /// Without it, a run that starts with a product keeps the count the user entered.
        /// </summary>
        public void Generate(bool templateChange)
        {
            // The number in package and the date are captured before LoadTemplate runs, so they
            // can be put back after the template is reloaded.
            bool productProvided = Product != null;
            decimal currentNumberInPackage = numericUpDownNumberInPackage.Value;
            DateTime prod_date = dateTimePickerDateAI.Value;

            // Both collections are emptied on every run. Later steps test AllFields for "00" and
            // "8006" and walk RequiredFields, so entries from an earlier template must not linger.
            AllFields.Clear();
            RequiredFields.Clear();

            if (!productProvided)
            {
                // The ad hoc fields and their controls are only discarded when there was no
                // product at entry; otherwise they survive the reload.
                AdHocFields.Clear();
                AdHocControls.Clear();
            }

            // If the template fails to load, printing is disabled and the preview is emptied,
            // leaving nothing stale on screen.
            if(!LoadTemplate())
            {
                buttonPrint.Enabled = false;
                printPreviewControl.Document = null;
                printPreviewControl.Invalidate();
                return;
            }



            // The label shows the template's own labels-per-SSCC value before the product branch
            // overwrites Template.LabelsPerSSCC with the spinner value.
            labelLabelsPerSSCC.Text = Template.LabelsPerSSCC.ToString();

            if (productProvided)
            {
                numericUpDownNumberInPackage.Value = currentNumberInPackage; //to persist managually entered values after template change 
                // Kept in step with the spinner here and in control_Leave, so the product carries
                // the value shown on screen.
                Product.prod_numberinpackage = (int)numericUpDownNumberInPackage.Value; //overwrite prod_numberinpackage if manually entered (important for date codes)
                dateTimePickerDateAI.Value = prod_date;
                Template.LabelsPerSSCC = (int)numericUpDownLabelsPerSSCC.Value;
            }
            else
            {
                // With no product at entry, the inputs are filled from the template and the
                // product's data. A null number in package becomes 1, and a null length becomes
                // "000000".
                numericUpDownLabelsPerSSCC.Value = Template.LabelsPerSSCC;
                numericUpDownNumberInPackage.Value = Product.prod_numberinpackage == null ? 1 : (decimal)Product.prod_numberinpackage;

                textBox311.Text = Product.prod_length == null ? "000000" : Product.prod_length.ToString();

                

                // For each measure AI in the template, the mask gets a decimal point before the
                // last N digits. Example: AI 3102 gives a mask of "0000.00", and AI 3100 gives a
                // plain "000000".
                foreach (string ai in Template.AIList)
                {
                    if (ai.StartsWith("310"))
                    {
                        int DecimalCount = int.Parse(ai.Substring(3, 1));

                        if (DecimalCount > 0)
                        {
                            textBox310.Mask = "000000".Insert(6 - DecimalCount, ".");
                        }
                        else
                        {
                            textBox310.Mask = "000000";
                        }

                        // Commas in the formatted value are turned into dots to match the dot in
                        // the mask.
                        textBox310.Text = GetAIValue(ai).Replace(',', '.');
                    }

                    if (ai.StartsWith("311"))
                    {
                        int DecimalCount = int.Parse(ai.Substring(3, 1));

                        if (DecimalCount > 0)
                        {
                            textBox311.Mask = "000000".Insert(6 - DecimalCount, ".");
                        }
                        else
                        {
                            textBox311.Mask = "000000";
                        }

                        textBox311.Text = GetAIValue(ai).Replace(',', '.');
                    }

                    if (ai.StartsWith("330"))
                    {
                        int DecimalCount = int.Parse(ai.Substring(3, 1));

                        if (DecimalCount > 0)
                        {
                            textBox330.Mask = "000000".Insert(6 - DecimalCount, ".");
                        }
                        else
                        {
                            textBox330.Mask = "000000";
                        }

                        textBox330.Text = GetAIValue(ai).Replace(',', '.');
                    }

                }

                if (Product.prod_shelflife != null && Product.prod_shelflife > 0)
                {
                    // The shelf life unit picks days (0), weeks (1) or months (2). Example: shelf
                    // life 3 with unit 1 puts the date 21 days from now. Any other unit leaves the
                    // picker unchanged, while a missing or zero shelf life sets today.
                    switch (Product.prod_shelflifeunit)
                    {
                        case 0:
                            dateTimePickerDateAI.Value = DateTime.Now.AddDays((double)Product.prod_shelflife);
                            break;
                        case 1:
                            dateTimePickerDateAI.Value = DateTime.Now.AddDays((double)Product.prod_shelflife * 7);
                            break;
                        case 2:
                            dateTimePickerDateAI.Value = DateTime.Now.AddMonths((int)Product.prod_shelflife);
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    dateTimePickerDateAI.Value = DateTime.Now;
                }
            }
            // A null template shows a message and closes the form without building anything.
            if (Template == null)
            {
                MessageBox.Show(EtLogStrings.General_MessageNoTemplateSelected);
                Close();
                return;
            }

            //print document

            string selectedPrinterName = Config.Get("SelectedPrinter");
            // The printer name comes from the configuration and is shown in the title. Without a
            // printer the method stops before the counts and preview are updated.
            if (!String.IsNullOrEmpty(selectedPrinterName))
            {
                Text = EtLogStrings.FormPreview_Title + " [" + selectedPrinterName + "]";
                EtLogPrinter.BuildDocument(Template, Product, Recipient, selectedPrinterName);
            }
            else
            {
                MessageBox.Show(EtLogStrings.General_MessageNoPrinterSelected);
                return;
            }

            // When the template uses AI 8006 and the product has a set size, the printer's set
            // counter is given its maximum and restarted at zero.
            if (AllFields.ContainsKey("8006") && Product.prod_numberinset != null)
            {
                EtLogLaserPrint.EtLogPrinter.Max8006 = (int)Product.prod_numberinset;
                EtLogLaserPrint.EtLogPrinter.Current8006 = 0;
            }

            // A template with a QR code gets a Label; each GTIN of the chosen mix, with its AIs,
            // becomes one of its products, and EtLogPrinter adds the SSCC.
            Label = null;
            if (Template.qrcode != null)
            {
                // The Label is built from the configured label template name and the selected
                // printer. Without a selected mix it holds no products.
                Label = new LabelClass(Config.Get("SelectedLabelTemplate"), selectedPrinterName);
                Mix mix = comboBoxMix.SelectedItem as Mix;
                if (mix != null)
                    foreach (GTINs gtin in mix.GTINs)
                    {
                        ProductClass product = new ProductClass();
                        // "01" is added first, then each AI stored for that GTIN, so every product
                        // entry starts with its GTIN.
                        product.AIs.Add("01", gtin.gts_gtin);
                        foreach (AIs ai in gtin.AIs)
                            product.AIs.Add(ai.ais_ai, ai.ais_value);
                        Label.Products.Add(product);
                    }
            }

            EtLogPrinter.Label = Label; //required for $ spec replacement

            // AI "00" switches to the pallet layout, where each SSCC has several labels. Pages =
            // ceiling(SSCC count × labels per SSCC / (columns × rows)). Example: 3 SSCCs × 4
            // labels on a 2 × 5 grid give 12 / 10, rounded up to 2 pages.
            if (AllFields.ContainsKey("00")) //if ai provided, use pallets layout
            {
                labelLabels.Enabled = true;
                labelLabelsPerSSCC.Enabled = true;
                numericUpDownLabelsPerSSCC.Enabled = true;
                pictureBoxNIFs.Enabled = true;
                labelNumberOfSSCC.Text = EtLogStrings.FormPreview_labelNumberOfSSCC;

                // A fresh run, or a template change, resets the count to one SSCC; otherwise the
                // count the user entered stays.
                if (!productProvided || templateChange)
                {
                    numericUpDownSSCC.Value = 1;
                }

                EtLogPrinter.NumberOfLabelsPerSSCC = (int)numericUpDownLabelsPerSSCC.Value;
                EtLogPrinter.NumberOfSSCC = (int)numericUpDownSSCC.Value;
                EtLogPrinter.Pages = (int)Math.Ceiling((float)numericUpDownSSCC.Value * (float)numericUpDownLabelsPerSSCC.Value / (Template.pagesetup.columns * Template.pagesetup.rows));
            }

            else
            {
                // Without AI "00" each label stands alone, so the labels-per-SSCC inputs are
                // disabled and the count means labels.
                labelLabels.Enabled = false;
                labelLabelsPerSSCC.Enabled = false;
                numericUpDownLabelsPerSSCC.Enabled = false;
                pictureBoxNIFs.Enabled = false;
                labelNumberOfSSCC.Text = EtLogStrings.FormPreview_labelNumberOfSSCClabels;

                if (!productProvided || templateChange)
                {
                    // The default count fills exactly one page. Example: a 3 × 4 grid gives 12
                    // labels; 13 labels would give ceiling(13 / 12) = 2 pages.
                    numericUpDownSSCC.Value = (Template.pagesetup.rows * Template.pagesetup.columns);
                }

                EtLogPrinter.NumberOfLabelsPerSSCC = 1;
                EtLogPrinter.NumberOfSSCC = (int)numericUpDownSSCC.Value;
                EtLogPrinter.Pages = (int)Math.Ceiling((float)numericUpDownSSCC.Value / (Template.pagesetup.columns * Template.pagesetup.rows));
            }

            // Pending window messages are processed before the validation, which may open message
            // boxes.
            Application.DoEvents();

            // Missing data disables printing and empties the preview, so an incomplete label is
            // never shown.
            if (ObligatoryDataMissing())
            {
                buttonPrint.Enabled = false;
                printPreviewControl.Document = null;
                printPreviewControl.Invalidate();
                return;
            }

            // The demo cap is applied after the count has been reset above, so the maximum is set
            // last.
            if (UserInfo.lic_is_demo)
            {
                numericUpDownSSCC.Maximum = UserInfo.DemoSSCCCounter;
            }

            //preview

            printPreviewControl.Document = EtLogPrinter.CurrentDocument;
            int pgold = comboBoxPage.Items.Count == 0 ? 0 : comboBoxPage.SelectedIndex;
            int pg = 1;
            comboBoxPage.Items.Clear();
            for (int p = 0; p < EtLogPrinter.Pages; p++)
            {
                comboBoxPage.Items.Add(p + 1);
                if (p == pgold)
                {
                    pg = p;
                }
            }
            // The handler is detached so that setting the index does not move the preview;
            // StartPage is set explicitly below.
            comboBoxPage.TextChanged -= comboBoxPage_TextChanged;
            comboBoxPage.SelectedIndex = pg >= comboBoxPage.Items.Count ? comboBoxPage.Items.Count - 1 : pg;
            comboBoxPage.TextChanged += comboBoxPage_TextChanged;
            // The page count, not the SSCC count, is what is displayed.
            labelTotalSSCC.Text = string.Format("{0}", EtLogPrinter.Pages);

            toolStripMenuItemBarcodeSymbols.Visible = true;

            printPreviewControl.StartPage = pg;
            printPreviewControl.InvalidatePreview();
        }

        private void buttonGenerate_Click(object sender, EventArgs e)
        {
            // Printing is disabled before regeneration; Generate(false) keeps the counts already
            // entered.
            buttonPrint.Enabled = false;
            Generate(false);
        }

        /// <summary>
        /// Resets the label colours, marks each missing value in red and collects its display name.
        /// It shows one summary message unless the form is still starting, and it returns true when
        /// anything is missing.
        /// </summary>
        bool ObligatoryDataMissing()
        {
            List<string> missingFields = new List<string>();

            bool missingRecipient = false;

            foreach (Control control in tableLayoutPanel.Controls)
            {
                // All labels in the table go back to the default colour first, so marks left by an
                // earlier check do not stay.
                control.ForeColor = Form.DefaultForeColor;
            }

            labelMix.ForeColor = Form.DefaultForeColor;
            // The mix label is marked red whenever the template has a QR code, whatever mix is
            // selected.
            if (Template.qrcode != null)
                labelMix.ForeColor = Color.Red;

            foreach (LAdHoc field in Template.datafields.OfType<LAdHoc>())
            {
                // A required ad hoc field counts as missing only when its control, found by its
                // source name, exists and has empty text. Its label is the control named "label_"
                // plus that source.
                if (field.required && tableLayoutPanel.Controls[field.source] != null && string.IsNullOrEmpty(tableLayoutPanel.Controls[field.source].Text))
                {
                    tableLayoutPanel.Controls["label_" + field.source].ForeColor = Color.Red;
                    missingFields.Add(field.label);
                }
            }
            // Each recipient field counts as missing when there is no recipient or the field is
            // empty (or, for com_image, null). Every such case also sets missingRecipient, which
            // adds a hint to the message.
            foreach (string requiredfield in RequiredFields)
            {
                switch (requiredfield)
                {
                    case "com_symbol":
                        if (Recipient == null || string.IsNullOrEmpty(Recipient.com_symbol))
                        {
                            missingFields.Add(EtLogStrings.Field_com_symbol + " (" + EtLogStrings.General_RecipientLabel + ")");
                            missingRecipient = true;
                        }
                        break;
                    case "com_short_name":
                        if (Recipient == null || string.IsNullOrEmpty(Recipient.com_short_name))
                        {
                            missingFields.Add(EtLogStrings.Field_com_short_name + " (" + EtLogStrings.General_RecipientLabel + ")");
                            missingRecipient = true;
                        }
                        break;
                    case "com_long_name":
                        if (Recipient == null || string.IsNullOrEmpty(Recipient.com_long_name))
                        {
                            missingFields.Add(EtLogStrings.Field_com_long_name + " (" + EtLogStrings.General_RecipientLabel + ")");
                            missingRecipient = true;
                        }
                        break;
                    case "com_addr_street":
                        if (Recipient == null || string.IsNullOrEmpty(Recipient.com_addr_street))
                        {
                            missingFields.Add(EtLogStrings.Field_com_addr_street + " (" + EtLogStrings.General_RecipientLabel + ")");
                            missingRecipient = true;
                        }
                        break;
                    case "com_addr_city":
                        if (Recipient == null || string.IsNullOrEmpty(Recipient.com_addr_city))
                        {
                            missingFields.Add(EtLogStrings.Field_com_addr_city + " (" + EtLogStrings.General_RecipientLabel + ")");
                            missingRecipient = true;
                        }
                        break;
                    case "com_addr_zip":
                        if (Recipient == null || string.IsNullOrEmpty(Recipient.com_addr_zip))
                        {
                            missingFields.Add(EtLogStrings.Field_com_addr_zip + " (" + EtLogStrings.General_RecipientLabel + ")");
                            missingRecipient = true;
                        }
                        break;
                    case "com_gln":
                        if (Recipient == null || string.IsNullOrEmpty(Recipient.com_gln))
                        {
                            missingFields.Add(EtLogStrings.Field_com_gln + " (" + EtLogStrings.General_RecipientLabel + ")");
                            missingRecipient = true;
                        }
                        break;
                    case "com_email":
                        if (Recipient == null || string.IsNullOrEmpty(Recipient.com_email))
                        {
                            missingFields.Add(EtLogStrings.Field_com_email + " (" + EtLogStrings.General_RecipientLabel + ")");
                            missingRecipient = true;
                        }
                        break;
                    case "com_tel":
                        if (Recipient == null || string.IsNullOrEmpty(Recipient.com_tel))
                        {
                            missingFields.Add(EtLogStrings.Field_com_tel + " (" + EtLogStrings.General_RecipientLabel + ")");
                            missingRecipient = true;
                        }
                        break;
                    case "com_fax":
                        if (Recipient == null || string.IsNullOrEmpty(Recipient.com_fax))
                        {
                            missingFields.Add(EtLogStrings.Field_com_fax + " (" + EtLogStrings.General_RecipientLabel + ")");
                            missingRecipient = true;
                        }
                        break;
                    case "com_location":
                        if (Recipient == null || string.IsNullOrEmpty(Recipient.com_location))
                        {
                            missingFields.Add(EtLogStrings.Field_com_location + " (" + EtLogStrings.General_RecipientLabel + ")");
                            missingRecipient = true;
                        }
                        break;
                    case "com_www":
                        if (Recipient == null || string.IsNullOrEmpty(Recipient.com_www))
                        {
                            missingFields.Add(EtLogStrings.Field_com_www + " (" + EtLogStrings.General_RecipientLabel + ")");
                            missingRecipient = true;
                        }
                        break;
                    case "com_nip":
                        if (Recipient == null || string.IsNullOrEmpty(Recipient.com_nip))
                        {
                            missingFields.Add(EtLogStrings.Field_com_nip + " (" + EtLogStrings.General_RecipientLabel + ")");
                            missingRecipient = true;
                        }
                        break;
                    case "com_image":
                        if (Recipient == null || Recipient.com_image == null)
                        {
                            missingFields.Add(EtLogStrings.Field_com_image + " (" + EtLogStrings.General_RecipientLabel + ")");
                            missingRecipient = true;
                        }
                        break;
                    case "com_country":
                        if (Recipient == null || string.IsNullOrEmpty(Recipient.com_country))
                        {
                            missingFields.Add(EtLogStrings.Field_com_country + " (" + EtLogStrings.General_RecipientLabel + ")");
                            missingRecipient = true;
                        }
                        break;
                    case "temp_date":
                        if (!dateTimePickerDate.Checked)
                        {
                            missingFields.Add(ControlTools.FindControlByTag(this, "label_temp_date").Text); // might cause failure if control is not available at all
                            labelDate.ForeColor = Color.Red;
                        }
                        break;
                    case "15":
                        // The date AIs 15 and 17 are checked against the product's shelf life, not
                        // against the date picker.
                        if (Product.prod_shelflife == null || Product.prod_shelflife <= 0)
                        {
                            missingFields.Add(EtLogStrings.Field_15);
                            labelDateAI.ForeColor = Color.Red;
                        }
                        break;
                    case "17":
                        if (Product.prod_shelflife == null || Product.prod_shelflife <= 0)
                        {
                            missingFields.Add(EtLogStrings.Field_17);
                            labelDateAI.ForeColor = Color.Red;
                        }
                        break;
                    case "3100":
                    case "3101":
                    case "3102":
                    case "3103":
                        Control control310 = ControlTools.FindControlByTag(this, "temp_310");
                        decimal number310 = decimal.Parse((control310 as MaskedTextBox).Text);
                        if (number310 <= 0)
                        {
                            // A zero or negative measure only counts as missing after start-up,
                            // and only when the user does not answer Yes to accepting it. During
                            // the first generation no zero value is counted at all.
                            if (!inStart)
                            {
                                if(MessageBox.Show(EtLogStrings.FormPreview_netWeightEmpty,EtLogStrings.General_DataIncomplete, MessageBoxButtons.YesNo) != DialogResult.Yes)
                                {
                                    missingFields.Add(EtLogStrings.Field_310);
                                    label310.ForeColor = Color.Red;
                                }
                            }
                        }
                        break;
                    case "3110":
                    case "3111":
                    case "3112":
                    case "3113":
                        Control control311 = ControlTools.FindControlByTag(this, "temp_311");
                        decimal number311 = decimal.Parse((control311 as MaskedTextBox).Text);
                        if (number311 <= 0)
                        {
                            if (!inStart)
                            {
                                if (MessageBox.Show(EtLogStrings.FormPreview_lengthEmpty, EtLogStrings.General_DataIncomplete, MessageBoxButtons.YesNo) != DialogResult.Yes)
                                {
                                    missingFields.Add(EtLogStrings.Field_311);
                                    label311.ForeColor = Color.Red;
                                }
                            }
                        }
                        break;
                    case "3300":
                    case "3301":
                    case "3302":
                    case "3303":
                        Control control330 = ControlTools.FindControlByTag(this, "temp_330");
                        decimal number330 = decimal.Parse((control330 as MaskedTextBox).Text);
                        if (number330 <= 0)
                        {
                            if (!inStart)
                            {
                                if (MessageBox.Show(EtLogStrings.FormPreview_grossWeightEmpty, EtLogStrings.General_DataIncomplete, MessageBoxButtons.YesNo) != DialogResult.Yes)
                                {
                                    missingFields.Add(EtLogStrings.Field_330);
                                    label330.ForeColor = Color.Red;
                                }
                            }
                        }
                        break;
                    default:
                        break;
                }
            }

            // The ad hoc date field enables its picker and label, so the user can enter the value.
            foreach (string adhocfield in AdHocFields)
            {
                switch (adhocfield)
                {
                    case "temp_date":
                        dateTimePickerDate.Enabled = true;
                        labelDate.Enabled = true;
                        break;
                    default:
                        break;
                }
            }

            string message = string.Empty;
            string message2 = string.Empty;
            // message2 has the same value whichever iteration sets it, and it is only set once at
            // least one recipient field was missing.
            foreach (string field in missingFields)
            {
                message += field + "\r\n";
                if(missingRecipient)
                {
                    message2 = "\r\n\r\n" + EtLogStrings.FormPreview_MissingRecipient;
                }
            }

            // While the form is starting, the summary is not shown, but the return value still
            // reports the missing data, so the first generation can leave printing disabled
            // without any message.
            if (!inStart && missingFields.Count > 0)
            {
                MessageBox.Show(EtLogStrings.FormPreview_missingData + "\r\n\r\n" + message + message2, EtLogStrings.General_DataIncomplete);

            }

            return missingFields.Count > 0;
        }

        private void buttonClose_Click_1(object sender, EventArgs e)
        {
            Close();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Escape closes the form with a Cancel result, and returning true marks the key as
            // handled.
            if (keyData == (Keys.Escape))
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void control_Enter(object sender, EventArgs e)
        {
            InEdit = true;
        }

        private void control_Leave(object sender, EventArgs e)
        {
            // Leaving an input writes the spinner's number in package back to the product,
            // matching what Generate does.
            Product.prod_numberinpackage = (int)numericUpDownNumberInPackage.Value;
            InEdit = false;
        }

        private void FormLabelPrintPreview_Shown(object sender, EventArgs e)
        {
            // The first generation runs while inStart is still true, which suppresses the
            // validation prompts; the flag is cleared only afterwards.
            buttonGenerate_Click(null, null);
            numericUpDownSSCC.Focus();
            inStart = false;
        }

        private void toolStripMenuItemBarcodeSymbols_Click(object sender, EventArgs e)
        {
            FormBarcodeRowSymbols frm = new FormBarcodeRowSymbols();

            // Each symbol line collected by EtLogPrinter is listed in a modal dialog.
            foreach (string symbol in EtLogPrinter.Symbols)
            {
                frm.listBoxLines.Items.Add(symbol);
            }

            frm.ShowDialog();
        }

        private void pageSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string str = string.Empty;
            // PaperSize is measured in hundredths of an inch, so /100 × 25.4 gives millimetres.
            // Example: a width of 827 shows as about 210.06.
            str += string.Format("Page width: {0}", (EtLogPrinter.CurrentDocument.DefaultPageSettings.PaperSize.Width / 100f * 25.4f).ToString());
            str += "\r\n";
            str += string.Format("Page height: {0}", (EtLogPrinter.CurrentDocument.DefaultPageSettings.PaperSize.Height / 100f * 25.4f).ToString());
            MessageBox.Show(str);
        }

        private void groupBoxAdditional_Paint(object sender, PaintEventArgs e)
        {

        }

        private void label1_Click(object sender, EventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            // The designer's component container is released only on an explicit dispose, before
            // the base form disposes itself.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
