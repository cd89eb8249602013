/*
 * A window that shows a version number, set by the caller through Version, with its title, link
 * text and close button taken from the localized strings of the current UI culture.
 */
using System;
using System.Windows.Forms;
using EtLogResources.Resources.Localization;

namespace EtLogNETDesktop
{
    /// <summary>
    /// Tells that the update service offers a newer version than this one.
    /// </summary>
    public partial class FormUpdate : Form
    {
        public string Version
        {
            get { return labelVersion.Text; }
            set { labelVersion.Text = value; }
        }

        public FormUpdate()
        {
            InitializeComponent();

            // These captions are set after InitializeComponent, so they replace the designer's
            // texts.
            Text = EtLogStrings.FormUpdate_Title;
            labelLink.Text = EtLogStrings.FormUpdate_labelLink;
            buttonClose.Text = EtLogStrings.General_buttonClose;
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
