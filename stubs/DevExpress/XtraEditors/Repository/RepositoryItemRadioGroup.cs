// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup.
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemRadioGroup : RepositoryItem
    {
        public RepositoryItemRadioGroup()
        {
            Items.Changed += delegate { OnPropertiesChanged(); };
        }

        public RadioGroupItemCollection Items { get; } = new RadioGroupItemCollection();
        public BorderStyles BorderStyle { get; set; }

        /// <summary>The columns the items are laid out in (kept as a setting).</summary>
        public int Columns { get; set; }
        public int ColumnIndent { get; set; }
    }
}
