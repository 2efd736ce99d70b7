// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class ColorPickEdit : ColorEdit
    {
        protected override RepositoryItemTextEdit CreateProperties()
        {
            return new RepositoryItemColorPickEdit();
        }

        public new RepositoryItemColorPickEdit Properties => (RepositoryItemColorPickEdit)base.Properties;
    }
}
