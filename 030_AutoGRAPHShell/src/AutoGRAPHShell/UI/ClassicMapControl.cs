/*
 * A map area that can show an indicator panel either left of or below the map, plus a chart strip
 * and a player strip, all switched from toolbar items. Toolbar handlers route every indicator
 * change through ToggleIndicators, which rearranges the layout items and moves the single
 * indicator panel between its two host panels. The two public fields carry the sizes the user last
 * gave the map and the left indicator column across these rearrangements, so a panel that is
 * hidden and shown again comes back at that size.
 */
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraLayout;
using DevExpress.XtraEditors;

namespace AutoGRAPHShell.UI
{
    /// <summary>
    /// Control for displaying a map, and any combination of associated charts, indicator views,
    /// and the device player container.
    /// </summary>
    public partial class ClassicMapControl : UserControl
    {
        #region Fields

        /// <summary>
        /// Last recorded width of the left indicator column; -1 means none recorded yet, so
        /// ToggleIndicators leaves the layout's own width alone.
        /// </summary>
        public int indWidth = -1;
        /// <summary>
        /// Last recorded height of the map item while indicators sit below it; -1 likewise means
        /// nothing to restore.
        /// </summary>
        public int mpHeight = -1;

        #endregion // Fields

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ClassicMapControl"/> class.
        /// </summary>
        public ClassicMapControl()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Button Integration

        private void ShowIndicatorsButton_CheckedChanged(object sender, ItemClickEventArgs e) => this.ToggleIndicators();

        /// <summary>
        /// Shared by the Left and Below radio items, so choosing either one re-runs the same layout
        /// logic.
        /// </summary>
        private void BelowLeftCheckedChanged(object sender, ItemClickEventArgs e)
        {
            this.ToggleIndicators();
            // Choosing a position while indicators are hidden would otherwise change nothing
            // visible, so the show button is clicked through code as well.
            if (!this.showIndicatorsButton.Checked)
            {
                this.showIndicatorsButton.PerformClick();
            }
        }

        private void ShowChartsButton_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            bool chartsActive = this.showChartsButton.Checked;

            // The graph item and its splitter are shown or hidden together, so the splitter never
            // remains above an empty slot.
            var visibility = chartsActive ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;

            // Begin layout update:
            this.mainLayoutControl.BeginUpdate();

            this.graphControlItem.Visibility = visibility;
            this.graphSplitter.Visibility = visibility;

            // End layout update:
            this.mainLayoutControl.EndUpdate();
        }

        #endregion // Button Integration

        #region Indicator View Dis/Appearance
        /// <summary>
        /// Sizes are read before any visibility changes, while the items are still shown, and
        /// reapplied only after EndUpdate once the new arrangement exists. Example: the user drags
        /// the left column to 180 pixels and picks Below, so indWidth becomes 180; picking Left
        /// again sets the column back to 180.
        /// </summary>
        private void ToggleIndicators()
        {
            // Get current mapControl height:
            if (this.ihControlItem.Visible)
            {
                this.mpHeight = (int)this.mControlItem.Height;
            }

            // Get current indicatorsPanel width:
            if (this.ivControlItem.Visible)
            {
                this.indWidth = (int)this.ivControlItem.Width;
            }
            
            // Begin layout update:
            this.mapLayoutControl.BeginUpdate();

            if (this.showIndicatorsButton.Checked)
            {
                if (this.leftCheckItem.Checked)
                {
                    this.ivControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                    this.ivSplitter.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                    this.ihControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    this.ihSplitter.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    // The same iPanel instance is moved between host panels, so its contents
                    // follow it rather than being rebuilt.
                    this.iPanel.Parent = this.leftIndicatorPanel;
                }
                else
                {
                    this.ivControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    this.iPanel.Parent = this.belowIndicatorPanel;
                    this.ihControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                    this.ivSplitter.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    this.ihSplitter.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                }
            }
            else
            {
                // With indicators off, both arrangements are hidden, and iPanel keeps whichever
                // host it last had.
                this.ivControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                this.ivSplitter.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                this.ihControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                this.ihSplitter.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            }

            // End layout update:
            this.mapLayoutControl.EndUpdate();

            // Adjust Map height
            if (this.ihControlItem.Visible && mpHeight >= 0)
            {
                this.mControlItem.Height = this.mpHeight;
            }

            // Adjust Indicator width if Indicators to be displayed on left side:
            if (this.ivControlItem.Visible && indWidth >= 0)
            {
                this.ivControlItem.Width = this.indWidth;
            }
        }
        #endregion // Indicator View Dis/Appearance

        #region Cleanup

        /// <summary>
        /// Clean up all resources used by the <see cref="ClassicMapControl"/> instance.
        /// </summary>
        /// <param name="disposing">Indicates whether the object is being disposed.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion
    }
}
