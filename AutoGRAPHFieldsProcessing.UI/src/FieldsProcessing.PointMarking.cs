/*
 * Converts an area point and hands it, with the grid and count, to cd.
 */
using AGInterfaces;

namespace AutoGRAPHFieldsProcessing.UI
{
    public partial class FieldsProcessing
    {
        private static uint MarkAreaPoint(byte[,] grid, AreaPoint point, uint count)
        {
            // The grid's first and second dimension sizes are passed along explicitly.
            return cd(grid, point.ToPoint(), count, grid.GetLength(0), grid.GetLength(1));
        }
    }
}
