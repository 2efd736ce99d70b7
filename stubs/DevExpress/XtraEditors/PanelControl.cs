// Stand-in for DevExpress.XtraEditors.PanelControl: a WinForms Panel.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class PanelControl : Panel, System.ComponentModel.ISupportInitialize
    {
        private DevExpress.XtraEditors.Controls.BorderStyles borderStyle;

        /// <summary>NoBorder and Default draw no frame, Style3D a sunken one, the others a single line.</summary>
        public new DevExpress.XtraEditors.Controls.BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set
            {
                borderStyle = value;
                base.BorderStyle = value == DevExpress.XtraEditors.Controls.BorderStyles.Default || value == DevExpress.XtraEditors.Controls.BorderStyles.NoBorder
                    ? System.Windows.Forms.BorderStyle.None
                    : value == DevExpress.XtraEditors.Controls.BorderStyles.Style3D ? System.Windows.Forms.BorderStyle.Fixed3D : System.Windows.Forms.BorderStyle.FixedSingle;
            }
        }

        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();

        /// <summary>Look of the panel (kept as settings).</summary>
        public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();

        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
    }
}
