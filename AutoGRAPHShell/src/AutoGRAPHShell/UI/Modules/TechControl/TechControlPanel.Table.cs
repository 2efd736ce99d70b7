namespace AutoGRAPHShell.UI.Modules.TechControl
{
    public partial class TechControlPanel
    {
        /// <summary>Builds the table of the inspected objects again from the data of the current device.</summary>
        private void RefreshTable()
        {
            customGridView.BeginUpdate();
            try
            {
                _dataTable.Rows.Clear();
                _dataTable.Columns.Clear();
                AddTodosRows();
                customGrid.DataSource = null;
                customGrid.DataSource = _dataTable;
            }
            finally
            {
                customGridView.EndUpdate();
            }
        }
    }
}
