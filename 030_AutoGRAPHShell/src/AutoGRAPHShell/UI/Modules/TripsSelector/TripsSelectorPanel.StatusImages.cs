/*
 * Works out how this panel shows a parameter's switch status, and wires the panel's toolbar clicks
 * to export and refresh routines. A row's status code is read from an int array in sharerArrays,
 * stored at the parameter's creationIndex plus 5. Zero selects the off-status entry. A nonzero
 * value is a 1-based index into a status list, which comes from the parameter itself or, for
 * dynamic statuses, from a group table or one of the panel's shared switch lists. GetStatusImages
 * and GetStatusColor share this lookup: the first returns images with hues, the second a color.
 * TagObject pairs a parameter with its fixed-column info.
 */
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.TripsSelector;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Drawing;
using System.Windows.Forms;
using AutoGRAPHShell.Modules;
using AutoGRAPHShell.UI.Exporters;
using DevExpress.XtraEditors;
using static AutoGRAPHShell.Settings.FixedColumns.Preset;
using static AUTOGRAPHE.IOObject;
using AutoGRAPHShell.UI.Controls;

namespace AutoGRAPHShell.UI.Modules.TripsSelector
{
    public partial class TripsSelectorPanel : ModuleControl
    {
        #region Private members

        /// <summary>
        /// Leaves images and hues null when nothing matches. That happens with a missing off-status
        /// list, a status past the list end, an unhandled statuses kind, or an entry that is not
        /// the UI DevSwitchPrmStatusInfo subtype.
        /// </summary>
        private void GetStatusImages(DevPrmInfo prm, int index, out Image[] images, out int[] hues)
        {
            int status = 0;
            StatusesDefinedType statusesDefined = default(StatusesDefinedType);
            images = null;
            hues = null;
            // The status array sits five slots after the parameter's creationIndex in
            // sharerArrays, and index picks the row within it.
            status = ((int[])sharerArrays[prm.creationIndex + 5])[index];
            if (status == 0) {
                // Status 0 always uses the first off-status entry, whatever on-statuses are
                // defined.
                if (prm.offStatusInfo != null) {
                    AGInterfaces.UI.DevSwitchPrmStatusInfo offStatus = prm.offStatusInfo[0] as AGInterfaces.UI.DevSwitchPrmStatusInfo;
                    if (offStatus != null) {
                        images = offStatus.smallImages;
                        hues = offStatus.imageHues;
                    };
                };
                return;
            };
            if (prm.hasDynamicStatuses) {
                AGInterfaces.DevSwitchPrmStatusInfo[] statuses = null;
                statusesDefined = prm.onStatusesDefined;
                // Group-based kinds look up their list by parameter name. currentDevice and
                // currentDeviceSwitch use the panel's two shared lists. Any other kind leaves
                // statuses null, so no images are set.
                switch (statusesDefined) {
                    case StatusesDefinedType.defaultDevices: 
                    case StatusesDefinedType.readableIcons: 
                    case StatusesDefinedType.signalIcons: 
                    case StatusesDefinedType.spocComCenterPanels: 
                    case StatusesDefinedType.spocComCenterPanelsWithFailure: 
                    case StatusesDefinedType.spocComCenterPanelsWithBattery:
                    case StatusesDefinedType.spocReaderPanels: 
                        if (statusesByGroup != null) statusesByGroup.TryGetValue(prm.name, out statuses);
                    break;
                    case StatusesDefinedType.currentDevice: 
                        statuses = SwitchStatuses;
                    break;
                    case StatusesDefinedType.currentDeviceSwitch: 
                        statuses = SwitchStatusesAlt;
                    break;
                };
                // Statuses are 1-based: with five entries, status 3 reads statuses[2], and status
                // 6 fails the length check.
                if (statuses != null && status <= statuses.Length) {
                    AGInterfaces.UI.DevSwitchPrmStatusInfo statusInfo = statuses[status - 1] as AGInterfaces.UI.DevSwitchPrmStatusInfo;
                    if (statusInfo != null) {
                        images = statusInfo.smallImages;
                        hues = statusInfo.imageHues;
                        return;
                    };
                };
            } else {
                // Without dynamic statuses, the parameter's own on-status list is indexed the same
                // 1-based way.
                if (prm.onStatusesInfo != null && status <= prm.onStatusesInfo.Length) {
                    AGInterfaces.UI.DevSwitchPrmStatusInfo statusInfo = prm.onStatusesInfo[status - 1] as AGInterfaces.UI.DevSwitchPrmStatusInfo;
                    if (statusInfo != null) {
                        images = statusInfo.smallImages;
                        hues = statusInfo.imageHues;
                        return;
                    };
                };
            };
        }

