// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System;

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    /// <summary>Something happened to a band (its width changed).</summary>
    public class BandEventArgs : EventArgs
    {
        public BandEventArgs(GridBand band)
        {
            Band = band;
        }

        public GridBand Band { get; }
    }
}
