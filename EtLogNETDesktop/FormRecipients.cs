using System;
using EtLogModel;
using EtLogResources.Resources.Localization;

namespace EtLogNETDesktop
{
    /// <summary>
    /// The recipients (companies) in the database. The selected row is the recipient that the
    /// preview prints.
    /// </summary>
    public partial class FormRecipients : FormEntities<Companies>
    {
        public FormRecipients()
        {
            InitializeComponent();

            Text = EtLogStrings.FormRecipients_Title;
            buttonAdd.Text = EtLogStrings.General_buttonAdd;
            buttonDelete.Text = EtLogStrings.General_buttonDelete;
            buttonSave.Text = EtLogStrings.General_buttonSave;
            buttonClose.Text = EtLogStrings.General_buttonClose;

            Bind(dataGridViewCompanies, companiesBindingSource);
        }

        private void FormRecipients_Load(object sender, EventArgs e)
        {
            // The grid makes a column for each property, named after it; the key is given by
            // the database.
            dataGridViewCompanies.Columns["com_id"].ReadOnly = true;
        }
    }
}
