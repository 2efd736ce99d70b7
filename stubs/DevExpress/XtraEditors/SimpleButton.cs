// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public class SimpleButton : Button
    {
        public DefaultBoolean AllowGlyphSkinning { get; set; }
        public bool AutoWidthInLayoutControl { get; set; }
        public IStyleController StyleController { get; set; }

        private readonly System.Windows.Forms.ToolTip toolTipControl = new System.Windows.Forms.ToolTip();
        private string toolTip;
        private SimpleButtonImageOptions imageOptions;

        /// <summary>The button's picture and where it stands against the text.</summary>
        public SimpleButtonImageOptions ImageOptions => imageOptions ?? (imageOptions = new SimpleButtonImageOptions(this));

        public string ToolTip
        {
            get { return toolTip; }
            set
            {
                toolTip = value;
                toolTipControl.SetToolTip(this, value);
            }
        }
    }
}
