// Stand-in for DevExpress.XtraEditors.ListBoxControl: a WinForms ListBox with the DevExpress border setting.
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    public class ListBoxControl : ListBox, ISupportInitialize
    {
        public IStyleController StyleController { get; set; }

        private BorderStyles borderStyle;

        /// <summary>NoBorder draws no frame; the other styles a single line.</summary>
        public new BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set
            {
                borderStyle = value;
                base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
            }
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }

        /// <summary>How many items the list holds.</summary>
        public int ItemCount => Items.Count;
    }
}