        /// <summary>
        /// Returns the color for the current devPrm's status at row index. It returns 0 when there
        /// is no parameter, the row is out of range, or no entry matches. Unlike GetStatusImages,
        /// it reads color from the base status type, so no UI subtype cast is involved.
        /// </summary>
        private int GetStatusColor(int index)
        {
            StatusesDefinedType statusesDefined = default(StatusesDefinedType);
            DevPrmInfo prm = devPrm;
            if (prm != null) {
                // Same status array as in GetStatusImages: creationIndex plus 5 in sharerArrays.
                int[] statusValues = (int[])sharerArrays[devPrm.creationIndex + 5];
                // Negative or too-large rows fall through to return 0 instead of throwing.
                if (index >= 0 && statusValues.Length > index) {
                    int color = 0;
                    int status = statusValues[index];
                    if (status == 0) {
                        // An absent off-status list leaves the color at 0.
                        if (prm.offStatusInfo != null) color = prm.offStatusInfo[0].color; else {
                            return color;
                        };
                    } else if (prm.hasDynamicStatuses) {
                        AGInterfaces.DevSwitchPrmStatusInfo[] statuses = null;
                        statusesDefined = prm.onStatusesDefined;
                        switch (statusesDefined) {
                            case StatusesDefinedType.defaultDevices: 
                            case StatusesDefinedType.readableIcons: 
                            case StatusesDefinedType.signalIcons: 
                            case StatusesDefinedType.spocComCenterPanels: 
                            case StatusesDefinedType.spocComCenterPanelsWithFailure: 
                            case StatusesDefinedType.spocComCenterPanelsWithBattery:
                            case StatusesDefinedType.spocReaderPanels: 
                            {
                                // No group table loaded means color 0 for every group-based kind.
                                if (statusesByGroup == null) {
                                    return color;
                                };
                                statusesByGroup.TryGetValue(devPrm.name, out statuses);
                            }
                            break;
                            case StatusesDefinedType.currentDevice: 
                            {
                                statuses = SwitchStatuses;
                            }
                            break;
                            case StatusesDefinedType.currentDeviceSwitch: 
                            {
                                statuses = SwitchStatusesAlt;
                            }
                            break;
                        };
                        // Covers an unhandled kind, a name missing from the group table, and a
                        // status past the list end. For example, status 4 with three entries
                        // returns 0.
                        if (statuses == null || status > statuses.Length) {
                            return color;
                        };
                        color = statuses[status - 1].color;
                    } else {
                        if (prm.onStatusesInfo == null || status > prm.onStatusesInfo.Length) {
                            return color;
                        };
                        color = prm.onStatusesInfo[status - 1].color;
                    };
                    return color;
                };
            };
            return 0;
        }

        /// <summary>
        /// True when the item's boxed AreaGrouping equals the editor's current value. Both values
        /// are unboxed directly, so a null or differently typed EditValue throws.
        /// </summary>
        private bool IsAreaGroupingSelected(LookUpEditItem item)
        {
            if ((AreaGrouping)item.Value != (AreaGrouping)AreaGroupingEdit.EditValue) return false;
            return true;
        }

