// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    /// <summary>Label; its appearance's alignment places the text. It takes its text's width (AutoSizeMode Default) unless it
    /// stands in a layout control, which sizes it.</summary>
    public class LabelControl : Label
    {
        public LabelControl()
        {
            AutoSize = true;
        }

        protected override void OnParentChanged(System.EventArgs e)
        {
            base.OnParentChanged(e);
            if (autoSizeMode == LabelAutoSizeMode.Default)
                AutoSize = !(Parent is DevExpress.XtraLayout.LayoutControl);
        }

        public DefaultBoolean AllowGlyphSkinning { get; set; }
        /// <summary>Gap between the appearance's image and the text, in pixels.</summary>
        public int IndentBetweenImageAndText { get; set; }
        private LabelAutoSizeMode autoSizeMode;

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public IStyleController StyleController { get; set; }

        /// <summary>The hint shown over the label.</summary>
        public string ToolTip { get; set; }

        /// <summary>Where the appearance's image stands against the text.</summary>
        public ImageAlignToText ImageAlignToText { get; set; }

        private DevExpress.XtraEditors.Controls.BorderStyles borderStyle;

        public new DevExpress.XtraEditors.Controls.BorderStyles BorderStyle
        {
            get => borderStyle;
            set
            {
                borderStyle = value;
                base.BorderStyle = value == DevExpress.XtraEditors.Controls.BorderStyles.Default || value == DevExpress.XtraEditors.Controls.BorderStyles.NoBorder
                    ? System.Windows.Forms.BorderStyle.None
                    : value == DevExpress.XtraEditors.Controls.BorderStyles.Style3D ? System.Windows.Forms.BorderStyle.Fixed3D : System.Windows.Forms.BorderStyle.FixedSingle;
            }
        }

        public LabelAutoSizeMode AutoSizeMode
        {
            get => autoSizeMode;
            set
            {
                autoSizeMode = value;
                AutoSize = value != LabelAutoSizeMode.None;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            int h = Appearance.TextOptions.HAlignment == HorzAlignment.Center ? 1 : Appearance.TextOptions.HAlignment == HorzAlignment.Far ? 2 : 0;
            int v = Appearance.TextOptions.VAlignment == VertAlignment.Center ? 1 : Appearance.TextOptions.VAlignment == VertAlignment.Bottom ? 2 : 0;
            var align = (ContentAlignment)(1 << (v * 4 + h));
            if (TextAlign != align)
                TextAlign = align;
            base.OnPaint(e);
        }
    }
}
