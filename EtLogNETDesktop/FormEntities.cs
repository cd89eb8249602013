using System;
using System.Data.Entity;
using System.Linq;
using System.Windows.Forms;
using EtLogModel;
using EtLogResources.Resources.Localization;

namespace EtLogNETDesktop
{
    /// <summary>
    /// A window over one table of the database (FormProducts, FormRecipients): its rows in a
    /// grid, where they are added, edited and deleted; Save writes them, and closing with unsaved
    /// changes asks whether to save them.
    /// </summary>
    public class FormEntities<T> : Form where T : class, new()
    {
        private DataGridView grid;
        private BindingSource rows;

        /// <summary>
        /// Binds the grid, through the binding source, to the table's rows in the shared context.
        /// </summary>
        protected void Bind(DataGridView grid, BindingSource rows)
        {
            this.grid = grid;
            this.rows = rows;
            DataObjects.DbContext.Set<T>().Load();
            rows.DataSource = DataObjects.DbContext.Set<T>().Local.ToBindingList();
        }

        private bool DataChanged
        {
            get { return DataObjects.DbContext.ChangeTracker.Entries<T>().Any(x => x.State != EntityState.Unchanged); }
        }

        // The edited cell and the current row are handed to the context.
        private void EndEdit()
        {
            grid.EndEdit();
            rows.CurrencyManager.EndCurrentEdit();
        }

        protected void buttonAdd_Click(object sender, EventArgs e)
        {
            // The new row goes straight into the context, then becomes the current one.
            DataObjects.DbContext.Set<T>().Add(new T());
            rows.Position = rows.Count - 1;
        }

        protected void buttonDelete_Click(object sender, EventArgs e)
        {
            if (rows.Current != null) rows.RemoveCurrent();
        }

        protected void buttonSave_Click(object sender, EventArgs e)
        {
            EndEdit();
            DataObjects.DbContext.SaveChanges();
        }

        protected void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            EndEdit();
            if (DataChanged)
            {
                // Yes saves, No discards the changes, Cancel keeps the window open.
                switch (MessageBox.Show(EtLogStrings.FormProducts_MessageSaveChanges, EtLogStrings.FormProducts_MessageSaveChangesTitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning))
                {
                    case DialogResult.Yes:
                        DataObjects.DbContext.SaveChanges();
                        break;
                    case DialogResult.No:
                        DataObjects.DiscardChanges<T>();
                        break;
                    default:
                        e.Cancel = true;
                        break;
                }
            }
            base.OnFormClosing(e);
        }

        // A closed window lets go of the shared list: under Mono its grid would throw on every
        // later change of that list.
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            rows.DataSource = null;
            base.OnFormClosed(e);
        }
    }
}
