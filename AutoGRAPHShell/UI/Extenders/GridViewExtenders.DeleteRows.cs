using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;

namespace AutoGRAPHShell.UI.Extenders
{
    /// <summary>The member 030's copy of GridViewExtenders holds and 031's (the built one) lacks.</summary>
    public static partial class GridViewExtenders
    {
        internal static void DeleteSelectedRowsOnKey<T>(this GridView e, List<T> calParameters, KeyEventArgs key, Action<GridView> step = null)
        {
            if (calParameters == null) return;
            if (key.KeyCode == Keys.Insert)
            {
                e.ClearSelection();
                e.FocusedRowHandle = e.GetVisibleRowHandle(calParameters.Count);
                key.Handled = true;
                return;
            }
            if (key.KeyCode != Keys.Delete) return;
            var selectedRows = e.GetSelectedRows();
            var visibleIndex = e.GetVisibleIndex(e.FocusedRowHandle);
            e.BeginUpdate();
            for (int i = selectedRows.Length - 1; i >= 0; i--)
            {
                var gridRow = selectedRows[i];
                if (e.GetVisibleIndex(gridRow) < visibleIndex) visibleIndex -= 1;
                e.DeleteRow(gridRow);
            }
            if (visibleIndex >= calParameters.Count) visibleIndex = calParameters.Count - 1;
            e.FocusedRowHandle = e.GetVisibleRowHandle(visibleIndex);
            e.SelectRow(e.FocusedRowHandle);
            e.EndUpdate();
            if (step != null) step(e);
            // cancel "delete" of cell data
            key.Handled = true;
        }
    }
}
