/*
 * Backs the stages grid's interactive behaviour. Focus changes are mapped back to the stage array
 * and pushed into the shared stagePosition. Selected rows can be copied as text or turned into
 * geofence elements with KML polylines or circles. Group row captions and exported labels resolve
 * a status the same way from stageData: a positive status n uses onStatusesInfo[n-1], and a status
 * of zero or less uses offStatusInfo[0] only when hideOffState is set. A one-shot timer defers a
 * column refresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using CustomColumnDisplayTextEventArgs = DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraLayout;

using AGInterfaces;
using AGInterfaces.UI;
using AGInterfaces.UI.ModuleProviders;
using AutoGRAPHShell.Modules.StagesViewer;
using AutoGRAPHShell.UI.Extenders;
using KML;

namespace AutoGRAPHShell.UI.Modules.StagesViewer
{
    public partial class StagesViewerControl : UserControl
    {
        /// <summary>
        /// Can be called repeatedly because the timer is nulled after disposal. The Tick handler is
        /// detached before Dispose so a pending tick cannot reach OnRefreshTick again.
        /// </summary>
        internal void StopRefreshTimer()
        {
            if (refreshTimer != null)
            {
                refreshTimer.Stop();
                refreshTimer.Tick -= OnRefreshTick;
                refreshTimer.Dispose();
                refreshTimer = null;
            }
        }

        private void OnRefreshTick(object sender, EventArgs e)
        {
            // Stopping first makes the timer one-shot, so each Start yields exactly one
            // RefreshColumns call.
            StopRefreshTimer();
            RefreshColumns(deviceParameterGroups, true, default(PositionType), true);
        }

        private void OnGroupFooterModeChanged(object sender, ItemClickEventArgs e)
        {
            // The menu items are checked in order and the first checked one wins. If none is
            // checked, the current footer mode is left as it is.
            if (groupFooterToggleItem.Checked)
                bandedGridView.OptionsView.GroupFooterShowMode = GroupFooterShowMode.Hidden;
            else if (groupFooterSummaryItem.Checked)
                bandedGridView.OptionsView.GroupFooterShowMode = GroupFooterShowMode.VisibleIfExpanded;
            else if (groupFooterCountItem.Checked)
                bandedGridView.OptionsView.GroupFooterShowMode = GroupFooterShowMode.VisibleAlways;
        }

        private void OnTreeListMouseUp(object sender, MouseEventArgs e)
        {
            TreeList tree = (TreeList)sender;

            // Only a click that pressed a node closes the popup, so scrolling or expanding inside
            // the tree keeps it open. The cast assumes the tree is hosted directly in a
            // PopupContainerControl.
            if (tree.State == TreeListState.NodePressed)
                ((PopupContainerControl)tree.Parent).OwnerEdit.ClosePopup();
        }

        private void OnTreeListKeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:

                    ((PopupContainerControl)((TreeList)sender).Parent).OwnerEdit.ClosePopup();

                    // Marking Enter handled keeps the key from reaching the owning editor after
                    // the popup closes. Other keys pass through untouched.
                    e.Handled = true;

                    break;
            }
        }

        private void OnFocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            UpdateSelectedStage();
        }

        private void UpdateSelectedStage()
        {
            // Does nothing unless the grid is bound to a StatusStage array, because the data
            // source row index is used to index that array.
            var stageExtArray = bandedGridView.DataSource as StatusStage[];
            if (stageExtArray != null)
            {
                var focusHandle = bandedGridView.FocusedRowHandle;
                if (focusHandle >= 0)
                {
                    // Converts the visual handle to the array index so sorting or grouping does
                    // not pick the wrong stage.
                    var dataSrcRow = bandedGridView.GetDataSourceRowIndex(focusHandle);
                    if (dataSrcRow < 0)
                        return;
                    // Moves the position only when it lies outside the stage's half-open file
                    // range. For a stage with startFileID 5 and endFileID 8, FileId 6 stays, while
                    // FileId 8 or 4 jumps to file 5 at the stage start time.
                    if (stageExtArray[dataSrcRow].startFileID > stagePosition.FileId ||
                        stagePosition.FileId >= stageExtArray[dataSrcRow].endFileID)
                    {
                        stagePosition.Set(stageExtArray[dataSrcRow].startFileID, stageExtArray[dataSrcRow].startDateTime);
                    }
                }
                else if (bandedGridView.IsValidRowHandle(focusHandle))
                {
                    // A negative valid handle is a group row, so the status is taken from its
                    // first child row and the position is set by that status alone.
                    var origRow = (StatusStage)bandedGridView.GetRow(bandedGridView.GetChildRowHandle(focusHandle, 0));
                    stagePosition.Set(origRow.Status);
                }
            }
        }

        private void CopySelectedRows(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var tmpResult = bandedGridView.GetSelectedRowsAsText(GetGridCellText);
            // Item1 is the row count and Item2 the text. When nothing was copied, the clipboard
            // and the popup are both left alone.
            if (tmpResult.Item1 != 0)
            {
                Clipboard.SetText(tmpResult.Item2);
                AppState.MainWindow.ShowPopup(str_Info, 
                    string.Format(str_CopiedRows, tmpResult.Item1) + Environment.NewLine + AutoGRAPHShell_x86.Properties.Resources.SelectExAllSortInterval, PopupType.Info, null);
            }
        }

        private void ExportSelectedStagesToKml(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The filter polyline reads the coordinates array, so that mode exits early when no
            // track is loaded.
            if (e.Item == addFilterItem && coordinates == null)
                return;
            Guid key = ((IViewerProvider)((IAutoGRAPHShell)Shell).Viewer).GetCurrentGSGroupOrGeoFence();
            GroupOrElementInfo elementNodeInfo = ((IAutoGRAPHShell)Shell).GetElementNodeInfo(ElementType.GEOFENCE, key);
            // When no geofence node matches the viewer's current key, the first node returned by
            // GetElementNodes is used instead.
            if (elementNodeInfo == null)
            {
                var elementNodes = ((IAutoGRAPHShell)Shell).GetElementNodes(ElementType.GEOFENCE, new Guid(), true);
                elementNodeInfo = elementNodes[0];
            }
            else if (elementNodeInfo.Type == GroupNodeType.Element)
                elementNodeInfo = elementNodeInfo.Parent;
            List<GroupOrElementInfo> list = new List<GroupOrElementInfo>();
            // Circle radius 10 and line exterior 5 are used when the bar edit values are not
            // decimals.
            int radius = 10;
            if (circleRadiusEditItem.EditValue is Decimal)
                radius = Decimal.ToInt32((Decimal)circleRadiusEditItem.EditValue);
            int width = 5;
            if (exteriorWidthEdit.EditValue is Decimal)
                width = Decimal.ToInt32((Decimal)exteriorWidthEdit.EditValue);
            foreach (int row in bandedGridView.GetSelectedRows())
            {
                var objRow = bandedGridView.GetRow(row);
                // Rows that are not StatusStage objects are skipped.
                if (objRow is StatusStage)
                {
                    StatusStage logStatus = (StatusStage)objRow;
                    if (logStatus.coordinates != Coordinates.Empty)
                    {
                        string text = string.Empty;
                        Color color = Color.Transparent;
                        int status = logStatus.Status;
                        int absIndex = logStatus.absIndex;
                        if (status > 0)
                        {
                            // Statuses beyond the table keep empty text and a transparent colour,
                            // but still get the Id suffix.
                            if (stageData.onStatusesInfo != null && status <= stageData.onStatusesInfo.Length)
                            {
                                text = stageData.onStatusesInfo[status - 1].description;
                                color = onStatusColors[status - 1];
                            }
                            text += string.Format("; Id={0}", logStatus.index);
                        }
                        else
                        {
                            if (hideOffState && stageData.offStatusInfo != null)
                            {
                                text = stageData.offStatusInfo[0].description;
                                color = offStatusColors[0];
                            }
                            // The suffix shows which on-stages this off period lies between. For
                            // index 3, a middle period gets "; Id=3-4", the last gets ";
                            // Id=3+All", and the first gets "; Id=4+". A single stage that is both
                            // first and last gets only "+All".
                            if (absIndex == 0)
                                text += absIndex == stageData.stagesInfoArray.Length - 1 ? "+All" : string.Format("; Id={0}+", logStatus.index + 1);
                            else if (absIndex == stageData.stagesInfoArray.Length - 1)
                                text += string.Format("; Id={0}+All", logStatus.index);
                            else
                                text += string.Format("; Id={0}-{1}", logStatus.index, logStatus.index + 1);
                        }
                        ElementNode element = new ElementNode(GroupNodeType.Element, text, elementNodeInfo);
                        ((IAutoGRAPHShell)Shell).AddMissingSettingsElement(element);
                        if (e.Item == addFilterItem)
                        {
                            List<KMLSinglePoint> kmlSinglePointList = new List<KMLSinglePoint>();
                            Coordinates empty = new Coordinates(-777d, -777d, 0d);

                            // Walks startPos to endPos inclusive. Both endpoints are always taken,
                            // and interior points only when they are marked Filtrated.
                            for (int i = logStatus.startPos; i <= logStatus.endPos; i++)
                            {
                                if ((logStatus.startPos >= i) || (i >= logStatus.endPos) || coordinateFiltrations[i] == CrdFiltration.Filtrated)
                                {
                                    var coords = coordinates[i];
                                    // Skips a point equal in 2D to the previous kept one. The
                                    // initial -777 value keeps the first point from being treated
                                    // as a repeat.
                                    if (!coords.Equals2D(empty))
                                    {
                                        kmlSinglePointList.Add(new KMLSinglePoint(coords.latitude, coords.longitude, 0.0));
                                        empty = coords;
                                    }
                                }
                            }

                            // A polyline needs at least two distinct points. Otherwise no shape is
                            // attached and the element is not added to the list.
                            if (kmlSinglePointList.Count > 1)
                            {
                                // The fill uses the status colour at alpha 128 and the outline
                                // uses the full colour.
                                KMLStyle style = new KMLStyle(Color.FromArgb(128, color), color, 4);
                                KMLPolyline poly = new KMLPolyline(element.GUID, element.Name, style, 
                                    kmlSinglePointList) { Exterior = width };

                                Shell.SetKMLObject(element, poly, style, ElementType.NONE);
                                list.Add(element);
                            }
                        }
                        else if (e.Item == linesItem)
                        {
                            // Circle mode places one point at the stage's own coordinates with the
                            // configured radius.
                            KMLStyle style = new KMLStyle(Color.FromArgb(128, color), color, 1);

                            KMLPoint point = new KMLPoint(style, element.GUID, element.Name, logStatus.coordinates.latitude, logStatus.coordinates.longitude) { Radius = radius };

                            Shell.SetKMLObject(element, point, style, ElementType.NONE);
                            list.Add(element);
                        }
                    }
                }
            }
            // Sends all new elements in one call, and only when at least one shape was created.
            if (list.Any())
                ((IAutoGRAPHShell)Shell).SetElementNodes(ElementType.GEOFENCE, list.ToArray());
        }

        private void OnCustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            string tmpText = default(string);

            // Only group rows are changed. Data cells keep their default text.
            if (e.IsForGroupRow)
            {
                var view = (GridView)sender;
                // groupRowFailed latches after the first exception, for example when the group
                // value is not an int. From then on every group row shows str_Error without
                // retrying.
                if (!groupRowFailed)
                {
                    try
                    {
                        var state = (int)e.Value;
                        if (state > 0)
                        {
                            if (stageData.onStatusesInfo != null && 
                                state <= stageData.onStatusesInfo.Length)
                                tmpText = stageData.onStatusesInfo[state - 1].description;
                        }
                        else
                        {
                            if (hideOffState && stageData.offStatusInfo != null)
                                tmpText = stageData.offStatusInfo[0].description;
                        }

                        // Without a status description, the caption shows only the child row
                        // count. With one, the description is followed by the count.
                        e.DisplayText = string.IsNullOrEmpty(tmpText) ?
                            string.Format("Всего {0} периодов", view.GetChildRowCount(e.GroupRowHandle)) :
                            string.Format("{0} - {1} периодов", tmpText, view.GetChildRowCount(e.GroupRowHandle));
                    }
                    catch
                    {
                        groupRowFailed = true;
                        e.DisplayText = str_Error;
                    }
                }
                else
                    e.DisplayText = str_Error;
            }
        }
    }
}
