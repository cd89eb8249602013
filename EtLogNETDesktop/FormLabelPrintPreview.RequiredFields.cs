/*
 * Walks the template's data fields, then every barcode in each barcode row, and picks a key for
 * each: the value of iz when it is a recognized AI, otherwise source. Each key is recorded once in
 * AllFields, and also in RequiredFields when the entry is required. Entries whose type directly
 * derives from LAdHoc add their source to AdHocFields. Shelf-life and AI 15/17 entries collapse
 * into a single "15" or "17" key and switch on the date label and picker. Both loops share these
 * collections, so a key found among data fields is not added again for a barcode.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using EtLogModel;
using EtLogLaserPrint;
using EtLogNETDesktop.Properties;
using DialogResult = System.Windows.Forms.DialogResult;
using Color = System.Drawing.Color;
using EtLogResources.Resources.Localization;
using SelneVio;

namespace EtLogNETDesktop {
    public partial class FormLabelPrintPreview : Form {

        private void FindRequiredFields() {

            dynamic x;
            foreach (LDataFieldBase df in Template.datafields) {
                // Making the value dynamic lets iz, source and label be bound on the field's
                // runtime type.
                dynamic fld = Convert.ChangeType(df, df.GetType());
                string outfld = string.Empty;

                // use the AI if it is a recognized one, else the source
                x = !string.IsNullOrEmpty(fld.iz);
                // An empty or null iz skips the lookup and falls back to source.
                if (x && EtLogPrinter.RecognizedAIs.Contains(fld.iz))
                    outfld = fld.iz;
                else
                    outfld = fld.source;

                //update AllFields with found value
                if (!string.IsNullOrEmpty(outfld) &&
                      !AllFields.ContainsKey(outfld)) AllFields.Add(outfld, df is LAdHoc ? fld.label : String.Empty);

                // add required fields to a string collection
                if (!string.IsNullOrEmpty(outfld) &&
                    ! RequiredFields.Contains(outfld) && df.required) {
                  RequiredFields.Add(outfld);
                }

                // A prod_shelflife source with no iz counts as "15", so only an iz of "17" yields
                // the "17" key.
                x = fld.source == "prod_shelflife" || fld.iz == "15";
                if (x || fld.iz == "17") {
                    // Checking both keys keeps at most one of "15" and "17" in RequiredFields,
                    // whichever matching required field comes first.
                    if (df.required && !RequiredFields.Contains("15") && !RequiredFields.Contains("17")) {
                        RequiredFields.Add(fld.iz  == "17" ? "17" : "15");
                    }
                    if (!AllFields.ContainsKey("15") && !AllFields.ContainsKey("17")) {
                        AllFields.Add(fld.iz  == "17" ? "17" : "15", string.Empty);
                    }
                    // This runs for every matching field, so the label shows the type of the last
                    // match, even if the stored key came from an earlier one.
                    labelDateAI.Text = fld.iz  == "17" ? EtLogStrings.Field_17 : EtLogStrings.Field_15;
                    labelDateAI.Enabled = true;
                    dateTimePickerDateAI.Enabled = true;
                }

                // check for no suggestion to use for the text input row ..use ad hoc
                if (df.GetType().BaseType == typeof(LAdHoc) && !AdHocFields.Contains(fld.source)) AdHocFields.Add(fld.source);
            }


            // add all barcodes input components as needed
            foreach (LBarCodeRow brow in Template.barcoderows) {
                foreach (LDataFieldBase brw in brow.barcodes) {
                    dynamic barcode = Convert.ChangeType(brw, brw.GetType());
                    string outfld = string.Empty;

                    // use the AI if it is a recognized one, else the source
                    x = !string.IsNullOrEmpty(barcode.iz);
                    if (x && EtLogPrinter.RecognizedAIs.Contains(barcode.iz))
                        outfld = barcode.iz;
                    else
                        outfld = barcode.source;

                    //update AllFields with found value
                    if (!string.IsNullOrEmpty(outfld) &&
                          !AllFields.ContainsKey(outfld)) {
                       
                      // Unlike data fields, barcodes never store a label.
                      AllFields.Add(outfld, string.Empty);
                    }

                    // add required fields to a string collection
                    if (!string.IsNullOrEmpty(outfld) &&
                        !RequiredFields.Contains(outfld) && brw.required) {
                        RequiredFields.Add(outfld);
                    }

                    x = barcode.source == "prod_shelflife" || barcode.iz == "15" || barcode.iz == "17";
                    // Unlike the data-field loop, this block is skipped once "15" or "17" is
                    // already required, so the label and picker keep their earlier state.
                    x = x && !RequiredFields.Contains("15");
                    if (x && !RequiredFields.Contains("17")) {
                        if (brw.required && !RequiredFields.Contains("15") && !RequiredFields.Contains("17")) 
                          RequiredFields.Add(barcode.iz == "17" ? "17" : "15");

                        if (!AllFields.ContainsKey("15") && !AllFields.ContainsKey("17"))
                          AllFields.Add(barcode.iz == "17" ? "17" : "15", string.Empty);

                        labelDateAI.Text = barcode.iz == "17" ? EtLogStrings.Field_17 : EtLogStrings.Field_15;
                        labelDateAI.Enabled = true;
                        dateTimePickerDateAI.Enabled = true;
                    }

                    // check for no suggestion to use for the text input row ..use ad hoc
                    if (brw.GetType().BaseType == typeof(LAdHoc) && !AdHocFields.Contains(barcode.source))
                      AdHocFields.Add(barcode.source);
                }
            }
        }
    }
}
