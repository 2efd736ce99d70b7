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
    }
}
