// Stand-in for DevExpress (ShowDropDown): what opens an editor's drop-down list.
namespace DevExpress.XtraEditors.Controls
{
    public enum ShowDropDown
    {
        Never,
        SingleClick,
        DoubleClick
    }
}
