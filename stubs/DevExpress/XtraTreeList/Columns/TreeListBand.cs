// Stand-in for DevExpress (TreeListBand): a band (captioned group of columns) of a tree list; bands can nest.
namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListBand
    {
        public string Name { get; set; }
        public string Caption { get; set; }
        public string ToolTip { get; set; }

        /// <summary>The bands nested under this one.</summary>
        public TreeListBandCollection Bands { get; } = new TreeListBandCollection();

        public TreeListBand()
        {
            Columns = new TreeListBandColumnCollection(this);
        }

        /// <summary>The columns shown under the band.</summary>
        public TreeListBandColumnCollection Columns { get; }
        public DevExpress.Utils.AppearanceObject AppearanceHeader { get; } = new DevExpress.Utils.AppearanceObject();
        /// <summary>Side the band is kept at while the tree scrolls sideways.</summary>
        public FixedStyle Fixed { get; set; }
        public TreeListOptionsBand OptionsBand { get; } = new TreeListOptionsBand();

        /// <summary>The band's width.</summary>
        public int Width { get; set; } = 75;
    }
}
