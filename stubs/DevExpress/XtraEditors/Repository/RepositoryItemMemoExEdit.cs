// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System.Drawing;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemMemoExEdit : RepositoryItemButtonEdit
    {
        public int PopupFormWidth { get; set; }
        public Size PopupFormMinSize { get; set; }
        public bool ShowIcon { get; set; } = true;

        /// <summary>Size of the drop-down (a zero width: the editor's width).</summary>
        public Size PopupFormSize { get; set; }
        public bool PopupSizeable { get; set; } = true;
    }
}
