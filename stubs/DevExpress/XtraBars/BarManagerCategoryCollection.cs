// Stand-in for DevExpress.XtraBars.BarManagerCategoryCollection.
using System.Collections.ObjectModel;

namespace DevExpress.XtraBars
{
    public class BarManagerCategoryCollection : Collection<BarManagerCategory>
    {
        public void AddRange(BarManagerCategory[] categories)
        {
            foreach (var category in categories)
                Add(category);
        }
    }
}
