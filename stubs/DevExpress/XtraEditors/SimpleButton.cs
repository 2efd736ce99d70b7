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
    }
}
