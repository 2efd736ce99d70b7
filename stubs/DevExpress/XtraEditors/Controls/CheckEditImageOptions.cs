// Stand-in for DevExpress (CheckEditImageOptions): images of a user-defined check box.
using System.Drawing;

namespace DevExpress.XtraEditors.Controls
{
    public class CheckEditImageOptions
    {
        public Image ImageChecked { get; set; }
        public Image ImageUnchecked { get; set; }
        public Image ImageGrayed { get; set; }
    }
}