        /// <summary>
        /// True when the item's Guid differs from the one currently in moduleSelectorItem. Unboxing
        /// requires both values to be Guids.
        /// </summary>
        private bool IsPresetDifferent(LookUpEditItem item)
        {
            if ((Guid)item.Value == (Guid)moduleSelectorItem.EditValue) return false;
            return true;
        }

        /// <summary>
        /// Same test as IsAreaGroupingSelected: compares the item with AreaGroupingEdit's current
        /// value.
        /// </summary>
        private bool IsAreaGroupingChosen(LookUpEditItem item)
        {
            if ((AreaGrouping)item.Value != (AreaGrouping)AreaGroupingEdit.EditValue) return false;
            return true;
        }

        /// <summary>
        /// view is not used. The text comes from FormatCellText with the panel's subscription, the
        /// same formatter ExportToExcel hands to ExcelExporter.
        /// </summary>
        private string GetCellText(GridView view, GridColumn column, int rowHandle)
        {
            return FormatCellText(column, rowHandle, subscription);
        }

        /// <summary>
        /// Each numbered extension handler passes one fixed format to ExportDocument: First Excel,
        /// Second Pdf, Third Csv, Fourth Html, Fifth Mht, Sixth Rtf, Seventh Txt, Eighth Qvp.
        /// </summary>
        private void OnFirstExtensionClick(object sender, ItemClickEventArgs e)
        {
            ExportDocument(Extension.Excel);
        }

        private void OnSecondExtensionClick(object sender, ItemClickEventArgs e)
        {
            ExportDocument(Extension.Pdf);
        }

        private void OnSixthExtensionClick(object sender, ItemClickEventArgs e)
        {
            ExportDocument(Extension.Rtf);
        }

        private void OnSeventhExtensionClick(object sender, ItemClickEventArgs e)
        {
            ExportDocument(Extension.Txt);
        }

        private void OnFourthExtensionClick(object sender, ItemClickEventArgs e)
        {
            ExportDocument(Extension.Html);
        }

        private void OnFifthExtensionClick(object sender, ItemClickEventArgs e)
        {
            ExportDocument(Extension.Mht);
        }

        private void OnThirdExtensionClick(object sender, ItemClickEventArgs e)
        {
            ExportDocument(Extension.Csv);
        }

        /// <summary>
        /// Runs ExportFields rather than a document export.
        /// </summary>
        private void OnSecondaryActionClick(object sender, ItemClickEventArgs e)
        {
            ExportFields();
        }

        /// <summary>
        /// Restarts the refresh by calling RestartRefreshThread.
        /// </summary>
        private void OnPrimaryActionClick(object sender, ItemClickEventArgs e)
        {
            RestartRefreshThread();
        }

        private void OnEighthExtensionClick(object sender, ItemClickEventArgs e)
        {
            ExportDocument(Extension.Qvp);
        }

        private void ExportToExcel()
        {
            try
            {
                // The object from CreateAga2Obj(false) lives only for this export and is disposed
                // by the using block, even if ToExcel throws.
                using (var aga2Obj = ((AGInterfaces.IAutoGRAPHShell)Shell).CreateAga2Obj(false))
                    ExcelExporter.ToExcel(sharerArrays, sharers, bandedGridView, FormatCellText, aga2Obj);
            }
            catch (Exception ex) when (!(ex is System.Threading.ThreadAbortException))
            {
                // Any failure other than a thread abort is shown as a message box with only the
                // exception text. The filter keeps ThreadAbortException out of this handler.
                XtraMessageBox.Show(ex.Message);
            }
        }

        #endregion
    }

    /// <summary>
    /// Bundles a parameter description with its fixed-column info. The constructor stores both
    /// references as given, nulls included.
    /// </summary>
    public class TagObject
    {
        public DevPrmInfo devPrmInfo;
        public AGFixedColumnInfo agFixedColumnInfo;

        public TagObject(DevPrmInfo devPrmInfo, AGFixedColumnInfo agFixedColumnInfo)
        {
            this.devPrmInfo = devPrmInfo;
            this.agFixedColumnInfo = agFixedColumnInfo;
        }
    }
}
