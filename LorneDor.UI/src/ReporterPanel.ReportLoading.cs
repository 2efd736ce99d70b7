/*
 * Restores and saves the panel's view settings, switches the report list between a plain and an
 * editing layout, and loads the focused report's template after focus has stayed still for 300 ms.
 * OnTimerTick is the one-shot end of the timer that EnsureTimerRunning restarts. It calls
 * LoadSelectedReport, which builds a new ReportDocument and loads the template text. It then
 * refreshes parameter tables and runs the template's queries, and turns three optional report
 * parameters into AdditionalReportSettings, which ApplyAdditionalSettings maps onto the offset,
 * interval and keep-source editors. When the template has a visible dialog page, its controls are
 * hosted in filterPanel on an extra tab.
 */
using AGInterfaces;
using AGInterfaces.UI;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using FastReport;
using FastReport.Dialog;
using FastReport.Utils;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace LorneDor.UI
{
    public partial class ReporterPanel : ModuleControl
    {
        /// <summary>
        /// Any settings object that is not a ViewSettings, null included, is ignored.
        /// </summary>
        private void ApplySettings(object sender, ControlSettingsEventArgs e)
        {

            if (!(e.SettingsObject is ViewSettings settings))
                return;

            visibleList = settings.VisibleList;
            focusedGuid = settings.FocusedGuid;
            PeriodLookUp.EditValue = settings.mode;
            // Stored dates are applied only in Manual mode and before UpdateTimeSpan, so the
            // recomputed span uses them; in other modes the period comes from the mode alone.
            if (settings.mode == TimeSpanMode.Manual)
                SetEditValues(settings.startDateTime, settings.endDateTime);
           UpdateTimeSpan();
            lastReportId = settings.LastReportID;
            primaryNameList = settings.tripsReportCheckedList;
            secondaryNameList = settings.tabularReportCheckedList;
           ReportsList.SetOperativeReportsVisibility(settings.OperativeVisibleList);
        }

        private void SaveSettings(object sender, ControlSettingsEventArgs e)
        {
            if (!(e.SettingsObject is ViewSettings settings))
                return;
            // Commits any pending in-cell edit so that GetVisibleSettings reads the current check
            // states.
            tlReportsList.PostEditor();
            settings.VisibleList = ReportsList.GetVisibleSettings();
            settings.FocusedGuid = focusedGuid;
            settings.mode = (TimeSpanMode)PeriodLookUp.EditValue;
            // In non-Manual modes the dates already held by the settings object are left as they
            // were.
            if (settings.mode == TimeSpanMode.Manual)
            {
                settings.startDateTime = timeSpan.startDateTime;
                settings.endDateTime = timeSpan.endDateTime;                
            }
            // With no focused node, LastReportID keeps whatever value the settings object already
            // had.
            if (tlReportsList.FocusedNode != null)
                settings.LastReportID = (string)tlReportsList.FocusedNode.GetValue(dateColumn);
            settings.tripsReportCheckedList = primaryNameList;
            settings.tabularReportCheckedList = secondaryNameList;
            settings.OperativeVisibleList = ReportsList.GetOperativeListSettings();
            
        }

        /// <summary>
        /// FilterButton.Down selects the editing layout: five toolbar items shown, column headers
        /// on, and the description, action and detail columns placed at indices 1 to 3. Otherwise
        /// all of these are hidden. The focused report's dateColumn value is kept in lastReportId
        /// before tlReportsListRefresh(0) rebuilds the list.
        /// </summary>
        private void OnToggleItemClick(System.Object e, DevExpress.XtraBars.ItemClickEventArgs xtraFormClosingEventArgs)
        {
            
            tlReportsList.PostEditor();
            if (tlReportsList.FocusedNode != null)
            {
                lastReportId = (String)tlReportsList.FocusedNode.GetValue(dateColumn);
            }
            editButton.Visibility = deleteButton.Visibility = designItem.Visibility = exportButton.Visibility = pinItem.Visibility = FilterButton.Down ? BarItemVisibility.Always : BarItemVisibility.Never;
            // A VisibleIndex of -1 hides the column.
            descriptionColumn.VisibleIndex = FilterButton.Down ? 1 : -1;
            actionColumn.VisibleIndex = FilterButton.Down ? 2 : -1;
            detailColumn.VisibleIndex = FilterButton.Down ? 3 : -1;
            tlReportsList.OptionsView.ShowColumns = FilterButton.Down;
            tlReportsListRefresh(0);

        }


        /// <summary>
        /// Creates the timer on first use; Stop then Start restarts the 300 ms wait, so bursts of
        /// calls give a single tick. Calls at 0, 200 and 400 ms give one tick at about 700 ms.
        /// </summary>
        private void EnsureTimerRunning()
        {
            
            if (refreshTimer == null)
            {
                refreshTimer = new System.Windows.Forms.Timer();
                refreshTimer.Tick += new EventHandler(OnTimerTick);
                refreshTimer.Interval = 300;
            }
            refreshTimer.Stop();
            refreshTimer.Start();
        }

         /// <summary>
         /// Does nothing when no timer exists; after it, the next EnsureTimerRunning builds a new
         /// timer and subscribes OnTimerTick again.
         /// </summary>
         internal void StopTimer()
        {
            if (refreshTimer == null)
                return;
            refreshTimer.Stop();
            refreshTimer.Tick -= OnTimerTick;
            refreshTimer = null;
        }


        /// <summary>
        /// Returns only the file name, without the directory, of the first entry Directory.GetFiles
        /// returns for the pattern, or an empty string when nothing matches.
        /// </summary>
        private static String FindFirstFileName(string path, string name)
        {
            var rc = Directory.GetFiles(path,name);

            if (!rc.Any())
                return string.Empty;

            return Path.GetFileName(rc[0]);
        }

        private void OnTimerTick(Object e, System.EventArgs eventargs)
        {

            // The timer is stopped first, so each restart of EnsureTimerRunning gives at most one
            // load.
            StopTimer();
            if (tlReportsList.FocusedNode == null)
                return;
            // A reload is skipped only when the last loaded node is baselineNode and the same node
            // id is still focused; any other node is reloaded even if focus did not move.
            if (lastFocusedNode != null && lastFocusedNode == baselineNode)
            {
                if (tlReportsList.FocusedNode.Id == lastFocusedNode.Id)
                    return;
            }
            


            // Recorded before loading so the next tick compares against this node.
            lastFocusedNode = tlReportsList.FocusedNode;
            LoadSelectedReport();
        }


        /// <summary>
        /// Loads the current report.
        /// </summary>
        private void LoadSelectedReport()
        {
            Stopwatch sw = Stopwatch.StartNew();
                      
            // Re-enabled for every load; ApplyAdditionalSettings may lock them again when the
            // template fixes their values.
            applyOffsetCheck.Enabled = intervalSpin.Enabled = keepSourceCheck.Enabled = true;
            DevExpress.XtraEditors.PanelControl zone = filterPanel;
           
            var reportClass = GetFocusedReportItem();
            if (reportClass != null)
            {
                // A new empty Report replaces the previous document for every focused item, groups
                // and template-less items included.
                ReportDocument = new Report();
                if (String.IsNullOrEmpty(reportClass.TemplateName))
                {
                    // Without a template, only a non-group Executable item enables edit and
                    // design; the method returns before the cursor change and the timing log.
                    if (!reportClass.IsGroup && reportClass.reportType == ReportType.Executable) 
                    {
                        editButton.Enabled = true;
                        designItem.Enabled = true;
                    }
                    allowRefresh = true;
                    return;
                }
                
                Cursor = System.Windows.Forms.Cursors.WaitCursor;

                editButton.Enabled = reportClass.reportType == ReportType.Executable;
                designItem.Enabled = reportClass.reportType == ReportType.Executable;
                // Only Tabular and Executable items load a template; other types keep the empty
                // Report and leave the tabs as they were.
                if (reportClass.reportType == ReportType.Tabular || reportClass.reportType == ReportType.Executable)
                {
                    try
                    { 
                        // The text from FixOldDataSets is parsed first. A FormatException falls
                        // back to loading the template file by name, and any other failure, or a
                        // failed fallback, clears the document and sets allowRefresh to false.
                        string repLoad = reportClass.FixOldDataSets(); 
                        ReportDocument.FileName = reportClass.TemplateName; 
                        ReportDocument.LoadFromString(repLoad); 
                        allowRefresh = true; 
                    } 
                    catch (FormatException)
                    { 
                        try { ReportDocument.Load(reportClass.TemplateName); 
                            allowRefresh = true; 
                        } 
                        catch (Exception) 
                        { ReportDocument.Clear(); 
                            allowRefresh = false; 
                        } 
                    }
                    catch (Exception) 
                    { 
                        ReportDocument.Clear(); 
                        allowRefresh = false; 
                    }
                    // Parameter tables are refreshed even after a failed load, but SQL queries run
                    // only for a loaded template.
                    BasicReportGenerator.RefreshAllParametersDataTables(shell, ReportDocument, tripParameters, tabularParameters, finalParameters); 
                    if (allowRefresh) 
                        runSqlQueries(ReportDocument,reportClass.TemplateName,shell.ShellFolder);
                    // Defaults are optimization on, splitter -1 and maps -1. A present but
                    // unparsable value is replaced by TryParse's false or 0, so a splitter value
                    // of "abc" becomes 0, which locks the offset editors with interval 1.
                    bool EnableOptimization = true;
                    var par = ReportDocument.GetParameter(AdditionalReportSettings.OptimizationParameterName);
                    if (par != null)
                        Boolean.TryParse(par.Expression, out EnableOptimization);

                    int fixedSplitterIndex = -1;
                    par = ReportDocument.GetParameter(AdditionalReportSettings.FixedTripSplitterIndexParameterName);
                    if (par != null)
                        Int32.TryParse(par.Expression, out fixedSplitterIndex);

                    int fixedMaps = -1;
                    par = ReportDocument.GetParameter(AdditionalReportSettings.FixedLoadMapsParameterName);
                    if (par != null)
                        Int32.TryParse(par.Expression, out fixedMaps);

                    var additionalReportSettings = new AdditionalReportSettings(EnableOptimization, fixedSplitterIndex, fixedMaps);
                    ApplyAdditionalSettings(additionalReportSettings);
                    // The parsed settings are also kept on the report item itself.
                    reportClass.AdditionalReportSettings = additionalReportSettings;

                    if (allowRefresh && ReportDocument.HasDialogs)
                    {
                      
                        // Previously hosted dialog controls are removed before the new page's
                        // controls are added.
                        zone.Controls.Clear();
                        // Only the first visible DialogPage is used. It is hidden in the report
                        // before Prepare, and its controls are shown in the panel instead.
                        DialogPage currentPage = ReportDocument.AllObjects.OfType<DialogPage>()
                                .Select(x => (DialogPage) x)
                                .FirstOrDefault(x => x.Visible);
                        if (currentPage != null)
                        {
                           
                            mainTabs.ShowTabHeader = DevExpress.Utils.DefaultBoolean.True;
                            // The tab caption falls back to str_AdditionalFormCaption when the
                            // page has no text.
                            additionalTabPage.Text = String.IsNullOrEmpty(currentPage.Text) ? str_AdditionalFormCaption : currentPage.Text;
                            currentPage.Visible = false;

                            try
                            {
                                // Parameters are set before Prepare so the prepared report and the
                                // page's load event see the current period and group path.
                                ReportDocument.SetParameterValue("CurrentGroupName", userTemplatesPath);
                                ReportDocument.SetParameterValue("ene", false);
                                ReportDocument.SetParameterValue("StartPeriod", timeSpan.startDateTime);
                                ReportDocument.SetParameterValue("EndPeriod", timeSpan.endDateTime);
                                // Progress display is off only during preparation; the finally
                                // block turns it back on even when preparation throws.
                                environmentSettings.ReportSettings.ShowProgress = false;

                                // Adds the two assembly names only when absent, so repeated loads
                                // never duplicate them.
                                var referencedAssemblies = ReportDocument.ReferencedAssemblies.ToList();
                                if (!referencedAssemblies.Contains("MapsterMapper")) referencedAssemblies.Add("MapsterMapper");
                                if (!referencedAssemblies.Contains("Accord.Statistics")) referencedAssemblies.Add("Accord.Statistics");
                                ReportDocument.ReferencedAssemblies = referencedAssemblies.ToArray();

                                ReportDocument.Prepare();
                                // The page's load event runs after Prepare, with two null
                                // arguments.
                                ReportDocument.InvokeEvent(currentPage.LoadEvent, new object[2]);

                            }
                            catch (Exception ex)
                            {
                                // A failure is only logged; the page's controls are still hosted
                                // below.
                                shell.Logger.LogDebug("Report preparation failed: " + ex);
                            }
                            finally
                            {
                                environmentSettings.ReportSettings.ShowProgress = true;
                            }


                            foreach (DialogControl control in currentPage.Controls)
                            {
                                // Controls named panel1 or checkbutton111, compared
                                // case-insensitively, are left out; every other control has its
                                // events wired and its WinForms control added to the panel.
                                if (control.Name.ToLower() != "panel1")
                                {
                                    if (control.Name.ToLower() != "checkbutton111")
                                    {
                                        WireDialogControlEvents(control);
                                        zone.Controls.Add(control.Control);
                                    }

                                }
                            }

                        }
                        else if (mainTabs.ShowTabHeader == DevExpress.Utils.DefaultBoolean.True)
                        {
                            // Without a visible dialog page, the extra tab is hidden and the
                            // default tab selected, but only if the header is currently shown.
                            mainTabs.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
                            mainTabs.SelectedTabPage = defaultTabPage;
                        }
                    }
                    else if (mainTabs.ShowTabHeader == DevExpress.Utils.DefaultBoolean.True)
                    {
                        mainTabs.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
                        mainTabs.SelectedTabPage = defaultTabPage;
                    }
                }
            }
            else
            {
                // With no focused report item, edit and design are disabled.
                editButton.Enabled = false;
                designItem.Enabled = false;
            }

            Cursor = System.Windows.Forms.Cursors.Default;
            // Logs the elapsed time of the load.
            shell.Logger.LogDebug("Report loading time: " + sw.Elapsed); }

        /// <summary>
        /// A negative FixedTripSplitterIndex leaves the offset and interval editors to the user,
        /// keeping their current values. 0 forces the offset off with interval 1, and a positive
        /// value forces it on with that interval: 5 gives checked, interval 5, both locked.
        /// FixedLoadMaps works the same way: negative leaves keepSourceCheck free, 0 forces it
        /// unchecked and a positive value forces it checked, both locked.
        /// </summary>
        private void ApplyAdditionalSettings(AdditionalReportSettings settings)
        {
            if (settings.FixedTripSplitterIndex < 0)
            {
                applyOffsetCheck.Enabled = intervalSpin.Enabled = true;
            }
            else if (settings.FixedTripSplitterIndex == 0)
            {
                applyOffsetCheck.Enabled = intervalSpin.Enabled = false;
                applyOffsetCheck.Checked = false;
                intervalSpin.EditValue = 1;
            }
            else
            {
                applyOffsetCheck.Checked = true;
                applyOffsetCheck.Enabled = intervalSpin.Enabled = false;
                intervalSpin.EditValue = settings.FixedTripSplitterIndex;
            }

            if (settings.FixedLoadMaps < 0)
                keepSourceCheck.Enabled = true;
            else if (settings.FixedLoadMaps == 0)
            {
                keepSourceCheck.Enabled = false;
                keepSourceCheck.Checked = false;
            }
            else
            {
                keepSourceCheck.Enabled = false;
                keepSourceCheck.Checked = true;
            }
        }
    }
}
