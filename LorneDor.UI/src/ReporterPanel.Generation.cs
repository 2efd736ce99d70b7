/*
 * Handles the report tree's commands: adding and deleting reports, colouring group rows,
 * rebuilding the list from template folders, and running report generation on a background worker.
 * StartGeneration checks the preconditions, shows a UCWait panel and starts the worker. On the
 * worker, ProcessReportWork reloads the parameter tables, sets the document parameters and calls
 * StartReport. Progress goes back through ForwardReportProgress to OnReportProgressChanged, which
 * updates the wait panel unless MainAppWantClose has set isClosing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using FastReport;
using FastReport.Data;
using DevExpress.XtraTreeList;
using AGInterfaces.UI;
using System.IO;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraEditors;
using MsgPack.Serialization;
using DevExpress.XtraBars;

namespace LorneDor.UI
{
    public partial class ReporterPanel : AGInterfaces.UI.ModuleControl
    {
        /// <summary>
        /// Needs a tree node (the focused one, else the first root) before the dialog opens, so an
        /// empty tree does nothing. The new report's ID decides which node is focused afterwards.
        /// </summary>
        private void HandleAddReport(object sender, ItemClickEventArgs e)
        {
            TreeListNode selectedNode = tlReportsList.FocusedNode;
            // The nested if falls back to the first root only when nothing is focused.
            if (selectedNode == null)
                if (tlReportsList.Nodes.Count > 0)
                    selectedNode = tlReportsList.Nodes[0];
            if (selectedNode == null)
                return;

            string outMessage;

            AddNewReport f = new AddNewReport();
            shell.TranslateForm(f);
            f.ShowDialog();

            if (!f.IsOK)
                return;

            // The dialog may have changed focus, so the item is re-read from the focused node,
            // falling back to selectedNode when no node is focused.
            ReportItem selectedItem = this.GetFocusedReportItem();
            // The key stored in dateColumn is used to look up the report item for a node.
            if (selectedItem == null)
                selectedItem = ReportsList.GetItemByID((string)selectedNode.GetValue(dateColumn));
            if (selectedItem == null)
            {
                return;
            }

            string newID;
            // A selected group receives the new report as a child, while a selected report gets a
            // sibling under its ParentID. For example, selecting group G adds the report into G;
            // selecting report R under P adds it into P.
            if (selectedItem.IsGroup)
            {
                newID = ReportsList.AddNewItem(selectedItem.ReportID, f.ReportName, false, out outMessage);
            }
            else
            {
                newID = ReportsList.AddNewItem(selectedItem.ParentID, f.ReportName, false, out outMessage);
            }

            // A null or empty ID means AddNewItem failed, and outMessage then holds the text shown
            // to the user.
            if (string.IsNullOrEmpty(newID) == false)
            {
                tlReportsList.SetFocusedNode(tlReportsList.FindNodeByKeyID(newID));
            }
            else
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(outMessage);
            }
        }

        /// <summary>
        /// Recolours only the display column of rows whose item has reportType Group. The focused
        /// group row uses itemForeColor and other group rows use gridRowColor; report rows and rows
        /// with no item keep the default appearance.
        /// </summary>
        private void CustomDrawReportCell(object sender, DevExpress.XtraTreeList.CustomDrawNodeCellEventArgs e)
        {
            ReportItem reportItem = ReportsList.GetItemByID((string)e.Node.GetValue(dateColumn));

            if (reportItem == null)
                return;

            if (e.Column == displayColumn)
            {
                if (e.Node == tlReportsList.FocusedNode)
                {
                    if (reportItem.reportType == ReportType.Group)
                        e.Appearance.ForeColor = itemForeColor;
                    return;
                }

                if (reportItem.reportType == ReportType.Group)
                    e.Appearance.ForeColor = gridRowColor;
            }
        }

        private void DeleteSelectedReports(object sender, ItemClickEventArgs e)
        {
            var dr = DevExpress.XtraEditors.XtraMessageBox.Show(str_SureConfirmation, str_Confirmation, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dr == DialogResult.No)
                return;

            // Every selected node is processed, not only the focused one.
            TreeListMultiSelection selection = tlReportsList.Selection;

            List<ReportItem> reportItems = new List<ReportItem>();
            foreach (var node in selection)
            {
                ReportItem item = ReportsList.GetItemByID((string)node.GetValue(dateColumn));
                if (item == null)
                    continue;
                // Items of type Group bring their children from GetChildList before themselves.
                // Other IsGroup items are added without children.
                if (item.IsGroup == true)
                {
                    if(item.reportType == ReportType.Group)
                        reportItems.AddRange(ReportsList.GetChildList(item));
                }
                reportItems.Add(item);
            }
            // Distinct drops duplicates when a child is both selected and inside a selected group.
            // For example, G with children A and B plus a selected A gives A, B, G, A, which
            // becomes A, B, G.
            ReportsList.DeleteRecByList(reportItems.Select(i => i.ReportID).Distinct().ToList());

            // Focus moves to the first visible node, since the previously focused node may have
            // been deleted.
            if (tlReportsList.Nodes.Count > 0)
                tlReportsList.FocusedNode = tlReportsList.GetNodeByVisibleIndex(0);
        }

        private void ManageListSettings(object sender, ItemClickEventArgs e)
        {
            List<string> prevCountList;
            List<string> columnList;

            // Commits any pending cell edit first, so the settings read next include it.
            tlReportsList.PostEditor();

            // Visibility and operative-list settings are captured before the refill and restored
            // after it, so the rebuild keeps the user's choices.
            prevCountList = ReportsList.GetVisibleSettings();
            columnList = ReportsList.GetOperativeListSettings();

            // Uses the first entry of the shared module settings, cast with as.
            var modSettings = (shell.GetMySettings(SettingsType.Shared, ElementType.Module, Guid.Empty, InheritType.Definite)[0]) as ModComSettings;

            // Both template paths are recomputed on every call. The user path is resolved against
            // UserDataFolder, and the module path sits under ModulesFolder and ends with the
            // two-letter language code.
            userTemplatesPath = shell.GetAbsoluteFileName(shell.UserDataFolder, modSettings.UserTemplatesPath, true);
            moduleTemplatesPath = Path.Combine(new string[] { shell.ModulesFolder, ResourceStringTable.GetString(31407), ResourceStringTable.GetString(31454), shell.TwoLetterLang });

            // The localized strings are assigned to ReportsList before ReFillReportsList is
            // called.
            ReportsList.str_ReportAlreadyExists = str_ReportAlreadyExists;
            ReportsList.str_GroupAlreadyExists = str_GroupAlreadyExists;
            ReportsList.str_DynamicTripReport = str_DynamicTripReport;
            ReportsList.str_DynamicTabularReport = str_DynamicTabularReport;
            ReportsList.str_DynamicFinalReport = str_DynamicFinalReport;
            ReportsList.ReFillReportsList(moduleTemplatesPath, userTemplatesPath);
            ReportsList.SetVisibleSettings(prevCountList);
            ReportsList.SetOperativeReportsVisibility(columnList);
            tlReportsListRefresh(0);
        }

        /// <summary>
        /// Fetches the trip, tabular and final parameter dictionaries into fields on every call.
        /// They are loaded into the report's tables only when ReportDocument exists.
        /// ProcessReportWork calls this on the worker thread.
        /// </summary>
        public void RefreshAllParametersDataTables()
        {
            // Получим список параметров для группового отчета
            tripParameters = shell.Viewer.GetParametersDictionary(shell, DevPrmsType.Trip);

            // Получим список параметров для табличного группового отчета
            tabularParameters = shell.Viewer.GetParametersDictionary(shell, DevPrmsType.Tabular);

            // Получим список параметров для простого протокола
            finalParameters = shell.Viewer.GetParametersDictionary(shell, DevPrmsType.Final);

            if (ReportDocument != null)
            {
                // Загрузим данные в таблицы
                BasicReportGenerator.RefreshAllParametersDataTables(shell, ReportDocument, tripParameters, tabularParameters, finalParameters);
            }
        }

        private void ShowWaitPanel(AGInterfaces.UI.BackgroundWorkerWithToken bw)
        {
            // A new UCWait is created for each run and docked over the whole panel. It holds a
            // reference to the worker.
            progressWait = new UCWait();

            shell.TranslateForm(progressWait);
            progressWait.backgroundWorker = bw;
            progressWait.Dock = DockStyle.Fill;

            this.Controls.Add(progressWait);

            progressWait.BringToFront();
            progressWait.Visible = true;
            // Refresh paints the panel immediately, before the worker starts.
            progressWait.Refresh();
        }

        /// <summary>
        /// Generation starts only when a node is focused, allowRefresh is set, the item is not a
        /// group, and at least one data source is selected.
        /// </summary>
        private void StartGeneration(object sender, EventArgs e)
        {
            TreeListNode selectedNode = tlReportsList.FocusedNode;
            if (selectedNode == null) return;

            if (!allowRefresh) return;

            ReportItem reportItem = GetFocusedReportItem();
            if (reportItem.IsGroup) return;

            // Найдем источники данных и девайсы
            IEnumerable<Guid> selectedDSDevices = GetSelectedDataSourceIds();

            // With no data source, only a message is shown and the layout stays visible.
            if (selectedDSDevices is null || !selectedDSDevices.Any())
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(str_ChooseElements);
                return;
            }

            this.layoutControl.Visible = false;

            this.Cursor = Cursors.AppStarting;

            ShowWaitPanel(backgroundWorker);

            backgroundWorker.RunWorkerAsync();
        }

        private IEnumerable<Guid> GetSelectedDataSourceIds()
        {
            // The cast throws InvalidCastException if the viewer does not implement
            // IViewerProvider.
            return ((AGInterfaces.UI.ModuleProviders.IViewerProvider)shell.Viewer).GetSelectedDSDevices(true);
        }

        /// <summary>
        /// Runs on the background worker. Its return value is placed in e.Result for the worker's
        /// completion handling.
        /// </summary>
        private void ProcessReportWork(object sender, DoWorkEventArgs e)
        {
            environmentSettings.Progress += new FastReport.ProgressEventHandler(OnReportProgress);
            environmentSettings.StartProgress += new EventHandler(IgnoreEventA);
            environmentSettings.FinishProgress += new EventHandler(IgnoreEventB);

            ReportItem reportItem = this.GetFocusedReportItem();

            // Определим параметры генерации отчета
            var selectedDSDevices = this.GetSelectedDataSourceIds();

            ReportDocument.ConvertNulls = false;

            // Registered data is cleared before the tables are reloaded, so data from an earlier
            // run is not kept registered.
            ReportDocument.Dictionary.ClearRegisteredData();

            // Загрузим данные в таблицы
            this.RefreshAllParametersDataTables();

            ReportDocument.SetParameterValue("pDataSource", userTemplatesPath);
            ReportDocument.SetParameterValue(ResourceStringTable.GetString(31478), true);
            //
            // Вставим начало и окончане периода формирования отчета
            ReportDocument.SetParameterValue("pStartTime", timeSpan.startDateTime);
            ReportDocument.SetParameterValue("pEndTime", timeSpan.endDateTime);

            // Вызовем процедуру формирования
            e.Result = StartReport(shell, reportItem, ReportDocument, timeSpan, null, selectedDSDevices,
                mainTabs.ShowTabHeader == DevExpress.Utils.DefaultBoolean.False ? null : GetTabCheckedReportIds(additionalTabPage),
                mainTabs.ShowTabHeader == DevExpress.Utils.DefaultBoolean.False ? null : GetTabSelectedReportIds(additionalTabPage),
                keepSourceCheck.Checked, applyOffsetCheck.Checked ? (int)(decimal)intervalSpin.EditValue - 1 : -1,
                (AGInterfaces.SourceType)sourceTypeCombo.SelectedItem, ForwardReportProgress, progressWait, cancel: this.backgroundWorker.CancellationToken);
        }

        /// <summary>
        /// For a GroupReportProgressInfo, shows the group's name with a position from
        /// getProgressPosition scaled against 1000. Any other UserState is shown as text with
        /// position -1.
        /// </summary>
        void OnReportProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            var v = e.UserState as GroupReportProgressInfo;

            if (v != null)
            {
                var gesn = v.shellProvider.GetElementNodeInfo(ElementType.Group, v.guid);
                var devName = gesn.Name;

                if (progressWait != null && !isClosing)
                    progressWait.Progress(v.getProgressPosition(e.ProgressPercentage, 1000), devName, false);
            }
            else if (progressWait != null && !isClosing)
                progressWait.Progress(-1, e.UserState as string, true);
        }

        /// <summary>
        /// Passed to StartReport as its progress callback. ReportProgress raises ProgressChanged,
        /// which is handled by OnReportProgressChanged.
        /// </summary>
        private void ForwardReportProgress(int arg1, object arg2)
        {
            backgroundWorker.ReportProgress(arg1, arg2);
        }

        /// <summary>
        /// After this, progress updates no longer touch the wait panel.
        /// </summary>
        public void MainAppWantClose()
        {
            isClosing = true;
        }

        private void OnCellValueChanged(object sender, DevExpress.XtraTreeList.CellValueChangedEventArgs e)
        { 
            // Only edits in actionColumn notify operativeListChangedHandler, and the call is
            // skipped when no handler is set.
            if (e.Column == actionColumn)
            {
                if (operativeListChangedHandler != null)
                    operativeListChangedHandler();
            }
        }

        public void ReloadReport(string reportId)
        {
            ReportItem selectedItem = this.GetFocusedReportItem();

            if (selectedItem == null)
                return;

            // The reload happens only when the focused item is the report that changed; other IDs
            // are ignored.
            if (selectedItem.ReportID != reportId)
                return;

            this.LoadSelectedReport();
        }

        private void CancelShortcutIfUnfocused(object sender, ShortcutItemClickEventArgs e)
        {
            // Cancelling the shortcut when focus lies outside the panel limits shortcuts to while
            // it is active.
            if (!base.ContainsFocus)
            {
                e.Cancel = true;
            }
        }
    }
}
