// Stand-in for DevExpress (CellInfo): one drawn cell's bounds.
using System.Drawing;

namespace DevExpress.XtraTreeList.ViewInfo
{
    public class CellInfo
    {
        internal CellInfo(Rectangle bounds)
        {
            Bounds = bounds;
        }

        public Rectangle Bounds { get; }
    }
}
