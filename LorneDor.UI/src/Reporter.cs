/*
 * Plugs a reporting module into the host shell: it supplies a ribbon button, two panels and the
 * module's settings controls. It also passes change notifications between the two panels. Most
 * methods expect the report panel at index 0 and the operative-report panel at index 1 of
 * GetMyPanels, which is the order GetModuleControls returns them in. Initialize copies localized
 * strings into static fields shared by the scheduling classes. FireChanges reacts to module
 * settings: it resolves the template folders, refills the static reports list, pushes style and
 * export settings to the panels and rebuilds a timer that runs the scheduled task list every 3
 * seconds. Static helpers build FastReport style collections from a main colour and a secondary
 * colour.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Resources;
using System.Threading;
using System.Windows.Forms;

using AGInterfaces;
using AGInterfaces.UI;

using DevExpress.XtraGrid;
using Timer = System.Timers.Timer;
using ElapsedEventArgs = System.Timers.ElapsedEventArgs;
using ElapsedEventHandler = System.Timers.ElapsedEventHandler;
using LorneDor.UI.Properties;
using DevExpress.XtraGrid.Columns;
using FastReport;
using DevExpress.XtraGrid.Views.Grid;
using Font = System.Drawing.Font;
using Style = FastReport.Style;

namespace LorneDor.UI
{
    public partial class Reporter : LorneDor.Reporter, AGInterfaces.UI.IAutoGRAPHModule, AGInterfaces.UI.IViewer, IBarItems, ITripsSelectorComputing
    {
        /// <summary>
        /// Backing delegate for BarItemsChanged; it is changed only through the compare-exchange
        /// loops in the accessors below.
        /// </summary>
        private EventHandler barItemsChanged;
        /// <summary>
        /// Recreated on every GetModuleBarItems call, so it holds the most recently built button.
        /// </summary>
        private AGBarButton ribbonButton;
        /// <summary>
        /// A System.Timers timer raises Elapsed on a thread-pool thread, not the UI thread; it is
        /// null while no scheduler is running.
        /// </summary>
        private Timer timer;
        /// <summary>
        /// Task list rebuilt from settings in FireChanges and processed on each timer tick.
        /// </summary>
        private SheduledTasksList lst;

        public event EventHandler BarItemsChanged
        {
            add
            {
                // Lock-free add: read the field, build a combined delegate, then swap it in only
                // if the field still holds the value that was read.
                EventHandler prevHandler;
                EventHandler currHandler = this.barItemsChanged;
                do
                {
                    prevHandler = currHandler;
                    EventHandler newHandler = (EventHandler)Delegate.Combine(prevHandler, value);
                    // CompareExchange returns the field's value before the swap; if another thread
                    // changed it meanwhile, that differs from prevHandler and the loop retries
                    // with the newer delegate. Delegates are immutable, so a failed attempt leaves
                    // nothing half-changed.
                    currHandler = Interlocked.CompareExchange(ref this.barItemsChanged, newHandler, prevHandler);
                } while (currHandler != prevHandler);
            }
            remove
            {
                EventHandler prevHandler;
                EventHandler currHandler = this.barItemsChanged;
                do
                {
                    prevHandler = currHandler;
                    // Delegate.Remove returns the input unchanged when value is absent and null
                    // when the last handler is removed, so unsubscribing twice does no harm.
                    EventHandler newHandler = (EventHandler)Delegate.Remove(prevHandler, value);
                    currHandler = Interlocked.CompareExchange(ref this.barItemsChanged, newHandler, prevHandler);
                } while (currHandler != prevHandler);
            }
        }

        public override void Initialize(AGInterfaces.IAutoGRAPHShell shellProvider)
        {
            // The assignments below write static fields, so every SheduleTask and SheduledReport
            // uses the strings of the Reporter initialized most recently.
            base.Initialize(shellProvider);

            SheduleTask.str_NotDefined = str_NotDefined;
            SheduleTask.str_SheduledReportsByTask = str_SheduledReportsByTask;
            SheduleTask.str_ErrorInTask = str_ErrorInTask;

            SheduleTask.str_Th = str_Th;
            SheduleTask.str_Fr = str_Fr;

            SheduledReport.str_PreviousDay = str_PreviousDay;
            SheduledReport.str_PreviousWeek = str_PreviousWeek;

            SheduleTask.str_SMTPConnectionError = str_SMTPConnectionError;
            SheduleTask.str_SheduledReports = str_SheduledReports;

            SheduleTask.str_FailedToGenerateReports = str_FailedToGenerateReports;
            SheduleTask.str_SendMailError = str_SendMailError;

            SheduleTask.str_Tu = str_Tu;
            SheduleTask.str_We = str_We;

            SheduleTask.str_TaskTimeNotDefined = str_TaskTimeNotDefined;
            SheduleTask.str_TaskPeriodNotDefined = str_TaskPeriodNotDefined;

            SheduledReport.str_ExportError = str_ExportError;
            SheduledReport.str_Format = str_Format;

            SheduledReport.str_CurrentWeek = str_CurrentWeek;
            SheduledReport.str_CurrentMonth = str_CurrentMonth;

            SheduledReport.str_ReportNotFound = str_ReportNotFound;
            SheduledReport.str_Arbitrary = str_Arbitrary;

            SheduledReport.str_ListOfTransportNotSet = str_ListOfTransportNotSet;
            SheduledReport.str_ReportPeriodError = str_ReportPeriodError;

            SheduleTask.str_ReportsListNotDefined = str_ReportsListNotDefined;
            SheduleTask.str_Mo = str_Mo;

            SheduledReport.str_Min = str_Min;
            SheduledReport.str_CurrentDay = str_CurrentDay;

            SheduledReport.str_From = str_From;
            SheduledReport.str_To = str_To;

            SheduledReport.str_DevicesNotFound = str_DevicesNotFound;
            SheduledReport.str_FailedToLoadTemplate = str_FailedToLoadTemplate;

            SheduleTask.str_Last = str_Last;
            SheduleTask.str_ErrorDuringTaskExecution = str_ErrorDuringTaskExecution;

            SheduledReport.str_PreviousMonth = str_PreviousMonth;
            SheduledReport.str_ReportNotSet = str_ReportNotSet;

            SheduleTask.str_ByDayOfTheWeek = str_ByDayOfTheWeek;
            SheduleTask.str_ByDaysOfTheMonth = str_ByDaysOfTheMonth;

            SheduleTask.str_Periodicity = str_Periodicity;
            SheduleTask.str_Days = str_Days;

            SheduleTask.str_NextTimeCalculationError = str_NextTimeCalculationError;
            SheduleTask.str_TaskNameNotDefined = str_TaskNameNotDefined;

            SheduleTask.str_Sa = str_Sa;
            SheduleTask.str_Su = str_Su;
            SheduledReport.str_Task = str_Task;
        }

        #region ITripsSelectorComputing
        
        /// <summary>
        /// Forwards the source and time filter to the panel at index 1, but only when the panel
        /// array exists and that slot holds an OperativeReportPanel.
        /// </summary>
        void ITripsSelectorComputing.StartComputing(AGInterfaces.UI.IAutoGRAPHShell shellProvider, Guid sourceGuid, SourceInfo sourceType, ReportTimeSpan timeSpanFilter)
        {
            ModuleControl[] controls = shellProvider.GetMyPanels();
            if ((controls != null) && controls[1] is OperativeReportPanel)
            {
                ((OperativeReportPanel)controls[1]).UpdateSelection(sourceGuid, sourceType, timeSpanFilter);
            }
        }

        /// <summary>
        /// Same guard as StartComputing, but clears the operative panel's data sources.
        /// </summary>
        void ITripsSelectorComputing.ClearData(AGInterfaces.UI.IAutoGRAPHShell shellProvider)
        {
            ModuleControl[] controls = shellProvider.GetMyPanels();
            if ((controls != null) && controls[1] is OperativeReportPanel)
            {
                ((OperativeReportPanel)controls[1]).RemoveDataSources();
            }
        }
        #endregion

        #region IBarItems
        public AGBarItem[] GetModuleBarItems(AGInterfaces.UI.IAutoGRAPHShell baseShellProvider, ModuleControlsFlags flags, int maxGroupIndex)
        {
            // A new 32x32 button and click subscription are made on every call; the shell, flags
            // and group index arguments are not used.
            ribbonButton = new AGBarButton(AGInterfaces.UI.RM.Resources.ModuleNameRibbon, Resources.SvgImageResource, new Size(32, 32), true, true, false);
            ribbonButton.ItemClick += showRPMbutton_ItemClick;
            return new AGBarButton[] { ribbonButton };
        }


        /// <summary>
        /// The type check uses the module's stored shellProvider, while visibility is set through
        /// the shell carried by the event arguments.
        /// </summary>
        private void showRPMbutton_ItemClick(object sender, AGBarEventArgs e)
        {
            if (((AGInterfaces.UI.IAutoGRAPHShell)shellProvider).GetMyPanels()[0] is ReporterPanel)
            {
                e.ShellProvider.SetPanelVisibility(0, true);
            }
        }
        #endregion

        #region IAutoGRAPHModule
        /// <summary>
        /// Server log notifications are accepted and ignored.
        /// </summary>
        void AGInterfaces.UI.IAutoGRAPHModule.ServerLog(AGInterfaces.UI.IAutoGRAPHShell shellProvider, AGInterfaces.UI.ServerLog serverLog, HostSetting hostSetting, Guid senderGuid)
        {
        }

        public ModuleControl[] GetModuleControls(AGInterfaces.UI.IAutoGRAPHShell baseShellProvider, SettingsType type, ElementType element, ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object devComSettingsObject)
        {
            switch (type)
            {
                // Panel order matters: ReporterPanel goes to slot 0 and OperativeReportPanel to
                // slot 1, which every GetMyPanels()[0]/[1] lookup in this class relies on. The
                // operative panel starts hidden.
                case SettingsType.Panels when element != ElementType.Module:
                    ReporterPanel reporterControl = new ReporterPanel
                    {
                        shell = baseShellProvider
                    };
                    // Both panels report template edits to ControlWasChanged, so one handler
                    // decides which panel reloads the file.
                    reporterControl.ReportTemplateWasChanged += ControlWasChanged;

                    OperativeReportPanel operativeReportPanel = new OperativeReportPanel
                    {
                        autoGraphShell = baseShellProvider,
                        DefaultVisible = false
                    };
                    // Report-list edits made in the main panel are routed to
                    // OperativeReportsListWasChanged, which refreshes the list in the operative
                    // panel.
                    reporterControl.OperativeReportsListWasChanged += OperativeReportsListWasChanged;
                    operativeReportPanel.ReportTemplateWasChanged += ControlWasChanged;
                    return new ModuleControl[] { reporterControl, operativeReportPanel };

                case SettingsType.Module:
                    if (element == ElementType.Module)
                    {
                        // Six settings controls are returned for the module element; the styles,
                        // export-track and scheduled-task controls receive the shell.
                        return new ModuleControl[] { new UCSettings(), new UCDyncSettings(), new UCStylesSelector
                        {
                            Shell = baseShellProvider
                        }, new UCExportTrackSettings()
                        {
                            autoGraphShell = baseShellProvider
                        }, new SheduledTasksForm()
                        {
                            Shell = baseShellProvider
                        }, new UCOperativeReportsSettings()};
                    }
                    // Module settings requested for any element other than the module fall through
                    // to return null, as do all other settings types.
                    break;
            }

            return null;
        }

        void OperativeReportsListWasChanged()
        {
            ModuleControl[] chlds = ((AGInterfaces.UI.IAutoGRAPHShell)shellProvider).GetMyPanels();
            if (chlds[1] is OperativeReportPanel)
            {
                ((OperativeReportPanel)chlds[1]).RefreshReportsList();
            }
        }

        /// <summary>
        /// Types are compared exactly. Traced: a ReporterPanel sender skips the first block and
        /// passes the second, so slot 0 reloads the file; an OperativeReportPanel sender passes
        /// only the first block, so slot 1 reloads; a control of any other type makes both panels
        /// reload.
        /// </summary>
        private void ControlWasChanged(ModuleControl control, String reloadFileName)
        {
            if (control.GetType() != typeof(ReporterPanel))
            {
                ModuleControl[] myPanels = ((AGInterfaces.UI.IAutoGRAPHShell)shellProvider).GetMyPanels();
                if (myPanels[1] is OperativeReportPanel panel)
                    panel.ReloadReport(reloadFileName);
            }

            if (control.GetType() != typeof(OperativeReportPanel))
            {
                ModuleControl[] chlds = ((AGInterfaces.UI.IAutoGRAPHShell)shellProvider).GetMyPanels();
                if (chlds[0] is ReporterPanel reporterPanel)
                    reporterPanel.ReloadReport(reloadFileName);
            }
        }
        #endregion

        public override void FireChanges(AGInterfaces.IAutoGRAPHShell shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
            // Base handling runs before this module reads its settings.
            base.FireChanges(shellProvider, types, element, previousSettings, senderGuid);
            ModuleControl[] controls = ((AGInterfaces.UI.IAutoGRAPHShell)shellProvider).GetMyPanels();
            if (element == ElementType.Module)
            {
                if (types.HasFlag(SettingsType.Module))
                {
                    // Runs only when the first module-level settings object is a ModComSettings.
                    if (shellProvider.GetMySettings(SettingsType.Module, ElementType.Module)[0] is ModComSettings modSet)
                    {
                        // The user template path is resolved against the user data folder. Any
                        // error while checking or creating the directory is swallowed, so the
                        // folder may still be missing afterwards.
                        UserTemplatePath = shellProvider.GetAbsoluteFileName(shellProvider.UserDataFolder, modSet.UserTemplatesPath, true);
                        try
                        {
                            if (!Directory.Exists(UserTemplatePath))
                            {
                                Directory.CreateDirectory(UserTemplatePath);
                            }
                        }
                        catch
                        {
                        }
                        // Basic templates live in a language subfolder: the folder returned by
                        // getAssemblyPath, a backslash, then the shell's two-letter language code,
                        // e.g. "...\en".
                        BasicTemplatePath = getAssemblyPath(shellProvider.ModulesFolder, "LorneDor") + "\\" + shellProvider.TwoLetterLang;
                        // ReportsList's static texts are copied from ReporterPanel's static texts
                        // before the list is refilled from both template folders.
                        ReportsList.str_ReportAlreadyExists = ReporterPanel.str_ReportAlreadyExists;
                        ReportsList.str_GroupAlreadyExists = ReporterPanel.str_GroupAlreadyExists;
                        ReportsList.str_DynamicTripReport = ReporterPanel.str_DynamicTripReport;
                        ReportsList.str_DynamicTabularReport = ReporterPanel.str_DynamicTabularReport;
                        ReportsList.str_DynamicFinalReport = ReporterPanel.str_DynamicFinalReport;
                        ReportsList.ReFillReportsList(BasicTemplatePath, UserTemplatePath);
                        // These ReporterPanel members are static, so they reach every instance;
                        // the existing panel in slot 0 then gets the same settings applied
                        // directly.
                        ReporterPanel.SetShellProvider(modSet);
                        ReporterPanel.selectedStyles = GetSelectedStyle(modSet);
                        ReporterPanel.exportTrackSettings = modSet.ExportTrackSettings;
                        if (controls != null)
                        {
                            ReporterPanel reporterPanel = controls[0] as ReporterPanel;
                            if (reporterPanel != null)
                            {
                                reporterPanel.ApplyStyleSettings(modSet);
                                reporterPanel.ApplyExportSettings(modSet);
                            }
                            (controls[1] as OperativeReportPanel)?.SetBarSettings(modSet);
                        }
                        // The old timer is stopped, unhooked and disposed before anything new is
                        // built, so repeated settings changes do not leave several timers running
                        // the task list.
                        if (timer != null)
                        {
                            timer.Stop();
                            timer.Elapsed -= TemplateValidation;
                            timer.Dispose();
                            timer = null;
                        }
                        if (modSet.EnableSheduler)
                        {
                            // The task list is rebuilt from the saved settings and given the shell
                            // before any scheduled times are calculated.
                            lst = new SheduledTasksList(modSet.SheduledTasksList);
                            lst.baseShellProvider = (AGInterfaces.UI.IAutoGRAPHShell)shellProvider;
                            timer?.Stop();
                            // A timer is created only when there is at least one task, and only
                            // after all next run times are calculated, so the first tick already
                            // has times to compare. Interval 3000 means a check every 3 seconds.
                            if (lst != null && lst.TasksList.Count > 0)
                            {
                                lst.CalculateAllSheduledTime();
                                timer = new Timer();
                                timer.Elapsed += TemplateValidation;
                                timer.Interval = 3000;
                                timer.Start();
                            }
                        }
                    }
                }
            }
            // Parameter tables are refreshed on a module localization change, or on a device or
            // parameter change for a device element. This check runs whether or not the
            // module-settings branch above ran.
            if ((element == ElementType.Module && types.HasFlag(SettingsType.Localization)) || (element == ElementType.Device && (types.HasFlag(SettingsType.Device) || types.HasFlag(SettingsType.Parameter))))
            {
                if (controls != null)
                {
                    if (controls[0] is ReporterPanel)
                    {
                        ((ReporterPanel)controls[0]).RefreshAllParametersDataTables();
                    }
                }
            }
        }

        /// <summary>
        /// Stopping before Process keeps a slow run from overlapping the next Elapsed event.
        /// Restarting afterwards means the next tick comes 3 seconds after Process returns, not on
        /// a fixed schedule.
        /// </summary>
        private void TemplateValidation(object sender, EventArgs e)
        {
            timer.Stop();
            lst.Process();
            timer.Start();
        }

        public override void Close(AGInterfaces.IAutoGRAPHShell shellProvider)
        {
            // Panel 0 is cast directly here, so Close expects the report panel in that slot.
            ModuleControl[] controls = ((AGInterfaces.UI.IAutoGRAPHShell)shellProvider).GetMyPanels();
            ((ReporterPanel)controls[0]).MainAppWantClose();
            // ReportsList.OnChangeReportsList is static, so the panel's handler is detached to
            // stop the static event from keeping a reference to the closing panel.
            ReportsList.OnChangeReportsList -= ((ReporterPanel)controls[0]).tlReportsListRefresh;

            // The timer is only stopped here, not disposed or set to null.
            timer?.Stop();
        }

        public string GetUserTemplatePath()
        {
            // Returns the path last resolved in FireChanges from the user data folder and the
            // module settings.
            return UserTemplatePath;
        }

        public string GetBasicTemplatePath()
        {
            // Returns the language-specific path last built in FireChanges.
            return BasicTemplatePath;
        }

        public void TemplateDirectoryReload()
        {
            // The current paths are read into locals once, so the refill and the panel refresh
            // below use the same pair.
            string basicTemplatePath = this.BasicTemplatePath, userTemplatePath = this.UserTemplatePath;
            ReportsList.ReFillReportsList(basicTemplatePath, userTemplatePath);
            // A null panel array is treated as empty. Every ReporterPanel among the module's
            // panels gets its list refreshed with argument 0.
            foreach (ReporterPanel panel in (((AGInterfaces.UI.IAutoGRAPHShell)shellProvider).GetMyPanels() ?? new ModuleControl[0]).OfType<ReporterPanel>())
            {
                panel.tlReportsListRefresh(0);
            }
        }

        #region IViewer
        /// <summary>
        /// This module does not follow the viewer's timeline position, so both entry notifications
        /// do nothing.
        /// </summary>
        void AGInterfaces.UI.IViewer.SetZeroEntry(AGInterfaces.UI.IAutoGRAPHShell shellProvider, int treeNodeIndex, DateTime bTime, PositionType positionTyp, bool forward, bool backwordPossible, ReportTimeSpanAndType timeSpanFilter)
        {
        }

        void AGInterfaces.UI.IViewer.SetCurrentEntry(AGInterfaces.UI.IAutoGRAPHShell shellProvider, int treeNodeIndex, DateTime bTime, PositionType positionTyp, bool forward, bool backwordPossible, ReportTimeSpanAndType timeSpanFilter)
        {
        }

        Guid AGInterfaces.UI.IViewer.GetCurrentGroupOrDevice(AGInterfaces.UI.IAutoGRAPHShell shellProvider)
        {
            // Guid.Empty signals that no group or device is selected in this module.
            return Guid.Empty;
        }

        Guid AGInterfaces.UI.IViewer.GetCurrentGroupOrGeoFence(AGInterfaces.UI.IAutoGRAPHShell shellProvider)
        {
            return Guid.Empty;
        }
        #endregion


        /// <summary>
        /// An empty selection gets the default navy-on-light-blue style (41,60,116 and
        /// 190,203,233).
        /// </summary>
        public static AGStyleCollection GetSelectedStyle(ModComSettings modComSettings)
        {
            if (modComSettings.selectedStyleGuid == Guid.Empty)
                return CreateStyleCollection(Guid.Parse("{DAE8ED98-66B2-4bda-98D3-7F04909127D1}"), Color.FromArgb(41, 60, 116), Color.FromArgb(190, 203, 233));

            // ToString("B") gives lowercase hex in braces, e.g.
            // "{dae8ed98-66b2-4bda-98d3-7f04909127d1}". ToUpperInvariant lets it match the
            // uppercase case labels, while Guid.Parse accepts either case, so the mixed-case
            // literal still parses to the same Guid.
            switch (modComSettings.selectedStyleGuid.ToString("B").ToUpperInvariant())
            {
                case "{DAE8ED98-66B2-4BDA-98D3-7F04909127D1}":
                    return CreateStyleCollection(Guid.Parse("{DAE8ED98-66B2-4bda-98D3-7F04909127D1}"), Color.FromArgb(41, 60, 116), Color.FromArgb(190, 203, 233));
                case "{451D2ED9-A9EB-4B6A-AF72-45D9093B68C3}":
                    // Built-in palettes: black with dark gray, red with indian red, green with
                    // lime green. Each is rebuilt as a new collection on every call.
                    return CreateStyleCollection(Guid.Parse("{451D2ED9-A9EB-4B6A-AF72-45D9093B68C3}"), Color.Black, Color.FromKnownColor(KnownColor.DarkGray));
                case "{DFD53AEF-8FC2-4795-8774-75A7897A079F}":
                    return CreateStyleCollection(Guid.Parse("{DFD53AEF-8FC2-4795-8774-75A7897A079F}"), Color.Red, Color.IndianRed);
                case "{5D8A444E-E242-4B7C-B678-07E09BBF7E3F}":
                    return CreateStyleCollection(Guid.Parse("{5D8A444E-E242-4B7C-B678-07E09BBF7E3F}"), Color.Green, Color.LimeGreen);
                default:
                    // Any other Guid is looked up among the user's saved style collections; an
                    // unknown Guid falls back to the default navy style.
                    AGStyleCollection styleCollectionCustom = modComSettings.StyleCollections.FirstOrDefault(e => e.Guid == modComSettings.selectedStyleGuid);
                    if (styleCollectionCustom == null)
                        styleCollectionCustom = CreateStyleCollection(Guid.Parse("{DAE8ED98-66B2-4bda-98D3-7F04909127D1}"), Color.FromArgb(41, 60, 116), Color.FromArgb(190, 203, 233));
                    return styleCollectionCustom;
            }
        }

        /// <summary>
        /// Builds nine named FastReport styles. mainColor fills the head, sub-head, table header,
        /// table title, footer and DarkenReport styles, all with white text except DarkenReport.
        /// subColor is used only by TableHeaderDynamic.
        /// </summary>
        public static AGStyleCollection CreateStyleCollection(Guid guid, Color mainColor, Color subColor)
        { 
            AGStyleCollection styleCollection = new AGStyleCollection(guid);
            Style style = new Style
            {
                Name = "ReportHead",
                Fill = new SolidFill(mainColor),
                TextFill = new SolidFill(Color.White),
                Font = new Font("Tahoma", 18f, System.Drawing.FontStyle.Bold)
            };
            styleCollection.Styles.Add(style);
            style = new Style
            {
                Name = "ReportSubHead",
                Fill = new SolidFill(mainColor),
                TextFill = new SolidFill(Color.White),
                Font = new Font("Tahoma", 11.25f, System.Drawing.FontStyle.Bold)
            };
            styleCollection.Styles.Add(style);
            style = new Style
            {
                Name = "TableHeader",
                Border = new FastReport.Border { Lines = BorderLines.All, Color = Color.White },
                Fill = new SolidFill(mainColor),
                TextFill = new SolidFill(Color.White),
                Font = new Font("Tahoma", 10f, System.Drawing.FontStyle.Bold)
            };
            styleCollection.Styles.Add(style);
            // TableHeaderDynamic sets no TextFill, so its text keeps the Style default while
            // sitting on the secondary colour.
            style = new Style
            {
                Name = "TableHeaderDynamic",
                Border = new FastReport.Border
                {
                    Lines = BorderLines.All,
                    Color = Color.White
                },
                Fill = new SolidFill(subColor),
                Font = new Font("Tahoma", 9.00f, System.Drawing.FontStyle.Bold)
            };
            styleCollection.Styles.Add(style);
            // Data rows use a white fill with dark gray borders; TableData_Res uses the same
            // borders on the system Control colour.
            style = new Style
            {
                Name = "TableData",
                Border = new FastReport.Border { Lines = BorderLines.All, Color = Color.FromKnownColor(KnownColor.DarkGray) },
                Fill = new SolidFill(Color.White),
                Font = new Font("Tahoma", 9.00f, System.Drawing.FontStyle.Regular)
            };
            styleCollection.Styles.Add(style);
            style = new Style
            {
                Name = "TableData_Res",
                Border = new FastReport.Border { Lines = BorderLines.All, Color = Color.FromKnownColor(KnownColor.DarkGray) },
                Fill = new SolidFill(Color.FromKnownColor(KnownColor.Control)),
                Font = new Font("Tahoma", 9, System.Drawing.FontStyle.Regular)
            };
            styleCollection.Styles.Add(style);
            style = new Style
            {
                Name = "TableTitle",
                Border = new FastReport.Border { Lines = BorderLines.All, Color = Color.White },
                Fill = new SolidFill(mainColor),
                TextFill = new SolidFill(Color.White),
                Font = new Font("Tahoma", 10f, System.Drawing.FontStyle.Bold)
            };
            styleCollection.Styles.Add(style);
            style = new Style
            {
                Name = "Footer",
                Fill = new SolidFill(mainColor),
                TextFill = new SolidFill(Color.White),
                Font = new Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular)
            };
            styleCollection.Styles.Add(style);
            // DarkenReport sets only a fill in the main colour, with no font, border or text
            // colour.
            style = new Style
            {
                Name = "DarkenReport",
                Fill = new SolidFill(mainColor),
            };
            styleCollection.Styles.Add(style);
            return styleCollection;
        }
    }
}
