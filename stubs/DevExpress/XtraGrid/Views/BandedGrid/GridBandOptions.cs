// Stand-in for DevExpress (OptionsBand): what the user may do with a band.
namespace DevExpress.XtraGrid.Views.BandedGrid
{
    public class GridBandOptions
    {
        /// <summary>True: the band keeps its width when the view is resized.</summary>
        public bool FixedWidth { get; set; }
        /// <summary>Whether the user may drag the band.</summary>
        public bool AllowMove { get; set; } = true;
    }
}
