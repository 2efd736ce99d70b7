using DevExpress.XtraEditors;

namespace AutoGRAPHPropertyCard.UI.PropEditor
{
    /// <summary>
    /// Link editor of an Executable (Link) property: it shows the path of the program the card starts.
    /// It is told apart from the file link editor (HyperLinkEdit) by its type, so the card stores a
    /// path and arguments for it instead of the file's content.
    /// </summary>
    public class ExecutableLinkEdit : HyperLinkEdit
    {
    }
}
