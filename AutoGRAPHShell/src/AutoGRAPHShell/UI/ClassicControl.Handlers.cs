using DevExpress.XtraBars;
using DevExpress.XtraLayout.Utils;

namespace AutoGRAPHShell.UI
{
    public partial class ClassicControl
    {
        /// <summary>
        /// The device data panel shows one page at a time: the entries list page (DPReporter) or the
        /// trips list page (DPCard), following the checked button of the panel's bar.
        /// </summary>
        private void DevicePropsPage_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            if (e.Item == entriesListChangeBarButtonItem && entriesListChangeBarButtonItem.Checked)
            {
                DPReporter.Visible = true;
                DPCard.Visible = false;
                return;
            }
            if (e.Item == showTripsListButton && showTripsListButton.Checked)
            {
                DPCard.Visible = true;
                DPReporter.Visible = false;
            }
        }

        /// <summary>
        /// Hides the device data panel; showDevicePropsButton brings it back.
        /// </summary>
        private void baseViewButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            layoutControl1.BeginUpdate();
            layoutControl2.BeginUpdate();
            devicePropsSplitter.Visibility = LayoutVisibility.Never;
            devicePropsPanelControlItem.Visibility = LayoutVisibility.Never;
            showDevicePropsButton.Visibility = BarItemVisibility.Always;
            layoutControl2.EndUpdate();
            layoutControl1.EndUpdate();
        }
    }
}
