// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraLayout
{
    /// <summary>Layout item holding one control, placed inside the item's bounds after its caption.</summary>
    public class LayoutControlItem : BaseLayoutItem
    {
        public LayoutItemImageOptions ImageOptions { get; } = new LayoutItemImageOptions();
        /// <summary>False: the control keeps its own size inside the item instead of filling it.</summary>
        public bool FillControlToClientArea { get; set; } = true;

        /// <summary>Row and column of the item in a table-layout group.</summary>
        public OptionsTableLayoutItem OptionsTableLayoutItem { get; } = new OptionsTableLayoutItem();

        private Control control;

        public ContentAlignment ControlAlignment { get; set; }
        public TextAlignModeItem TextAlignMode { get; set; }
        public int TextToControlDistance { get; set; }
        public bool TrimClientAreaToControl { get; set; } = true;
        public DevExpress.Utils.Locations TextLocation { get; set; }

        private bool enabled = true;

        /// <summary>False disables the item's control.</summary>
        public bool Enabled
        {
            get => enabled;
            set
            {
                enabled = value;
                if (control != null)
                    control.Enabled = value;
            }
        }

        public Control Control
        {
            get => control;
            set
            {
                control = value;
                Owner?.AttachControl(this);
            }
        }
    }
}
