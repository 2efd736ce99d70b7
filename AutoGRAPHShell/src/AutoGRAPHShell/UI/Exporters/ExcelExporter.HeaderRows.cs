using DevExpress.XtraGrid.Views.BandedGrid;

namespace AutoGRAPHShell.UI.Exporters
{
    public partial class ExcelExporter
    {
        /// <summary>
        /// The rows the grid's header takes: one for each level of nested bands (a band without children spans the
        /// rows down to the last).
        /// </summary>
        private static int GetHeaderRowCount(GridBandCollection bands)
        {
            int depth = 0;
            foreach (GridBand band in bands)
                if (band.Visible)
                    depth = System.Math.Max(depth, GetHeaderRowCount(band.Children) + 1);
            return depth;
        }
    }
}
