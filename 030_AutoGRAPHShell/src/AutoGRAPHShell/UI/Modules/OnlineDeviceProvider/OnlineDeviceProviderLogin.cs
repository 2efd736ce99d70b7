/*
 * Login dialog: designer layout has a read-only server box, operator and password boxes and a
 * checkbox; OK and Cancel close it with those dialog results.
 */
using System.ComponentModel;

namespace AutoGRAPHShell.UI.Modules.OnlineDeviceProvider
{
    public partial class OnlineDeviceProviderLogin : DevExpress.XtraEditors.XtraForm
    {
        public OnlineDeviceProviderLogin()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Hidden from the designer's property grid; reads and writes the red label under the
        /// buttons, for errors shown before retrying.
        /// </summary>
        [Browsable(false)]
        internal string MessageText
        {
            get { return lbMSG.Text; }
            set { lbMSG.Text = value; }
        }
    }
}
