/*
 * Shows and edits the module's scheduled tasks in a grid and lets the user run one on demand.
 * Settings come in through UserCtl_GetControlSettings, which wraps each stored task in a
 * SheduleTask built with Shell and binds the list to gc_Tasks. They go back out through
 * UserCtl_SetControlSettings, which converts each task into a LorneDor.SheduleTask with its
 * reports. Every edit, delete and paste changes the shared tasksList and then rebinds the grid.
 * tasksList is created only in UserCtl_GetControlSettings, so the other handlers that use it
 * expect that call to have run first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Polenter.Serialization;

namespace LorneDor.UI
{
    public partial class SheduledTasksForm : ModuleControl
    {
        /// <summary>
        /// Load dereferences this, so it must be set before the control loads. It also provides
        /// settings, paths and translation, and is handed to each task.
        /// </summary>
        internal IAutoGRAPHShell Shell;
        /// <summary>
        /// Each UserCtl_GetControlSettings call replaces this list. Every handler that changes
        /// tasks edits it and then rebinds gc_Tasks.DataSource to it.
        /// </summary>
        SheduledTasksList tasksList;

        /// <summary>
        /// The custom clipboard format name. CopyCurrentRow, PasteIntoGrid and CheckDataFormat must
        /// all use this same string, or pasting will never see a copied task.
        /// </summary>
        private string sampleSheduleTasksCliboardFormat = "AutoGRAPHSheduleTask2020";

        [Translatable]
        public string str_Confirmation = "Confirmation";
        [Translatable]
        public string str_AreYouSure = "Are you sure?";
        [Translatable]
        public string str_Warning = "Warning";
        [Translatable]
        public string str_SelectTaskToRun = "Select task to run";
        [Translatable]
        public string str_TaskSuccessfullyExecuted = "Task successfully executed";
        [Translatable]
        public string str_ErrorDuringTaskExecution = "Error during task execution";
        [Translatable]
        public string str_Error = "Error";
        [Translatable]
        public string str_TaskIncorrect = "Task incorrect: ";// str_TaskIncorrect + " : " + error

        /// <summary>
        /// These static captions are copied into ReportsList just before it is refilled in Load.
        /// </summary>
        [Translatable]
        public static string str_DynamicTripReport = "Dynamic fltlog report";
        [Translatable]
        public static string str_DynamicTabularReport = "Dynamic tabular report";
        [Translatable]
        public static string str_DynamicFinalReport = "Dynamic final plot report";

        public SheduledTasksForm()
        {
            InitializeComponent();
        }
                
        private void SheduledTasksForm_Load(object sender, EventArgs e)
        {
            // refilling of lists

            var templatesField = ReportsList.reports;

            // The shared static report list is refilled only when it is null or empty, so later
            // loads reuse the list built the first time.
            if (templatesField == null || ReportsList.reports.Count == 0)
            {
                // Takes the first settings entry without checking the count, so it assumes
                // GetMySettings returns at least one.
                ModComSettings m = Shell.GetMySettings(Module.SettingsType, Module.ElementType, Guid.Empty, InheritType.NoInheritance)[0] as ModComSettings;
                if (m != null)
                {
                    string templatesFolder = Shell.GetAbsoluteFileName(Shell.UserDataFolder, m.UserTemplatesPath, true);
                    // The fallback folder sits under the modules folder. For example, with
                    // TwoLetterLang "en" it resolves to ModulesFolder\Projects\Reports\en.
                    string reserveTemplatesFolder = Path.Combine(Shell.ModulesFolder, "Projects", "Reports", Shell.TwoLetterLang);

                    // These are assigned before ReFillReportsList so the refill can use them.
                    ReportsList.str_DynamicTripReport       = str_DynamicTripReport;
                    ReportsList.str_DynamicTabularReport    = str_DynamicTabularReport;
                    ReportsList.str_DynamicFinalReport      = str_DynamicFinalReport;

                    ReportsList.ReFillReportsList(reserveTemplatesFolder, templatesFolder);
                }
            }
        }

        private void UserCtl_GetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            ModComSettings settings = e.SettingsObject as ModComSettings;
            if (settings != null)
            {
                chk_EnableSheduler.Checked = settings.EnableSheduler;
                // Setting Checked raises CheckedChanged only when the value actually changes.
                // Calling the handler directly makes sure the controls' enabled state matches the
                // loaded value either way.
                chk_EnableSheduler_CheckedChanged(chk_EnableSheduler, EventArgs.Empty);

                tasksList = new SheduledTasksList();

                if (settings.SheduledTasksList.TasksList != null)
                {
                    foreach (var t in settings.SheduledTasksList.TasksList)
                    {
                        tasksList.TasksList.Add(new SheduleTask(Shell, t));
                    }
                }

                // Next start times are calculated before binding so the "Next start" column has
                // values from the start.
                tasksList.CalculateAllSheduledTime();

                gc_Tasks.DataSource = tasksList.TasksList.OfType<SheduleTask>();
            }
        }

        private void UserCtl_SetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            ModComSettings settings = e.SettingsObject as ModComSettings;
            if (settings != null)
            {
                LorneDor.SheduledTasksList sl = new LorneDor.SheduledTasksList();

                // A task with a null report list is saved with an empty list. The whole stored
                // list is replaced, so removed tasks drop out of the settings.
                foreach (var t in tasksList.TasksList.OfType<SheduleTask>())
                {
                    List<LorneDor.SheduledReport> reports = new List<LorneDor.SheduledReport>();
                    if (t.SReportsListUI != null)
                    {
                        foreach (var r in t.SReportsListUI)
                        {
                            reports.Add(new LorneDor.SheduledReport(r));
                        }
                    }
                    sl.TasksList.Add(new LorneDor.SheduleTask(t, reports));
                }
                settings.SheduledTasksList = sl;
                settings.EnableSheduler = chk_EnableSheduler.Checked;
            }
        }

        private void btn_Edit_Click(object sender, EventArgs e)
        {
            if (gv_Tasks.RowCount == 0) return;

            SheduleTask task = (SheduleTask)gv_Tasks.GetFocusedRow();

            // Gives -1 when the focused row is not in tasksList, for example when nothing is
            // focused. In that case the dialog is skipped.
            int taskIndex = tasksList.TasksList.IndexOf(task);

            if (taskIndex > -1)
            {
                // The dialog gets the whole list and the task's index. The grid is rebound after
                // it closes, whatever the result, so any change the dialog made to tasksList shows
                // up.
                AddSheduledTaskForm form = new AddSheduledTaskForm(tasksList, task, taskIndex, Shell);

                Shell.TranslateForm(form);
                form.ShowDialog();

                gc_Tasks.DataSource = tasksList.TasksList.OfType<SheduleTask>();
            }
        }

        private void gv_Tasks_DoubleClick(object sender, EventArgs e)
        {
            btn_Edit_Click(sender, e);
        }

        private void btn_Del_Click(object sender, EventArgs e)
        {
            if (gv_Tasks.RowCount == 0) return;

            // Anything other than No, which in practice means Yes, goes on to delete. If the
            // focused task is not in the list, Remove simply does nothing.
            if (XtraMessageBox.Show(str_AreYouSure, str_Confirmation, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.No) return;

            SheduleTask task = (SheduleTask)gv_Tasks.GetFocusedRow();

            tasksList.TasksList.Remove(task);

            gc_Tasks.DataSource = tasksList.TasksList.OfType<SheduleTask>();
        }

        private void chk_EnableSheduler_CheckedChanged(object sender, EventArgs e)
        {
            // The checkbox enables or disables the edit buttons, the grid and the run button
            // together. The checkbox itself stays usable so the scheduler can be switched back on.
            panel_EditButtons.Enabled = gc_Tasks.Enabled = btn_Export.Enabled = chk_EnableSheduler.Checked;
        }

        private void btn_Export_Click(object sender, EventArgs e)
        {
            if (gv_Tasks.RowCount == 0)
            {
                XtraMessageBox.Show(str_SelectTaskToRun, str_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            try
            {
                // The task runs on the UI thread, so the panel is disabled and the wait cursor
                // shown. The finally block undoes both, including after the early return for an
                // invalid task.
                panel_Main.Enabled = false;
                this.Cursor = Cursors.WaitCursor;

                SheduleTask task = (SheduleTask)gv_Tasks.GetFocusedRow();

                if (task != null)
                {
                    // The shell is attached before validation, so IsCorrect and TryRunTask both
                    // have it available.
                    task.baseShellProvider = this.Shell;

                    string error;
                    if (!task.IsCorrect(out error))
                    {
                        XtraMessageBox.Show(str_TaskIncorrect + " : " + error, str_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    string errorDescription;
                    if (task.TryRunTask(out errorDescription))
                    {
                        // export OK

                        if (!string.IsNullOrEmpty(task.CurrExportDirectory))
                        {
                            // Explorer is opened only if the export folder exists. The quotes keep
                            // a path that contains spaces as a single argument.
                            if (Directory.Exists(task.CurrExportDirectory))
                            {
                                System.Diagnostics.Process.Start("explorer.exe", "\"" + task.CurrExportDirectory + "\"");
                            }
                        }

                        XtraMessageBox.Show(str_TaskSuccessfullyExecuted);
                    }
                    else
                    {
                        XtraMessageBox.Show(str_ErrorDuringTaskExecution + ": " + task.TaskName + " : " + errorDescription, str_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            catch (Exception exc)
            {
                // Any exception thrown while checking or running the task is reported here instead
                // of escaping the click handler.
                XtraMessageBox.Show(str_ErrorDuringTaskExecution + " : " + exc.Message, str_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
                panel_Main.Enabled = true;
            }
        }

        /// <summary>
        /// Only gc_Tasks.KeyDown is wired to this handler. HasFlag means Ctrl+Shift+C or
        /// Ctrl+Shift+V also count as copy and paste. The menu handlers are passed null because
        /// they ignore their arguments.
        /// </summary>
        private void SheduledTasksForm_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.C:
                    if (e.Modifiers.HasFlag(Keys.Control))
                    {
                        copyMenuItem_ItemClick(null, null);
                        e.Handled = true;
                    }
                    break;
                case Keys.V:
                    if (e.Modifiers.HasFlag(Keys.Control))
                    {
                        pasteMenuItem_ItemClick(null, null);
                        e.Handled = true;
                    }
                    break;
                default:
                    break;
            }
        }

        private void gc_Tasks_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Paste is enabled only when the clipboard holds data in this form's custom
                // format.
                pasteMenuItem.Enabled = CheckDataFormat();
                popupMenu.ShowPopup(gc_Tasks.PointToScreen(e.Location));
            }
        }

        private void copyMenuItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            CopyCurrentRow();
        }

        private void pasteMenuItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            PasteIntoGrid();
        }

        public bool CheckDataFormat()
        {
            return Clipboard.ContainsData(sampleSheduleTasksCliboardFormat);
        }

        private void CopyCurrentRow()
        {
            try
            {
                SheduleTask sheduleTask = gv_Tasks.GetFocusedRow() as SheduleTask;
                if (sheduleTask == null) return;

                using (MemoryStream ms = new MemoryStream())
                {
                    // The serializer's bytes are decoded as UTF-8 and stored as a string under the
                    // custom format. PasteIntoGrid reverses this by encoding the string back to
                    // UTF-8 bytes.
                    new SharpSerializer().Serialize(sheduleTask, ms);
                    Clipboard.SetDataObject(new DataObject(sampleSheduleTasksCliboardFormat, Encoding.UTF8.GetString(ms.ToArray())));
                }
            }
            catch { }
        }

        private void PasteIntoGrid()
        {
            if (!Clipboard.ContainsData(sampleSheduleTasksCliboardFormat)) return;
            try
            {
                IDataObject retrievedData = Clipboard.GetDataObject();
                if (retrievedData == null) return;

                // If the clipboard data is not a string, the cast throws and the catch below ends
                // the paste.
                string retrievedString = (string)retrievedData.GetData(sampleSheduleTasksCliboardFormat);

                using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(retrievedString)))
                {
                    SheduleTask task = (SheduleTask)new SharpSerializer().Deserialize(ms);
                    if (task == null) return;
                    // The pasted task is appended as a new entry, so pasting twice adds two
                    // copies. Schedules are then recalculated and the grid rebound, just as after
                    // loading.
                    tasksList.TasksList.Add(task);
                    tasksList.CalculateAllSheduledTime();
                    gc_Tasks.DataSource = tasksList.TasksList.OfType<SheduleTask>();

                }
            }
            catch { }
        }
    }
}
