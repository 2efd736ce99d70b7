/*
 * Switches the shell to a scheme through asynchronous state machines, plus small selector and
 * predicate helper classes. ModuleStartStateMachine creates and registers a fresh storage instance
 * and asks about unsaved changes. It then marks the windows busy, awaits a workspace reset and
 * AppCore.PrepareSchemeAsync, falling back to an empty scheme id if preparation throws, and passes
 * the result to LoadSchemeAsync. LoadSchemeStateMachine arranges docks or saves the desktop,
 * optionally restores the previous desktop through StartModuleAsync in techResult mode, applies
 * constructor, translator and right-to-left settings, and may recompile or restart. Each machine
 * keeps its position in State (-1 running, 0 to 3 suspended at a numbered await, -2 finished) and
 * parks the pending awaiter in a field so MoveNext can continue after the task completes.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraEditors;
using AGInterfaces;
using AutoGRAPHShell;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.UI;
#endregion

internal static partial class AppStartup
{
    private partial struct ModuleStartStateMachine : IAsyncStateMachine
    {
        /// <summary>
        /// Resumes the scheme switch from State, where 0 is after the workspace reset, 1 after the
        /// first preparation, 2 after the fallback preparation and 3 after scheme loading.
        /// </summary>
        void IAsyncStateMachine.MoveNext()
        {
            TaskAwaiter res = default;
            TaskAwaiter<SchemeLoadingResult> r = default;
            int state = State;
            // Starts true so that resumed calls, which skip the first block, go straight to the
            // awaited steps without asking about unsaved changes again.
            bool started = true;
            try
            {
                // The unsigned cast sends only the first call into setup: State -1 becomes
                // 4294967295, which is above 3, while the resume states 0 to 3 pass this block by.
                if ((uint)state > 3u)
                {
                    AutoGRAPHShell.UI.Classes.GlobalSettings.InitializeStartup();
                    // Replace means a storage instance registered by an earlier switch is swapped
                    // for the new one rather than rejected.
                    DryIoc.Registrator.RegisterInstance(
                        GlobalSettings.Container, typeof(IStorage),
                            CreateStorage(), DryIoc.IfAlreadyRegistered.Replace);
                    // A techResult launch reloads the scheme; every other mode opens it without
                    // reload.
                    ReloadRequested = (Mode == LaunchOptions.techResult);
                    // If the user declines, nothing below runs, the busy state is never entered,
                    // and the task completes normally.
                    started = ConfirmUnsavedChanges(AppSettings, Mode);
                    if (started && Mode == LaunchOptions.uploadResult)
                    {
                        MainWindow.AddSchemeToRecentlyUsedSchemes(SchemeId);
                    }
                }
                if (started)
                {
                    try
                    {
                        // States 2 and 3 already passed the reset and the first preparation, so
                        // they jump straight to their own resume branches.
                        if (state != 2 && state != 3)
                        {
                            if (state != 1)
                            {
                                if (state != 0)
                                {
                                    // The main window, and the constructor window when one exists,
                                    // stay busy until the finally block below ends the busy state.
                                    MainWindow.BeginBusyState();
                                    ConstructorForm cnf9 = ConstructorWindow;
                                    if (cnf9 != null)
                                    {
                                        cnf9.BeginBusyState();
                                    }
                                    res = ResetWorkspaceAsync().GetAwaiter();
                                    if (!res.IsCompleted)
                                    {
                                        // Suspends at state 0; the builder calls MoveNext again
                                        // when the reset task completes, and the finally block
                                        // sees a non-negative state and leaves the busy state on.
                                        int n1 = 0;
                                        state = n1;
                                        State = n1;
                                        PendingAwaiter = res;
                                        Builder.AwaitUnsafeOnCompleted(
                                            ref res, ref this);
                                        return;
                                    }
                                }
                                else
                                {
                                    // Resuming from state 0 takes back the parked awaiter and
                                    // clears the field before marking the machine running again.
                                    res = PendingAwaiter;
                                    PendingAwaiter = default(TaskAwaiter);
                                    int n2 = -1;
                                    state = n2;
                                    State = n2;
                                }
                                res.GetResult();
                                // Containers are cleared only after the reset has finished, so
                                // nothing from the previous scheme survives into preparation.
                                ClearElementContainers();
                                MainWindow.LastDesktopName = MainWindow.CurrentDesktopName;
                                GlobalSettings.LogInfo(
                                    StringResolver.Decode("", 62895),
                                        new object[]
                                        {
                                        SchemeId.ToString()
                                        });
                                // Reset before each preparation attempt so that only an exception
                                // caught on this run triggers the fallback.
                                ExceptionFlag = 0;
                            }
                            try
                            {
                                if (state != 1)
                                {
                                    // Suspends at state 1 when preparation has not finished; the
                                    // result is read on resume from ResultAwaiter.
                                    r = AppCore.PrepareSchemeAsync(SchemeId, ReloadRequested).GetAwaiter();
                                    if (!r.IsCompleted)
                                    {
                                        int n3 = 1;
                                        state = n3;
                                        State = n3;
                                        ResultAwaiter = r;
                                        Builder.AwaitUnsafeOnCompleted(
                                            ref r, ref this);
                                        return;
                                    }
                                }
                                else
                                {
                                    r = ResultAwaiter;
                                    ResultAwaiter = default(TaskAwaiter<SchemeLoadingResult>);
                                    int n4 = -1;
                                    state = n4;
                                    State = n4;
                                }
                                LoadResult = r.GetResult();
                            }
                            catch (ExceptionWrapper ex)
                            {
                                // Only ExceptionWrapper is handled here; any other exception
                                // propagates to the outer catch and faults the task.
                                PendingException = ex;
                                ExceptionFlag = 1;
                            }
                            if (ExceptionFlag == 1)
                            {
                                // After logging, preparation is retried with an empty Guid and no
                                // reload, so the shell still reaches LoadSchemeAsync instead of
                                // failing outright.
                                GlobalSettings.LogFatal(
                                    StringResolver.Decode("", 59845), (ExceptionWrapper)PendingException);
                                SchemeId = default(Guid);
                                ReloadRequested = false;
                                r = AppCore.PrepareSchemeAsync(SchemeId, ReloadRequested).GetAwaiter();
                                if (!r.IsCompleted)
                                {
                                    int num = 2;
                                    state = num;
                                    State = num;
                                    ResultAwaiter = r;
                                    Builder.AwaitUnsafeOnCompleted(
                                        ref r, ref this);
                                    return;
                                }
                                LoadResult = r.GetResult();
                            }
                        }
                        else if (state == 2)
                        {
                            // Resuming after the fallback preparation at state 2 reads its result
                            // and then continues into the loading step.
                            r = ResultAwaiter;
                            ResultAwaiter = default(TaskAwaiter<SchemeLoadingResult>);
                            int n5 = -1;
                            state = n5;
                            State = n5;
                            LoadResult = r.GetResult();
                        }
                        if (state != 3)
                        {
                            // The handled exception is dropped once a preparation result exists.
                            PendingException = null;
                            // The opening result and options view settings are applied, and the
                            // title refreshed, before loading starts so the window reflects the
                            // scheme being opened.
                            ApplyOpeningResult(AppCore.OpeningResult, AppCore.OptionsViewSettings);
                            MainWindow.UpdateTitle();
                            // Both the original and the fallback path arrive here with LoadResult
                            // set, so loading always receives the last preparation result.
                            res = LoadSchemeAsync(SchemeId, SettingsStore, ReloadRequested, LoadResult).GetAwaiter();
                            if (!res.IsCompleted)
                            {
                                int num2 = 3;
                                state = num2;
                                State = num2;
                                PendingAwaiter = res;
                                Builder.AwaitUnsafeOnCompleted(ref res, ref this);
                                return;
                            }
                        }
                        else
                        {
                            res = PendingAwaiter;
                            PendingAwaiter = default(TaskAwaiter);
                            int num3 = -1;
                            state = num3;
                            State = num3;
                        }
                        res.GetResult();
                        // The preparation result is released once loading has finished.
                        LoadResult = null;
                    }
                    finally
                    {
                        // A negative state means the method is finishing, either normally or by
                        // exception, rather than suspending, so the busy state ends only once per
                        // switch.
                        if (state < 0)
                        {
                            MainWindow.EndBusyState();
                            ConstructorForm cnf10 = ConstructorWindow;
                            if (cnf10 != null)
                            {
                                cnf10.EndBusyState();
                            }
                        }
                    }
                }
            }
            catch (Exception ex12)
            {
                // Marking the machine finished before faulting the task keeps any further MoveNext
                // call from re-entering a step.
                State = -2;
                Builder.SetException(ex12);
                return;
            }
            State = -2;
            Builder.SetResult();
        }
        /// <summary>
        /// Forwards the boxed machine reference to the builder, which uses it to resume this
        /// instance.
        /// </summary>
        [DebuggerHidden]
            void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine e)
        {
            Builder.SetStateMachine(e);
        }
        }
    /// <summary>
    /// Auto layout lets the runtime order the fields; nothing here depends on their order in
    /// memory.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    private struct ResetWorkspaceStateMachine: IAsyncStateMachine
    {
        /// <summary>
        /// -1 while running, 0 while suspended at the scheme modification await, -2 once finished.
        /// </summary>
        public int State;
        public AsyncTaskMethodBuilder Builder;
        /// <summary>
        /// Holds the scheme modification awaiter across the suspension and is cleared on resume.
        /// </summary>
        TaskAwaiter PendingAwaiter;
        /// <summary>
        /// Tears down the current workspace, awaits the scheme update rule, then clears the panels
        /// and the dock manager; the single await means State only ever takes 0 as a resume point.
        /// </summary>
        void IAsyncStateMachine.MoveNext()
        {
            int state = State;
            try
            {
                TaskAwaiter res;
                if (state != 0)
                {
                    ((ContainerControl)MainWindow).ActiveControl = null;
                    // The active control was released just before, so focus does not stay on a
                    // control that the clearing removes.
                    MainWindow.Clear();
                    AppSettings.includedSchemes.Clear();
                    AppSettings.CurrentScheme = null;
                    // The mileage handler is detached only when a tech control module is loaded,
                    // before CloseAllModules runs, so the settings object no longer listens to the
                    // module that is being closed.
                    if (AppSettings.techControlModule != null)
                    {
                        ((ITechControl)AppSettings.techControlModule.Module).MileagesUpdated
                                -= AppSettings.GlobalSettings_MileagesUpdated;
                    }
                    CloseAllModules();
                    RefreshDockLayout();
                    // The scheme is modified only after every module is closed and the dock layout
                    // refreshed.
                    res = AppSettings.ModifySchemeAsync(
                        DelegateCache.DefaultRules.UpdateScheme).GetAwaiter();
                    if (!res.IsCompleted)
                    {
                        int num = 0;
                        state = num;
                        State = num;
                        PendingAwaiter = res;
                        Builder.AwaitUnsafeOnCompleted(ref res, ref this);
                        return;
                    }
                }
                else
                {
                    res = PendingAwaiter;
                    PendingAwaiter = default(TaskAwaiter);
                    int num1 = -1;
                    state = num1;
                    State = num1;
                }
                // Everything after this line runs once the scheme modification has completed,
                // whether it finished at once or after a suspension.
                res.GetResult();
                // The status text is rebuilt from the window's current status information.
                AppSettings.progressBar.OLEText = MainWindow.FormatStatus(MainWindow.StatusInfo);
                MainWindow.SelectedItem = null;
                MainWindow.SelectedGroup = null;
                MainWindow.ItemPanels.Clear();
                MainWindow.GroupPanels.Clear();
                MainWindow.ResetPanels();
                // Clearing and then force-initializing leaves the dock manager empty but ready to
                // accept the new scheme's panels.
                MainWindow.dockManager.Clear();
                MainWindow.dockManager.ForceInitialize();
                // A full collection is forced after the old scheme's panels and modules are
                // released.
                GC.Collect();
            }
            catch (Exception ex)
            {
                State = -2;
                Builder.SetException(ex);
                return;
            }
            State = -2;
            Builder.SetResult();
        }
        [DebuggerHidden]
            void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine e)
        {
            Builder.SetStateMachine(e);
        }
        }
    /// <summary>
    /// Picks the title control when UseAlternate is set and the anchor control otherwise.
    /// </summary>
    private sealed class ControlPicker
    {
        public bool UseAlternate;
        public Func<ModuleCaption, Control> Selector;
        internal Control SelectControl(ModuleCaption e)
        {
            return UseAlternate ? e.TitleControl : e.AnchorControl;
        }
    }
    /// <summary>
    /// Predicate that matches a document whose control is the floating form of the stored dock
    /// panel.
    /// </summary>
    private sealed class FloatPanelMatcher
    {
        public DockPanel FloatingPanel;
        internal bool IsInFloatForm(BaseDocument e)
        {
            return e.Control == FloatingPanel.FloatForm;
        }
    }
    /// <summary>
    /// Same choice as ControlPicker: the title control when UseAlternate is set, the anchor control
    /// otherwise.
    /// </summary>
    private sealed class ActiveControlPicker
    {
        public bool UseAlternate;
        public Func<ModuleCaption, Control> Selector;
        internal Control SelectControl(ModuleCaption e)
        {
            return UseAlternate ? e.TitleControl : e.AnchorControl;
        }
    }
    [StructLayout(LayoutKind.Auto)]
    private struct LoadSchemeStateMachine: IAsyncStateMachine
    {
        public int State;
        public AsyncTaskMethodBuilder Builder;
        /// <summary>
        /// On entry it tells whether the desktop is being restored; the Boolean.TryParse below also
        /// writes the parsed configuration value into it.
        /// </summary>
        public bool RestoreDesktop;
        public SchemeLoadingResult LoadResult;
        public Guid SchemeId;
        public ShellSettingsStore SettingsStore;
        TaskAwaiter PendingAwaiter;
        /// <summary>
        /// Either saves the current desktop or arranges docks and offers a restore, then applies
        /// constructor, translator and right-to-left settings and handles recompiling and a
        /// restart.
        /// </summary>
        void IAsyncStateMachine.MoveNext()
        {
            int state = State;
            try
            {
                TaskAwaiter res = default(TaskAwaiter);
                bool restoreRequested = false;
                if (state != 0)
                {
                    // When restoring, the layout is saved only for an existing scheme that has no
                    // unsaved modifications.
                    if (RestoreDesktop)
                    {
                        if (AppSettings.CurrentScheme != null &&
                                !AppSettings.CurrentScheme.WasModified)
                        {
                            SaveDesktopLayout();
                        }
                    }
                    else
                    {
                        ArrangeModuleDocks(MainWindow.dockManager,
                            AppSettings.installedModules
                                .Cast<AutoGRAPHShell.UI.Classes.InstalledModule>().ToList(),
                                    MainWindow.Options.showCaptions, false);
                        // The non-short-circuit & requires both a successful parse and a true
                        // value: "True" gives true & true, while "abc" gives false & false. The
                        // question is shown only if a panel was added and the setting is true.
                        restoreRequested = LoadResult.AnyPanelAdded
                            && (Boolean.TryParse(
                                    ConfigurationManager.AppSettings[
                                        StringResolver.Decode("", 57647)],
                                    out RestoreDesktop) & RestoreDesktop)
                            && XtraMessageBox.Show(
                                GlobalSettings.CommonFields.
                                    str_RestoreDesktopQuestion,
                                    AppSettings.GetLocalizedApplicationName(),
                                        MessageBoxButtons.YesNo,
                                            MessageBoxIcon.Question) ==
                                                DialogResult.Yes;
                        if (restoreRequested)
                        {
                            // Opens the same scheme again in techResult mode, which is the mode
                            // that sets a reload in the module start machine.
                            res = StartModuleAsync(
                                SchemeId, LaunchOptions.techResult, null).GetAwaiter();
                            if (!res.IsCompleted)
                            {
                                int num = 0;
                                state = num;
                                State = num;
                                PendingAwaiter = res;
                                Builder.AwaitUnsafeOnCompleted(
                                    ref res, ref this);
                                return;
                            }
                        }
                    }
                }
                else
                {
                    res = PendingAwaiter;
                    PendingAwaiter = default(TaskAwaiter);
                    int num1 = -1;
                    state = num1;
                    State = num1;
                    // The only suspension happens inside the restore branch, so resuming sets the
                    // flag again to reach GetResult below.
                    restoreRequested = true;
                }
                if (restoreRequested)
                {
                    res.GetResult();
                    // After a restore, recompiling is cleared, so the recompile step below is
                    // skipped.
                    LoadResult.Recompiling = false;
                }
                ShellSettingsStore sss23 = SettingsStore;
                // Missing store or missing settings fall back to new default instances, so the
                // options assigned below are never null.
                ConstructorSettings cs =
                        sss23 == null ? null :
                            sss23.ConstructorSettings;
                if (cs == null)
                {
                    cs = new ConstructorSettings();
                }
                ShellSettingsStore sss24 = SettingsStore;
                TranslatorSettings ts =
                        sss24 == null ? null :
                            sss24.TranslatorSettings;
                if (ts == null)
                {
                    ts = new TranslatorSettings();
                }
                ConstructorOptions = cs;
                if (ConstructorOptions.Visible)
                {
                    MainWindow.ShowConstructorPanel();
                }
                TranslatorOptions = ts;
                if (TranslatorOptions.Visible)
                {
                    MainWindow.ShowTranslatorPanel();
                }
                // The window's current direction is the default; the translation may override it,
                // and a non-blank RTL value in the store overrides both.
                RightToLeft rtl = ((Control)MainWindow).RightToLeft;
                AppSettings.TryGetRightToLeftFromTranslation(AppSettings.Lang, ref rtl);
                if (SettingsStore != null && !string.IsNullOrWhiteSpace(SettingsStore.RTL))
                {
                    // The parse ignores case; an unparseable value leaves rtl at the enum default,
                    // RightToLeft.No.
                    Enum.TryParse(SettingsStore.RTL, true, out rtl);
                }
                // Inherit is never applied, and an unchanged value is not reassigned.
                if (rtl != ((Control)MainWindow).RightToLeft && rtl != RightToLeft.Inherit)
                {
                    ((Control)MainWindow).RightToLeft = rtl;
                }
                bool needkill_restart = false;
                // A newer scheme disables recompiling and desktop saving; the user's answer
                // decides whether the shell restarts at the end.
                if (IsSchemeNewer())
                {
                    LoadResult.Recompiling = false;
                    DesktopSaveEnabled = false;
                    needkill_restart =
                        ConfirmOpenNewerScheme();
                }
                // Recompiling happens only when the configuration flag parses to true; the save
                // question only decides whether the scheme is saved first.
                if (LoadResult.Recompiling)
                {
                    bool askSave;
                    if (Boolean.TryParse(
                            ConfigurationManager.AppSettings[
                                StringResolver.Decode("", 60934)],
                            out askSave) & askSave)
                    {
                        if (XtraMessageBox.Show(
                            GlobalSettings.CommonFields.
                                str_SaveModifiedSchemeQuestion,
                                AppSettings.GetLocalizedApplicationName(),
                                    MessageBoxButtons.YesNo,
                                        MessageBoxIcon.Question) ==
                                            DialogResult.Yes)
                        {
                            AppSettings.progressBar.Max = 0;
                            AppSettings.progressBar.Text =
                                    GlobalSettings.CommonFields.str_Saving;
                            SaveCurrentScheme(AppSettings, default(SchemeSaveMode));
                        }
                        // Runs whether or not the user chose to save.
                        MainWindow.RecompileScheme();
                    }
                }
                // The status is reset to ready before any restart so the shell does not stay on
                // the saving text.
                AppSettings.progressBar.Max = 0;
                AppSettings.progressBar.Text =
                        GlobalSettings.CommonFields.str_Ready;
                // The restart comes last, after all settings have been applied.
                if (needkill_restart)
                {
                    MainWindow.RestartShell(true);
                }
            }
            catch (Exception ex24)
            {
                State = -2;
                Builder.SetException(ex24);
                return;
            }
            State = -2;
            Builder.SetResult();
        }
        [DebuggerHidden]
            void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine e)
        {
            Builder.SetStateMachine(e);
        }
        }
    /// <summary>
    /// Predicates that keep stores whose GUID appears in GuidList; Contains compares GUIDs by
    /// value.
    /// </summary>
    private sealed class GuidFilter
    {
        public IList<Guid> GuidList;
        internal bool IsIncluded(GroupStore e)
        {
            return GuidList.Contains(e.GUID);
        }
        /// <summary>
        /// Reads the GUID through a cast to GroupStore, so it applies the same membership test as
        /// the group overload.
        /// </summary>
        internal bool IsIncluded(ElementStore e)
        {
            return GuidList.Contains(((GroupStore)e).GUID);
        }
    }
    private sealed class SchemeSaveContext
    {
        public AutoGRAPHShell.UI.Classes.GlobalSettings Settings;
    }
    /// <summary>
    /// Matches a layout whose individual caption equals that of the stored caption, compared with
    /// Equals.
    /// </summary>
    private sealed class CaptionMatcher
    {
        public StoreMultiCaption Caption;
        internal bool MatchesCaption(Layout e)
        {
            return e.LayoutCaption.IndividualCaption.Equals(
                Caption.IndividualCaption);
        }
    }
    /// <summary>
    /// Shows the stored rename form modally with the main window as owner; the call returns only
    /// when the dialog closes.
    /// </summary>
    private sealed class RenameFormHost
    {
        public SchemeRenameForm RenameForm;
        internal void ShowRenameDialog()
        {
            RenameForm.ShowDialog(MainWindow);
        }
    }
}
