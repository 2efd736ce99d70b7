/*
 * Column preset enum and callback signatures for the element selector tree list. The highlight
 * callback receives a TreeListColumn and a flag that asks for its appearance to be reset.
 */
using DevExpress.XtraTreeList.Columns;

namespace AutoGRAPHShell.UI.Modules.ElementSelector
{
    public enum ColumnsPresets
    {
        FixedColumns,
        AllParametertsColumns,
        Empty
    }

    public delegate void OnChangeColumnDelegate();

    public delegate void OnChangePresetsDelegate(ColumnsPresets preset);

    public delegate void OnHighlightDelegate(TreeListColumn column, bool resetAppearance);

    public delegate void OnSaveDelegate();
}
