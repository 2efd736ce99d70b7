// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System.Collections.ObjectModel;
using System.Linq;

namespace DevExpress.XtraEditors.Registrator
{
    /// <summary>The registered editors; adding one under a name already there replaces it.</summary>
    public class EditorClassInfoCollection : Collection<EditorClassInfo>
    {
        public EditorClassInfo this[string name] => this.FirstOrDefault(i => i.Name == name);

        protected override void InsertItem(int index, EditorClassInfo item)
        {
            var existing = this[item.Name];
            if (existing != null)
            {
                SetItem(IndexOf(existing), item);
                return;
            }
            base.InsertItem(index, item);
        }
    }
}
