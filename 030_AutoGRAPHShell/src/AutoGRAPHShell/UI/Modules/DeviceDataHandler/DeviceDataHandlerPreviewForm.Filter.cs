using DevExpress.XtraGrid.Views.Base;
using AutoGRAPHShell.Modules.DeviceDataHandler;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandlerPreviewForm
    {
        /// <summary>With "rows with errors only" checked, a parameter without errors is hidden.</summary>
        private void parametersGridView_CustomRowFilter(object sender, RowFilterEventArgs e)
        {
            if (!(showRowsWithErrorsOnlyItem.EditValue is bool errorsOnly) || !errorsOnly)
                return;
            var rows = parameterGridView.DataSource as DeviceParameterPresort[];
            if (rows == null || e.ListSourceRow < 0 || e.ListSourceRow >= rows.Length)
                return;
            e.Visible = !string.IsNullOrEmpty(rows[e.ListSourceRow].exceptions);
            e.Handled = true;
        }
    }
}
