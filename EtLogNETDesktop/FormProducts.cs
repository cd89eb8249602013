using System;
using EtLogModel;
using EtLogResources.Resources.Localization;

namespace EtLogNETDesktop
{
    /// <summary>
    /// The products in the database. The selected row is the product that the preview prints.
    /// </summary>
    public partial class FormProducts : FormEntities<Products>
    {
        public FormProducts()
        {
            InitializeComponent();

            Text = EtLogStrings.FormProducts_Title;
            buttonAdd.Text = EtLogStrings.General_buttonAdd;
            buttonDelete.Text = EtLogStrings.General_buttonDelete;
            buttonSave.Text = EtLogStrings.General_buttonSave;
            buttonClose.Text = EtLogStrings.General_buttonClose;

            Bind(dataGridViewProducts, productsBindingSource);
        }

        private void FormProducts_Load(object sender, EventArgs e)
        {
            // The grid makes a column for each property, named after it; the navigation
            // property is not edited here and the key is given by the database.
            dataGridViewProducts.Columns["Countries"].Visible = false;
            dataGridViewProducts.Columns["prod_id"].ReadOnly = true;
            dataGridViewProducts.Columns["prod_name"].HeaderText = EtLogStrings.General_prodnameTableHeader;
            dataGridViewProducts.Columns["prod_gtin"].HeaderText = EtLogStrings.General_prodgtinTableHeader;
            dataGridViewProducts.Columns["prod_symbol"].HeaderText = EtLogStrings.General_prodsymbolTableHeader;
        }
    }
}
