using System;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards
{
    public partial class DrivingQualityUC
    {
        /// <summary>The page has no bottom or right panel; it opens on the tab it was left on.</summary>
        private void DrivingQualityUCLoad(object sender, EventArgs e)
        {
            SetBottomPanelVisibility(false);
            SetRightPanelVisibility(false);
            if (lastTabIndex >= 0 && lastTabIndex < tabControl.TabPages.Count)
                tabControl.SelectedTabPageIndex = lastTabIndex;
        }
    }
}
