/*
 * Builds the rights-manager form from its designer layout and lets every close request go through.
 */
using System;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI.SchemeUserRightsManager
{
    public partial class SchemeUserRightsManagerForm : DevExpress.XtraEditors.XtraForm
    {
        public SchemeUserRightsManagerForm()
        {
            InitializeComponent();
        }

        void SchemeUserRightsManagerForm_FormClosing(Object sender, FormClosingEventArgs e)
        {
            // Setting Cancel to false lets the form close even if an earlier step flagged the
            // close as cancelled.
            e.Cancel = false;
        }
    }
}
