/*
 * Fixed-size window whose list box fills it and is public, so the caller fills it with lines to
 * display.
 */
using System;
using System.Windows.Forms;

namespace EtLogNETDesktop
{
    public partial class FormBarcodeRowSymbols : Form
    {
        public FormBarcodeRowSymbols()
        {
            InitializeComponent();
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
