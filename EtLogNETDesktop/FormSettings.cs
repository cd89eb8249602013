/*
 * Edits the application settings: which company NIF is active, the SSCC counters of that NIF, the
 * interface language and a check for a newer version. The NIF combo and the counters grid share
 * one binding chain (NIFsBindingSource feeds SSCCCountersBindingSource's SSCCCounters list), and
 * edits go straight into tracked entities of the shared DataObjects.DbContext. Every edit path
 * ends by setting DataChanged, which enables Save and marks the title. Save writes the language to
 * Config and commits the context. Closing with pending changes asks to save, discard (revert the
 * tracked entities) or cancel. The combo change handlers are attached in Load, after the
 * constructor has made its initial selection, so that selection does not count as a change.
 */
using System;
using System.Data;
using System.Data.Entity;
using System.Threading;
using System.Windows.Forms;
using System.Linq;
using TaltaLin;
using EtLogResources.Resources.Localization;
using EtLogModel;
using System.Globalization;

namespace EtLogNETDesktop
{
    public partial class FormSettings : Form
    {
        private enum AskReason
        {
            ChangesDetected,
            WindowClosing
        }

        // variable needed for comparing value for numerix counters (see ovner event)

        private string currentLanguage = string.Empty;
        /// <summary>
        /// Cell value captured in CellBeginEdit; compared against while typing and at CellEndEdit,
        /// and restored when the new counter text fails validation.
        /// </summary>
        private object oldEditorValue;
        /// <summary>
        /// DataChanged as it stood when the current edit began, so that typing the original value
        /// back can restore it.
        /// </summary>
        private bool changedBeforeEdit;

        /// <summary>
        /// True only between CellBeginEdit and CellEndEdit, so CellValueChanged ignores values the
        /// code or the binding writes.
        /// </summary>
        private bool inEdit = false;

        private bool InEdit
        {
            get { return inEdit; }
            set 
            { 
                inEdit = value; 
            }
        } 
        
        private bool dataChanged = false;

        /// <summary>
        /// Setter keeps three things in step: the flag, the Save button's Enabled state and the
        /// title suffix, so assign through the property rather than the field.
        /// </summary>
        public bool DataChanged
        {
            get { return dataChanged; }
            set 
            { 
                dataChanged = value;
                buttonSave.Enabled = value;
                this.Text = value ? EtLogStrings.FormSettings_Title + " [" + EtLogStrings.FormSetttings_ChangesIndicator + "]" : EtLogStrings.FormSettings_Title;
            }
        } 
        
