// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System.Collections.ObjectModel;

namespace DevExpress.XtraEditors.Controls
{
    public class EditorButtonCollection : Collection<EditorButton>
    {
        public void AddRange(EditorButton[] buttons)
        {
            foreach (var button in buttons)
                Add(button);
        }

        public event System.EventHandler Changed;

        protected override void InsertItem(int index, EditorButton item)
        {
            base.InsertItem(index, item);
            Renumber();
        }

        protected override void RemoveItem(int index)
        {
            this[index].Index = -1;
            base.RemoveItem(index);
            Renumber();
        }

        protected override void ClearItems()
        {
            foreach (var button in this)
                button.Index = -1;
            base.ClearItems();
            Renumber();
        }

        private void Renumber()
        {
            for (int i = 0; i < Count; i++)
                this[i].Index = i;
            Changed?.Invoke(this, System.EventArgs.Empty);
        }
    }
}
