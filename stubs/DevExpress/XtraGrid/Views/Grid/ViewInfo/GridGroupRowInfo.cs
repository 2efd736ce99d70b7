// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    /// <summary>A group row about to be drawn: its handle, the value it groups by and the text it shows.</summary>
    public class GridGroupRowInfo
    {
        public int RowHandle { get; set; }

        public object EditValue { get; set; }

        public string GroupText { get; set; }
    }
}
