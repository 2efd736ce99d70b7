// Stand-in for DevExpress (CheckStyles): look of a check box.
namespace DevExpress.XtraEditors.Controls
{
    public enum CheckStyles
    {
        Standard,
        Radio,
        UserDefined,
        Inactive,
        Style5
    }
}