        // constructor
        public FormSettings()
        {
            // Must run first: every control touched below is created here.
            InitializeComponent();

            // localization
            labelCurrentNIF.Text = EtLogStrings.FormSettings_labelNIF;
            labelPrefixDigit.Text = EtLogStrings.FormSettings_labelPrefixDigit;
            buttonSave.Text = EtLogStrings.General_buttonSave;
            buttonClose.Text = EtLogStrings.General_buttonClose;
            Text = EtLogStrings.FormSettings_Title;
            cntprefixdigitDataGridViewTextBoxColumn.HeaderText = EtLogStrings.FormSettings_ColumnHeaderTextPrefix;
            cntvalueDataGridViewTextBoxColumn.HeaderText = EtLogStrings.FormSettings_ColumnHeaderTextCounter;
            cntactiveDataGridViewCheckBoxColumn.HeaderText = EtLogStrings.FormSettings_ColumnHeaderTextActive;
            tabPageSSCC.Text = EtLogStrings.FormSettings_tabPageSSCC;
            tabPageLanguage.Text = EtLogStrings.FormSettings_tabPageLanguage;
            labelLanguage.Text = EtLogStrings.FormSettings_labelLanguage;
            buttonUpdate.Text = EtLogStrings.FormSettings_buttonUpdate;
            tabPageUpdate.Text = EtLogStrings.FormSettings_tabPageUpdate;

            toolTipSide.SetToolTip(pictureBoxNIFs, EtLogStrings.FormSettings_pictureBoxNIFs);
            toolTipSide.SetToolTip(pictureBoxCounters, EtLogStrings.FormSettings_pictureBoxCounters);
            toolTipSide.ToolTipTitle = EtLogStrings.General_toolTipSideTitle;

            // fill NIFs combo with data from DB
            DataObjects.DbContext.NIFs.Load();
            
            // A demo licence lists only the NIF with this fixed nif_value; otherwise every other
            // NIF is listed. ToList takes a snapshot, so NIFs added to the context later will not
            // appear.
            if (EtLogModel.UserInfo.lic_is_demo == true) NIFsBindingSource.DataSource = DataObjects.DbContext.NIFs.Local.ToBindingList().Where(x => x.nif_value == "5900009933").ToList();
            else NIFsBindingSource.DataSource = DataObjects.DbContext.NIFs.Local.ToBindingList().Where(x => x.nif_value != "5900009933").ToList();
            // Mono clears a BindingSource's DataMember when its DataSource is set, as the designer
            // code does after it; the counters of the chosen NIF are bound here.
            SSCCCountersBindingSource.DataMember = "SSCCCounters";

            // Selects the NIF flagged active; runs before comboBoxNIF_SelectedValueChanged is
            // attached in Load, so DataChanged stays false.
            comboBoxNIF.SelectedItem = DataObjects.DbContext.NIFs.Where(n => n.nif_active == true).FirstOrDefault();

            // set events
            dataGridViewCounters.CellContentClick += new DataGridViewCellEventHandler(dataGridViewCounters_CellContentClick);
            // Removing before adding keeps a single subscription per handler.
            dataGridViewCounters.CellBeginEdit -= new DataGridViewCellCancelEventHandler(dataGridViewCounters_CellBeginEdit);
            dataGridViewCounters.CellBeginEdit += new DataGridViewCellCancelEventHandler(dataGridViewCounters_CellBeginEdit);
            dataGridViewCounters.CellEndEdit -= new DataGridViewCellEventHandler(dataGridViewCounters_CellEndEdit);
            dataGridViewCounters.CellEndEdit += new DataGridViewCellEventHandler(dataGridViewCounters_CellEndEdit);

            dataGridViewCounters.CurrentCellDirtyStateChanged -= new EventHandler(dataGridViewCounters_CurrentCellDirtyStateChanged);
            dataGridViewCounters.CurrentCellDirtyStateChanged += new EventHandler(dataGridViewCounters_CurrentCellDirtyStateChanged);

            // Attaches the digit-only key filter to the counter column's editor each time it is
            // shown.
            dataGridViewCounters.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(dataGridViewCounters_EditingControlShowing);
        }

        private void dataGridViewCounters_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Compares the editor's text with the value captured when editing began, so typing the
            // original value back gives the flag the state it had before this edit.
            if (dataGridViewCounters.CurrentCell.EditedFormattedValue.Equals(oldEditorValue) == false)
            {
                // Any difference from the captured value counts as a change.
                DataChanged = true;
            }
            else
            {
                DataChanged = changedBeforeEdit;
            }
        }

        /// <summary>
        /// Runs after the editor closes; it validates the committed value and decides whether the
        /// edit really changed anything.
        /// </summary>
        private void dataGridViewCounters_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            InEdit = false;

