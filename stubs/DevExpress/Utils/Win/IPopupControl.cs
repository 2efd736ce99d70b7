// Stand-in for DevExpress.Utils.Win.IPopupControl: an editor that owns a drop-down window.
using System.Windows.Forms;

namespace DevExpress.Utils.Win
{
    public interface IPopupControl
    {
        Form PopupWindow { get; }
    }
}
