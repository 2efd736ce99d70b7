// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System.Collections.ObjectModel;

namespace DevExpress.XtraGrid.Columns
{
    /// <summary>The sort columns of a view, in order; the first GroupCount of them group the rows.</summary>
    public class GridColumnSortInfoCollection : Collection<GridColumnSortInfo>
    {
        public void AddRange(GridColumnSortInfo[] sortInfos)
        {
            foreach (var sortInfo in sortInfos)
                Add(sortInfo);
        }
    }
}
