// Stand-in for DevExpress.XtraEditors.PopupContainerControl: the panel that holds a drop-down's content.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class PopupContainerControl : Panel, System.ComponentModel.ISupportInitialize
    {
        /// <summary>The editor whose drop-down shows this control (set when it opens).</summary>
        public PopupContainerEdit OwnerEdit { get; set; }

        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
    }
}