            // The static Equals also treats two nulls as equal, so an empty cell left empty is not
            // a change.
            if (Equals(oldEditorValue, dataGridViewCounters.Rows[e.RowIndex].Cells[e.ColumnIndex].Value))
            {
                // do nothing if old == new
            }
            else
            {
                //validate cell for value column
                if (dataGridViewCounters.Columns[e.ColumnIndex].DataPropertyName == "cnt_value")
                {
                    // A counter that is empty or not an integer is put back to its value before
                    // the edit, and the method returns without marking changes. The column's
                    // MaxInputLength of 11 caps the typed length.
                    if (dataGridViewCounters.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null || 
                        NorveNex.Tools.IsInteger(dataGridViewCounters.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString())==false)
                    {
                        dataGridViewCounters.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = oldEditorValue;
                        return;
                    }
                }

                DataChanged = true; // only set data to changed if new value differs from old value and pass validation
            }
        }


        private void dataGridViewCounters_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Captures the state the other edit handlers compare against; the grid raises this
            // before any typing.
            oldEditorValue = dataGridViewCounters.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
            changedBeforeEdit = DataChanged;
            InEdit = true;
        }

        /// <summary>
        /// Clicking an Active checkbox makes that counter the only active one in the grid. For
        /// example, with counters 4, 5 and 6, a click on counter 5 sets 5 true and 4 and 6 false.
        /// </summary>
        private void dataGridViewCounters_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dataGridViewCounters.Columns[e.ColumnIndex].DataPropertyName == "cnt_active")
            {
                // update multiple cells in the same column - if 1 set active - deactivate other
                // http://stackoverflow.com/questions/2574552/update-multiple-cells-in-datagridview
                int cntnifidCellValue = int.Parse(comboBoxNIF.SelectedValue.ToString());
                // Rows are matched by the hidden cnt_id column, not by row index.
                int cntidCellValue = int.Parse(dataGridViewCounters.Rows[e.RowIndex].Cells["cntidDataGridViewTextBoxColumn"].Value.ToString());

                if (dataGridViewCounters.Columns[e.ColumnIndex].DataPropertyName == "cnt_active")
                {
                    foreach (DataGridViewRow r in dataGridViewCounters.Rows)
                        if (int.Parse(r.Cells["cntidDataGridViewTextBoxColumn"].Value.ToString()) == cntidCellValue)
                        {
                            r.Cells["cntactiveDataGridViewCheckBoxColumn"].Value = true;
                        }
                        else
                        {
                            r.Cells["cntactiveDataGridViewCheckBoxColumn"].Value = false;
                        }

                    // The loop writes cells from code while InEdit is false, so CellValueChanged
                    // does not flag them; the flag is set here instead.
                    DataChanged = true;
                }
            }
        }

        // form events

        private void FormSettings_Load(object sender, EventArgs e)
        {
            // Reconnecting may have changed cnt_value, so the grid is redrawn from the bound
            // entities.
            dataGridViewCounters.Refresh(); // needed to refresh view after reconnect (for show new cnt_value if any)

            // set combLang items - pivotann item
            switch (Config.Get("Language"))
            {
                case "pl":
                    comboBoxLanguage.SelectedIndex = 1;
                    break;
                case "en":
                    comboBoxLanguage.SelectedIndex = 2;
                    break;
                case "de":
                    comboBoxLanguage.SelectedIndex = 3;
                    break;
                default:    // case "auto"
                    comboBoxLanguage.SelectedIndex = 0;
                    break;
            }

            // Kept to tell after saving whether the language actually changed.
            currentLanguage = Config.Get("Language"); // set current language

            // set events
            comboBoxNIF.SelectedValueChanged += new EventHandler(comboBoxNIF_SelectedValueChanged);
            comboBoxLanguage.SelectedValueChanged += new EventHandler(comboBoxLanguage_SelectedValueChanged);

        }
        
        void comboBoxLanguage_SelectedValueChanged(object sender, EventArgs e)
        {
            DataChanged = true;
        }

        private void comboBoxNIF_SelectedValueChanged(object sender, EventArgs e)
        {
            // Guards against the moments during rebinding when no value is selected.
            if (comboBoxNIF.SelectedValue == null) return;

            // activate / deactivate NIFs
            foreach (var item in DataObjects.DbContext.NIFs)
            {
                // Exactly one NIF ends up active: the one whose nif_id equals the selected
                // ValueMember. The entities stay tracked, so Save persists this and DiscardChanges
                // can revert it.
                if (item.nif_id != long.Parse(comboBoxNIF.SelectedValue.ToString()))
                {
                    item.nif_active = false; 
                }
                else item.nif_active = true;
            }

            DataChanged = true;
        }

        /// <summary>
        /// Only changes made while the user is editing count, not values set by binding or by code.
        /// </summary>
        private void dataGridViewCounters_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (InEdit == true)
            {
                DataChanged = true;
            }
        }

        /// <summary>
        /// Reverses the Load mapping: index 0 or any unknown index stores "auto". The language goes
        /// to Config, then the context commits the NIF and counter edits, then the flag is cleared.
        /// </summary>
        private void SaveChanges()
        {
            // save language setting
            switch (comboBoxLanguage.SelectedIndex)
            {
                case 0: 
                    Config.Set("Language", "auto");
                    break;
                case 1:
                    Config.Set("Language", "pl");
                    break;
                case 2:
                    Config.Set("Language", "en");
                    break;
                case 3:
                    Config.Set("Language", "de");
                    break;
                default:
                    Config.Set("Language", "auto");
                    break;
            }

            DataObjects.DbContext.SaveChanges();
            DataChanged = false;
            
            // Compares with the language read in Load; when they differ, the user is told the
            // language has changed.
            if (Config.Get("Language") != currentLanguage) MessageBox.Show(EtLogStrings.FormSettings_LanguageChangedMessage);
        }

        #region Button events

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            SaveChanges();
        }

        #endregion

        // ask to save before close
        private void FormSettings_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is cancelled only when the user picks Cancel in the save prompt; Yes or No
            // lets the form close.
            if (DataChanged == true) if (AskSave() == false) { e.Cancel = true; return; }
            e.Cancel = false;
        }

        /// <summary>
        /// Returns true when closing may go on: after saving, after discarding, or when nothing has
        /// changed.
        /// </summary>
        private bool AskSave()
        {
            if (DataChanged==true)
            {
                switch (MessageBox.Show(EtLogStrings.FormSettings_AskSave, EtLogStrings.FormSettings_AskSaveTitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning))
                {
                    case System.Windows.Forms.DialogResult.Yes:
                        SaveChanges();
                        return true;
                    case System.Windows.Forms.DialogResult.No:
                        DiscardChanges();
                        return true;
                    case System.Windows.Forms.DialogResult.Cancel:
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Reverts in-memory edits so the shared context does not carry them into a later
        /// SaveChanges made elsewhere.
        /// </summary>
        private void DiscardChanges()
        {
            var changedEntries = DataObjects.DbContext.ChangeTracker
                                        .Entries()
                                        .Where(x => x.State != System.Data.Entity.EntityState.Unchanged).ToList();

            DataChanged = false;

            // Only Modified counters and NIFs are reverted. The base type's name is checked
            // because EF6 may return change-tracking proxies that derive from the entity class.
            foreach (var entry in changedEntries.Where(x => x.State == System.Data.Entity.EntityState.Modified 
                                                        && (x.Entity.GetType().BaseType.Name == "SSCCCounters" || x.Entity.GetType().BaseType.Name == "NIFs")))
            {
                 // Copies the original values back, then marks the entry Unchanged so SaveChanges
                 // skips it.
                 entry.CurrentValues.SetValues(entry.OriginalValues);
                 entry.State = System.Data.Entity.EntityState.Unchanged;
            }
        }

        /// <summary>
        /// Escape closes the dialog with a Cancel result, yet still goes through FormClosing, so
        /// the save prompt still appears.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                base.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                this.Close();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void dataGridViewCounters_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The grid reuses its editing control, so the digit filter is taken off before it is
            // put on again for the counter column alone.
            e.Control.KeyPress -= new KeyPressEventHandler(Control_KeyPress);
            // The filter is re-added only when the cell being edited belongs to the counter
            // column.
            if (dataGridViewCounters.CurrentCell.OwningColumn.DataPropertyName == "cnt_value")
            {
                e.Control.KeyPress += new KeyPressEventHandler(Control_KeyPress);
            }
        }

        /// <summary>
        /// Control characters such as Backspace pass through and other non-digits are rejected.
        /// Text pasted with Ctrl+V is not filtered here; the integer check in CellEndEdit covers
        /// that.
        /// </summary>
        void Control_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Char.IsControl(e.KeyChar) == false)
                if (Char.IsDigit(e.KeyChar) == false)
                    e.Handled = true;
        }

        private void buttonUpdate_Click(object sender, EventArgs e)
        {
            labelCheckingForUpdate.Visible = true;

            var version = WebServiceClient.GetVersion("");

            version = version.Replace("\"","").Replace(" ","");

            if (new System.Version(version).CompareTo(System.Reflection.Assembly.GetExecutingAssembly().GetName().Version) > 0)
            {
                var updateForm = new FormUpdate();
                updateForm.Version = version;
                updateForm.ShowDialog();
            }
            else
            {
                MessageBox.Show(EtLogStrings.FormSettings_NoUpdateFoundMessage);
            }
            
            labelCheckingForUpdate.Visible = false;
        }
    }
}
