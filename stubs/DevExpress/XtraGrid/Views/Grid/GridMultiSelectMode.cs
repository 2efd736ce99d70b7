// Stand-in for DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode: what a grid's multiple selection selects.
namespace DevExpress.XtraGrid.Views.Grid
{
    public enum GridMultiSelectMode
    {
        RowSelect,
        CellSelect,
        CheckBoxRowSelect
    }
}
