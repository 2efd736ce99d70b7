// Stand-in for DevExpress (BarEditItemLink): the link of the bar edit item whose editor is in use.
namespace DevExpress.XtraBars
{
    public class BarEditItemLink : BarItemLink
    {
        public BarEditItemLink(BarEditItem item) : base(item, false)
        {
        }

        /// <summary>The editor the link shows now; null until it is shown.</summary>
        public DevExpress.XtraEditors.BaseEdit ActiveEditor => ((BarEditItem)Item).ActiveEditor as DevExpress.XtraEditors.BaseEdit;

        /// <summary>Opens the link's editor for input (focuses it).</summary>
        public void ShowEditor()
        {
            Focus();
        }

        /// <summary>Ends the input: the editor's value goes into the item.</summary>
        public void CloseEditor()
        {
            PostEditor();
        }

        /// <summary>Takes the editor's current value into the item.</summary>
        public void PostEditor()
        {
            ((BarEditItem)Item).PostEditor();
        }
    }
}
