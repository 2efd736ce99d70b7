// Stand-in for DevExpress (TreeListBandCollection): the bands of a tree list or of a parent band.
using System.Collections.ObjectModel;

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListBandCollection : Collection<TreeListBand>
    {
        public void AddRange(TreeListBand[] bands)
        {
            foreach (var band in bands)
                Add(band);
        }
    }
}
