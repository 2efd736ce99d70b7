/*
 * Handles the trips panel's toolbar and popup events and exports the trips grid or tree list
 * through a DevExpress printing system. Most handlers end by calling ApplyCallback(Shell, false,
 * false, false) so the panel reapplies its current settings. ExportDocument chooses the tree list
 * or the grid from IsVisibleState and restores page settings shared in
 * AppStartup.PageSetupStorage, falling back to fixed defaults. It then adds a marginal header and
 * footer, exports to a temporary file and stores the page settings back. During a grid export
 * isDirty is true, so OnCustomColumnData gives formatted cell text in place of the progress string
 * until the export resets the flag.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Threading;
using DevExpress.Data;
using DevExpress.Data.ExpressionEditor;
using DevExpress.Printing;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Layout.ViewInfo;
using DevExpress.XtraGrid.Views.Card.ViewInfo;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Views.Card;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraPrinting;
using DevExpress.XtraTreeList.Nodes;

using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.TripsSelector;
using AutoGRAPHShell.UI.Controls;

namespace AutoGRAPHShell.UI.Modules.TripsSelector
{
    public partial class TripsSelectorPanel : ModuleControl
    {
        /// <summary>
        /// Walks the band tree depth first. A caption is rebuilt only when the band's Tag is an
        /// AGFixedBandInfo whose description is null or does not ask for an individual caption.
        /// Child bands are visited whether or not the parent's caption changed.
        /// </summary>
        public void UpdateBandsCaptions(GridBandCollection bandsCollection)
        {
            foreach (GridBand myBand in bandsCollection)
            {
                AGFixedBandInfo info = myBand.Tag as AGFixedBandInfo;
                if ((info != null) && ((info.description == null) || (!info.description.UseIndividualCaption)))
                    myBand.Caption = GetBandCaption(myBand, (info.description != null) && (info.description.UseDefaultSubCaption));
                if (myBand.Children.Count > 0)
                    UpdateBandsCaptions(myBand.Children);
            }
        }

        public void HideEditForm() { columnsEditForm.Close(); }
        
        #region Event handlers

        /// <summary>
        /// Unbound column values are served only on get requests. With isDirty false the cell shows
        /// ProgressString. During an export isDirty is true, so the list source index is turned
        /// into a row handle and formatted text is returned.
        /// </summary>
        private void OnCustomColumnData(object sender, CustomColumnDataEventArgs e)
        {
            if (!e.IsGetData)
                return;
            if (!isDirty)
                e.Value = ProgressString(bandedGridView, e, subscription);
            else
            {
                int handle = bandedGridView.GetRowHandle(e.ListSourceRowIndex);
                e.Value = FormatCellText(e.Column, handle, subscription);
            }
        }

        private void OnAppearanceReset(object sender, ItemClickEventArgs e)
        {
            // Back color is cleared only when one is set, and the panel is reapplied either way.
            AppearanceObject appearance = popupEditRepository.Appearance;
            if (appearance.BackColor != Color.Empty)
                appearance.BackColor = Color.Empty;

            UpdateAreaGroupItemState();

            ApplyCallback(Shell, false, false, false);
        }

        private void OnRefreshClick(object sender, ItemClickEventArgs e)
        {
            ApplyCallback(Shell, false, false, false);
        }

        /// <summary>
        /// The column-edit toggle switches two groups of items. While editing is checked, area
        /// grouping, group-by and column visibility are disabled and the area grouping editor is
        /// enabled. Unchecking reverses this.
        /// </summary>
        private void UpdateItemStates(object sender, ItemClickEventArgs e)
        {
            ApplyCallback(Shell, false, false, false);
            areaGroupItem.Enabled = !ColumnsEditItem.Checked;
            groupByItem.Enabled = !ColumnsEditItem.Checked;
            AreaGroupingEdit.Enabled = ColumnsEditItem.Checked;
            UpdateAreaGroupItemState();
            ColumnsVisibleItem.Enabled = !ColumnsEditItem.Checked;
        }

        /// <summary>
        /// For the main button, the option checks are tested in order one, two, three and the first
        /// checked one decides the action. If none is checked, nothing happens. The secondary
        /// button always exports HTML.
        /// </summary>
        internal void OnBarItemClick(object sender, AGBarEventArgs e)
        {
            TripsSelector tripsSelector = e.Module as TripsSelector;
            if (tripsSelector == null)
                return;
            object sender2 = sender;
            AGBarButton item = tripsSelector.mainButton;
            if (sender2 == item)
            {
                if (tripsSelector.optionCheckOne.Checked)
                    exportItem.PerformClick();
                else if (tripsSelector.optionCheckTwo.Checked)
                    ExportDocument(Extension.XLS);
                else if (tripsSelector.optionCheckThree.Checked)
                    ExportDocument(Extension.PDF);
            }
            else if (sender == tripsSelector.secondaryButton)
                ExportDocument(Extension.HTML);
        }

        private void OnPopupContainerPopup(object sender, CancelEventArgs e)
        {
            // The popup takes the editor's width, and its height is sized to the splitter rows.
            PopupContainerEdit editor = (PopupContainerEdit)sender;
            editor.Properties.PopupFormWidth = editor.Width;
            editor.Properties.PopupControl.Height = CalculatePopupHeight();
        }

        /// <summary>
        /// The height is the first row's height times a row count. It falls back to the list's own
        /// height when the list is empty or the row height is zero. For example, with a row height
        /// of 18 and a maximum count of 4, there are 5 rows and the height is 90. A count of 20 is
        /// capped to 15 rows, giving 270.
        /// </summary>
        private int CalculatePopupHeight()
        {
            if (splitterList.Items.Count <= 0)
                return splitterList.Height;
            Rectangle rect = splitterList.GetItemRectangle(0);
            int height = rect.Height;
            if (height == 0)
                return splitterList.Height;

            int maxCount = GetMaxSplitterCount();
            if (maxCount > 15)
                maxCount = 15;
            else
                maxCount += 1;

            return height * maxCount;
        }

        /// <summary>
        /// The result is the larger of the list's item count and the biggest Splitters count of any
        /// item.
        /// </summary>
        private int GetMaxSplitterCount()
        {
            int result = splitterList.ItemCount;
            foreach (TripSplitters item in splitterList.Items)
            {
                int current = item.Splitters.Count;
                if (current > result)
                    result = current;
            }
            return result;
        }

        private void OnSelectorChanged(object sender, EventArgs e)
        {
            RefreshSharerList();
        }

        void OnCheckListCloseUp(object sender, CloseUpEventArgs e)
        {
            // The closed-up editor shows the values of the checked items joined by single spaces.
            e.Value = GetCheckedItemsText();
            ApplyCallback(Shell, false, false, false);
        }

        string GetCheckedItemsText()
        {
            return string.Join(" ", sharerCheckList.Items.Where(x => x.CheckState == CheckState.Checked).Select(x => x.Value));
        }

        #endregion

        /// <summary>
        /// Each call adds handlers again, so calling this twice makes every item fire its handler
        /// twice.
        /// </summary>
        void SubscribeBarEvents()
        {
            printItem.ItemClick += OnFirstExtensionClick;
            closeItem.ItemClick += OnSecondExtensionClick;
            saveItem.ItemClick += OnSixthExtensionClick;
            loadItem.ItemClick += OnSeventhExtensionClick;
            refreshItem.ItemClick += OnFourthExtensionClick;
            resetItem.ItemClick += OnFifthExtensionClick;
            clearSelectionItem.ItemClick += OnThirdExtensionClick;
            deleteButtonItem.ItemClick += OnSecondaryActionClick;
            exportItem.ItemClick += OnPrimaryActionClick;
            deleteBandItem.ItemClick += OnEighthExtensionClick;
        }

        /// <summary>
        /// The tree list is exported in the visible state and the grid otherwise. Export stops
        /// early if the chosen source has no data. For the grid, isDirty makes the unbound columns
        /// give formatted text while the document is built.
        /// </summary>
        private void ExportDocument(Extension desK)
        {
            if (IsVisibleState)
            {
                if (treeList.DataSource == null)
                    return;
            }
            else
            {
                if (sharerArrays == null)
                    return;
                isDirty = true;
            }

            PrintingSystem ps = new PrintingSystem();
            // Scales the content so it fits one page wide.
            ps.Document.AutoFitToPagesWidth = 1;
            PrintableComponentLink pcl = new PrintableComponentLink(ps);
            if (IsVisibleState)
                pcl.Component = treeList;
            else
                pcl.Component = TripsGrid;
            // Page settings saved by an earlier export are reused. If the stored bytes cannot be
            // restored, the defaults from ConfigurePrintLink are applied.
            if (AppStartup.PageSetupStorage != null)
            {
                try
                {
                    using (MemoryStream stream = new MemoryStream(AppStartup.PageSetupStorage))
                    {
                        ps.PageSettings.RestoreFromStream(stream);
                    }
                }
                catch
                {
                    ConfigurePrintLink(pcl);
                }
            }
            else
                ConfigurePrintLink(pcl);

            pcl.CreateMarginalHeaderArea += OnCreateHeaderArea;
            pcl.CreateMarginalFooterArea += OnCreateFooterArea;

            pcl.CreateDocument();

            try
            {
                // The name is the temp folder plus a timestamp to the second, with no extension
                // added here.
                String tempFileName = String.Format(@"{0}\{1:yyyyMMddHHmmss}", Path.GetTempPath(), DateTime.Now);
                pcl.Export(desK, tempFileName, this);

                // The page settings are saved back after the export, so the next export starts
                // from them. Exceptions from the export or the save are caught and dropped, and
                // isDirty is still reset below.
                using (MemoryStream stream = new MemoryStream())
                {
                    ps.PageSettings.SaveToStream(stream);
                    AppStartup.PageSetupStorage = stream.ToArray();
                }
            }
            catch (Exception) { }
            if (!IsVisibleState)
                isDirty = false;
        }

        /// <summary>
        /// Landscape A4 with left and right margins of 5 and top and bottom margins of 70 and 40,
        /// in hundredths of an inch. The larger top margin leaves room for the marginal header.
        /// </summary>
        private static void ConfigurePrintLink(LinkBase pcl)
        {
            pcl.Landscape = true;
            pcl.Margins = new System.Drawing.Printing.Margins(5, 5, 70, 40);
            pcl.PaperKind = System.Drawing.Printing.PaperKind.A4;
        }

        /// <summary>
        /// No header is written while DeviceId is empty. Otherwise the header joins str_Trips, the
        /// current time and the device info from the shell.
        /// </summary>
        void OnCreateHeaderArea(object sender, CreateAreaEventArgs e)
        {
            if (DeviceId == Guid.Empty)
                return;

            string currentDevice = Shell.GetCurrentDeviceInfo(DeviceId);
            string headerText = String.Format("{0} {1} {2}", str_Trips, DateTime.Now, currentDevice);
            PrintableComponentLink link = sender as PrintableComponentLink;
            if (link != null)
                link.SetMarginalHeaderArea(e, headerText, null);
        }

        void OnCreateFooterArea(object sender, CreateAreaEventArgs e)
        {
            // The printing system replaces [Page #] and [Pages #] with the current page number and
            // the page total.
            if (sender is PrintableComponentLink link)
                link.SetMarginalFooterArea(e, strPage + " [Page #] " + strOf + " [Pages #]");
        }

        void OnCustomSummary(object sender, CustomSummaryEventArgs e)
        {
            // Summaries are finished only at the Finalize stage and only for total, not group,
            // summaries.
            CustomSummaryProcess process = e.SummaryProcess;
            if ((process == CustomSummaryProcess.Finalize) && (e.IsTotalSummary))
                PreperSummary(sender, e, sharerArray, footerFlags, subscription);
        }

        /// <summary>
        /// Does nothing while sharerArrays is null. Any running refresh thread is aborted first, so
        /// refreshThread only ever refers to the newest ExportToExcel run.
        /// </summary>
        private void RestartRefreshThread()
        {
            if (sharerArrays == null)
                return;
            Thread process = this.refreshThread;
            if (process != null)
                process.Abort();

            this.refreshThread = new Thread(ExportToExcel);
            this.refreshThread.Start();
        }
        
    }
}
