// Stand-in for DevExpress.XtraGrid.GridLevelNodeCollection: the detail levels under a level of a grid.
using System.Collections.Generic;

namespace DevExpress.XtraGrid
{
    public class GridLevelNodeCollection : List<GridLevelNode>
    {
    }
}
