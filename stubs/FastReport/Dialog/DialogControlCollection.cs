// Stand-in for FastReport (reporting engine): the controls of a dialog page (each put on the page's form).
using System.Collections.ObjectModel;

namespace FastReport.Dialog
{
    public class DialogControlCollection : Collection<DialogControl>
    {
        private readonly DialogPage page;

        public DialogControlCollection(DialogPage page)
        {
            this.page = page;
        }

        protected override void InsertItem(int index, DialogControl item)
        {
            base.InsertItem(index, item);
            item.Parent = page;
            if (item.Control != null)
                page.Form.Controls.Add(item.Control);
        }
    }
}
