using System.Linq;
using DevExpress.XtraBars;
using DevExpress.XtraTab;

namespace AutoGRAPHShell.UI.Modules.StagesViewer
{
    // Written: the panel's UpdateSwitchViewModeVisiblity, which RebuildTabs and the settings handler call and neither copy holds.
    public partial class StagesViewerPanel
    {
        /// <summary>
        /// The bar of tab switches shows when more than one stage tab is shown; the switch of the selected tab is checked
        /// (the switches are one group).
        /// </summary>
        private void UpdateSwitchViewModeVisiblity()
        {
            if (barManager.Bars.Count == 0)
                return;
            Bar bar = barManager.Bars[0];
            bar.Visible = tabElementStages.TabPages.Cast<XtraTabPage>().Count(page => page.PageVisible) > 1;
            foreach (LinkPersistInfo link in bar.LinksPersistInfo)
                if (link.Item is BarCheckItem item && item.Tag is int index)
                    item.Checked = index == tabElementStages.SelectedTabPageIndex;
        }
    }
}
