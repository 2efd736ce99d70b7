// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraTreeList
{
    public enum HitInfoType
    {
        None,
        Empty,
        Cell,
        Column,
        RowIndicator,
        Button,
        Row,
        Indicator,
        MultiSelectBox,
        SelectImage,
        StateImage,
        ColumnButton,
        RowIndent,
        RowFooter
    }
}
