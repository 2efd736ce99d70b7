// Stand-in for DevExpress.XtraEditors.DXCategoryAttribute: the property-grid category of a member.
using System.ComponentModel;

namespace DevExpress.XtraEditors
{
    public class DXCategoryAttribute : CategoryAttribute
    {
        public DXCategoryAttribute(string category) : base(category)
        {
        }
    }
}
