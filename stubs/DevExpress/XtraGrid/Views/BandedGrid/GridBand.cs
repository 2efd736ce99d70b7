// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraGrid.Views.BandedGrid
{
    /// <summary>A header over a group of columns of a banded view; bands nest (Children, ParentBand).</summary>
    public class GridBand
    {
        public GridBand()
        {
            Columns = new GridBandColumnCollection(this);
            Children = new GridBandCollection(this);
        }

        public string Name { get; set; }
        public string Caption { get; set; }
        public string ToolTip { get; set; }
        public object Tag { get; set; }
        public bool Visible { get; set; } = true;
        public int VisibleIndex { get; set; }
        public int Width { get; set; } = 75;
        public GridBand ParentBand { get; internal set; }
        public GridBandColumnCollection Columns { get; }
        public GridBandCollection Children { get; }

        /// <summary>Whether bands nest under this one.</summary>
        public bool HasChildren => Children.Count > 0;
    
        /// <summary>How the band's header is painted.</summary>
        public DevExpress.Utils.AppearanceObject AppearanceHeader { get; } = new DevExpress.Utils.AppearanceObject();

        public GridBandOptions OptionsBand { get; } = new GridBandOptions();

        /// <summary>The side the band is fixed to while the others scroll.</summary>
        public DevExpress.XtraGrid.Columns.FixedStyle Fixed { get; set; }
        /// <summary>The picture of the header (from the view's Images) and where it stands.</summary>
        public int ImageIndex { get; set; } = -1;
        public System.Drawing.StringAlignment ImageAlignment { get; set; }

        /// <summary>How deep the band is nested (0: a top band).</summary>
        public int BandLevel => ParentBand == null ? 0 : ParentBand.BandLevel + 1;
}
}
