// Stand-in for DevExpress (RepositoryItemTreeListLookUpEdit): settings of a TreeListLookUpEdit, with the tree its drop-down shows.
namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemTreeListLookUpEdit : RepositoryItemLookUpEdit
    {
        /// <summary>The tree list shown in the drop-down.</summary>
        public DevExpress.XtraTreeList.TreeList TreeList { get; set; } = new DevExpress.XtraTreeList.TreeList();

        /// <summary>Whether typing completes the text from the list.</summary>
        public bool AutoComplete { get; set; } = true;

        /// <summary>Whether typing opens the drop-down at once.</summary>
        public bool ImmediatePopup { get; set; }
        /// <summary>Whether the tree in the drop-down opens with all nodes expanded.</summary>
        public bool AutoExpandAllNodes { get; set; }

        public PopupFilterMode PopupFilterMode { get; set; }

        /// <summary>Size of the drop-down (a zero width: the editor's width).</summary>
        public System.Drawing.Size PopupFormSize { get; set; }
    }
}
