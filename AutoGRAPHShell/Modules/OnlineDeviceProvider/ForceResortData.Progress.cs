namespace AutoGRAPHShell.UI.Modules.OnlineDeviceProvider
{
    public partial class ForceResortData
    {
        /// <summary>Shows how many devices are checked, and their rows' new figures.</summary>
        private void UpdateRowProgress(int rowIndex)
        {
            prgDatasetProcessing.Value = System.Math.Min(rowIndex, prgDatasetProcessing.Maximum);
            dgdData.RefreshDataSource();
        }
    }
}
