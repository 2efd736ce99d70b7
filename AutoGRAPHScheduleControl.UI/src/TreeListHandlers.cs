/*
 * Two DevExpress tree handlers. One stops nodes whose ParentID is Guid.Empty from collapsing; the
 * other lets a lookup popup accept a selection only when the chosen node is a category.
 */
using AutoGRAPHScheduleControl;
using System;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;

internal static class TreeListHandlers
{
    private static void tlCategoryGroup_BeforeCollapse(object sender, DevExpress.XtraTreeList.BeforeCollapseEventArgs e)
    {
        var N = (sender as DevExpress.XtraTreeList.TreeList).GetDataRecordByNode(e.Node) as AutoGRAPHScheduleControl.ENode;
        e.CanCollapse = N.ParentID != Guid.Empty;
    }

    private static void lkActivityCode_CloseUp(object sender, DevExpress.XtraEditors.Controls.CloseUpEventArgs e)
    {
        // Any popup close other than Normal rejects the value.
        e.AcceptValue = e.CloseMode == DevExpress.XtraEditors.PopupCloseMode.Normal;
        if (e.AcceptValue == false)
            return;

        var Nodes = (sender as DevExpress.XtraEditors.TreeListLookUpEdit).Properties.DataSource as AutoGRAPHScheduleControl.ENode[];
        // After a normal close, a null value is still accepted.
        if (e.Value == null)
            return;

        var kvpID = (Guid)e.Value;
        var kvpGN = Nodes.FirstOrDefault(g => g.ID == kvpID);
        // An ID not found in the data source is also accepted.
        if (kvpGN == null)
            return;

        e.AcceptValue = (kvpGN.Type == GroupNodeType.CATEGORY);
    }
}
