// Stand-in for DevExpress (OptionsBand): what the user may do with a band.
namespace DevExpress.XtraGrid.Views.BandedGrid
{
    public class GridBandOptions
    {
        /// <summary>True: the band keeps its width when the view is resized.</summary>
        public bool FixedWidth { get; set; }

        /// <summary>The user may resize the band (the stand-in's bands are not resized).</summary>
        public bool AllowSize { get; set; } = true;

        /// <summary>Whether the user may drag the band.</summary>
        public bool AllowMove { get; set; } = true;
    }
}
