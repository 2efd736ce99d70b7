// 030's AppStartup (Main and the fields) and 031's AppState are one class under two names. It is built as
// AppState: 031's callers reach it 19 times as global::AppState, which an alias cannot answer, so AppStartup
// is the alias. 030's SchemeController is 031's SchemeShellController under another name, joined the same way.
global using AppStartup = AppState;
global using SchemeController = SchemeShellController;
// The stores name the tool bars' dock side AGDockStyle: it is the bar library's BarDockStyle.
global using AGDockStyle = DevExpress.XtraBars.BarDockStyle;

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using AutoGRAPHShell;
using AutoGRAPHShell.UI;
using DevExpress.XtraBars.Docking;
using BrariNo.SystemConfiguration;
using InstalledModule = AutoGRAPHShell.UI.Classes.InstalledModule;
using GlobalSettings = AutoGRAPHShell.UI.Classes.GlobalSettings;
using GlobalSettingsConstructor = AutoGRAPHShell.UI.Classes.GlobalSettingsConstructor;

/// <summary>
/// The names 031's code gives to the state that 030's AppStartup.cs declares, and the members both copies call
/// and neither holds.
/// </summary>
internal static partial class AppState
{
    /// <summary>Set from the "-started" command-line switch: the program was started by the OLE server.</summary>
    internal static bool IsStarted;

    internal static string ConfigText;

    internal static HashSet<string> TrustedCertHashes;

    internal static HashSet<string> BlockedNames;

    /// <summary>Set once the OLE server is initialised; queued OLE events are raised from then on.</summary>
    internal static bool IsClosing { get => RaisePending; set => RaisePending = value; }

    internal static SmartWeakEvent.SmartWeakEvent<EventHandler> LayoutChangedEvent { get => LanguageChanged; set => LanguageChanged = value; }

    internal static SmartWeakEvent.SmartWeakEvent<EventHandler> LayoutChanged { get => ThemeChanged; set => ThemeChanged = value; }

    internal static SmartWeakEvent.SmartWeakEvent<EventHandler> ExitEvent { get => ShutdownEvent; set => ShutdownEvent = value; }

    internal static SmartWeakEvent.SmartWeakEvent<EventHandler> ElementChanged { get => DataChanged; set => DataChanged = value; }

    internal static SmartWeakEvent.SmartWeakEvent<EventHandler> ElementsChangedEvent { get => ConfigChanged; set => ConfigChanged = value; }

    internal static SmartWeakEvent.SmartWeakEvent<EventHandler> StatusChangedEvent { get => StateChanged; set => StateChanged = value; }

    internal static Queue<SmartWeakEvent.SmartWeakEvent<EventHandler>> PendingEvents { get => DeferredEvents; set => DeferredEvents = value; }

    // 030's names of the OLE server's events (031's OleServerProvider queues the same ones by 031's names).
    internal static SmartWeakEvent.SmartWeakEvent<EventHandler> OnChangeCarsList => LayoutChangedEvent;

    internal static SmartWeakEvent.SmartWeakEvent<EventHandler> OnReceiveOnlineData => LayoutChanged;

    internal static SmartWeakEvent.SmartWeakEvent<EventHandler> OnChangeParameters => ElementChanged;

    internal static SmartWeakEvent.SmartWeakEvent<EventHandler> OnEndComputing => ElementsChangedEvent;

    internal static SmartWeakEvent.SmartWeakEvent<EventHandler> OnEndFieldsComputing => StatusChangedEvent;

    internal static void RaiseDeferredEvents() => RaisePendingEvents();

    /// <summary>030's name of ImportSchemeAsync.</summary>
    internal static Task StartModuleAsync(Guid schemeId, SchemeOpenMode mode, ShellSettingsStore settingsStore) => ImportSchemeAsync(schemeId, mode, settingsStore);

    internal static bool CloseConfirmed { get => CleanupOnExit; set => CleanupOnExit = value; }

    internal static bool IsReadOnly { get => RebootPending; set => RebootPending = value; }

    internal static bool IsDesktopPersistenceEnabled { get => DesktopSaveEnabled; set => DesktopSaveEnabled = value; }

    internal static Dictionary<Guid, ElementTreeViewNode> NodesByGuid { get => NodesById; set => NodesById = value; }

    internal static SplashForm SplashScreen { get => SplashWindow; set => SplashWindow = value; }

    internal static ConstructorForm ActiveConstructorForm { get => ConstructorWindow; set => ConstructorWindow = value; }

    internal static byte[] ProtectedData { get => CachedBytes; set => CachedBytes = value; }

    internal static byte[] PageSettingsBytes { get => CachedBytes; set => CachedBytes = value; }

    internal static string DataPath { get => CurrentPath; set => CurrentPath = value; }

    internal static ConstructorSettings EditCaptionSettings => ConstructorOptions;

    internal static SchemeShellController Host => AppCore;

    internal static SystemConfiguration ConfigurationService => SystemConfig;

    internal static GlobalSettingsConstructor GlobalConfigBuilder => SettingsConstructor;

    internal static GlobalSettings ModuleRegistry => AppSettings;

    /// <summary>File name of the extra skins assembly beside the shell, by the major and minor version of the skins library.</summary>
    private const string VersionedFolderFormat = "DevExpress.BonusSkins.v{0}.{1}.dll";

    /// <summary>The folder the shell runs from.</summary>
    private static string ReadInstallPath()
    {
        return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
    }

    /// <summary>Writes the program's configuration file.</summary>
    private static void SaveTextFile(string path)
    {
        File.WriteAllText(path, DefaultAppConfig);
    }

    /// <summary>Raises the queued OLE events once the OLE server is initialised; until then they wait in the queue.</summary>
    internal static void RaisePendingEvents()
    {
        if (!IsClosing)
            return;
        while (PendingEvents.Count > 0)
            PendingEvents.Dequeue().Raise(null, EventArgs.Empty);
    }

    /// <summary>Makes the module shown in the panel the active one; its border is drawn by PaintModulePanel.</summary>
    internal static void SetActiveModuleFromPanel(DockPanel panel, bool force)
    {
        Tuple<AutoGRAPHShell.InstalledModule, object> tag = panel?.Tag as Tuple<AutoGRAPHShell.InstalledModule, object>;
        if (tag == null || (!force && AppSettings.activeModule == tag.Item1))
            return;
        AppSettings.activeModule = tag.Item1;
        foreach (DockPanel modulePanel in AppSettings.installedModules.OfType<InstalledModule>()
                     .Where(module => module.ModuleCaptions != null)
                     .SelectMany(module => module.ModuleCaptions)
                     .Select(caption => caption.CaptionControl).OfType<DockPanel>())
            modulePanel.Invalidate();
    }

    internal static IEnumerable<ISettingsEventRaiser> GetSettingsEventRaisers()
    {
        return AppSettings.installedModules.OfType<AutoGRAPHShell.InstalledModule>()
            .Select(module => module.ShellProvider as ISettingsEventRaiser)
            .Where(raiser => raiser != null);
    }

    /// <summary>Docks the modules' panels: selectors left, time spans and trips on top, data and players at the bottom, the rest as tabbed documents.</summary>
    internal static void ConfigureDockPanels(CustomDockManager dockManager, IEnumerable<InstalledModule> modules, bool fullHeight, bool useAlternate)
    {
        List<InstalledModule> moduleList = modules.ToList();
        List<DockPanel> panels = new List<DockPanel>();
        foreach (InstalledModule module in moduleList.Where(module => module.ModuleCaptions != null))
            panels.AddRange(module.ModuleCaptions.Select(caption => useAlternate ? caption.DetailControl : caption.CaptionControl).OfType<DockPanel>());
        if (panels.Any(panel => panel.IsDisposed))
            return;

        List<InstalledModule> selectorModules = new List<InstalledModule>();
        List<InstalledModule> timeSpanModules = new List<InstalledModule>();
        List<InstalledModule> tripModules = new List<InstalledModule>();
        List<InstalledModule> playerModules = new List<InstalledModule>();
        List<InstalledModule> stageModules = new List<InstalledModule>();
        List<InstalledModule> dataModules = new List<InstalledModule>();
        List<InstalledModule> otherModules = new List<InstalledModule>();
        foreach (InstalledModule module in moduleList.Where(module => module.Module != null))
        {
            if (module.Module is AGInterfaces.IDeviceSelector || module.Module is AGInterfaces.IGeoFenceSelector)
                selectorModules.Add(module);
            else if (module.Module is AGInterfaces.ITimeSpanSelector)
                timeSpanModules.Add(module);
            else if (module.Module is AGInterfaces.ITripsSelector)
                tripModules.Add(module);
            else if (module.Module is AGInterfaces.IViewersPlayer)
                playerModules.Add(module);
            else if (IsModuleOfType(module, StagesViewerTypeName))
                stageModules.Add(module);
            else if (IsModuleOfType(module, DataViewerTypeName))
                dataModules.Add(module);
            else
                otherModules.Add(module);
        }

        ArrangeModulePanels(dockManager, dataModules, DockingStyle.Bottom, fullHeight, -1, -1, useAlternate);
        ArrangeModulePanels(dockManager, selectorModules, DockingStyle.Left, fullHeight, -1, -1, useAlternate);
        ArrangeModulePanels(dockManager, timeSpanModules, DockingStyle.Top, fullHeight, -1, 90, useAlternate);
        ArrangeModulePanels(dockManager, tripModules, DockingStyle.Top, fullHeight, -1, -1, useAlternate);
        ArrangeModulePanels(dockManager, playerModules, DockingStyle.Bottom, fullHeight, -1, 80, useAlternate);
        ArrangeModulePanels(dockManager, stageModules, DockingStyle.Left, fullHeight, 400, -1, useAlternate);
        foreach (ModuleCaption caption in otherModules.Where(module => module.ModuleCaptions != null).SelectMany(module => module.ModuleCaptions))
        {
            DockPanel panel = (useAlternate ? caption.DetailControl : caption.CaptionControl) as DockPanel;
            if (panel != null && panel.Visibility != DockVisibility.Hidden)
            {
                panel.Options.AllowDockAsTabbedDocument = true;
                panel.DockedAsTabbedDocument = true;
                panel.Visible = caption.ContentControl.DefaultVisible;
            }
        }
    }

    // The stages and data viewers are told apart by their full type names: their modules are not in the build yet.
    private const string StagesViewerTypeName = "AutoGRAPHShell.UI.Modules.StagesViewer.StagesViewer";

    private const string DataViewerTypeName = "AutoGRAPHShell.UI.Modules.DataViewer.DataViewer";

    private static bool IsModuleOfType(InstalledModule module, string typeName)
    {
        for (Type type = module.Module.GetType(); type != null; type = type.BaseType)
            if (type.FullName == typeName)
                return true;
        return false;
    }

    private static void RestoreModulePanels(CustomDockManager dockManager, List<InstalledModule> modules, bool fullHeight, bool useAlternate)
    {
        ConfigureDockPanels(dockManager, modules, fullHeight, useAlternate);
    }

    /// <summary>Finishes opening a scheme: docks its panels, restores the constructor and translator windows, asks to save a recompiled scheme.</summary>
    [AsyncStateMachine(typeof(SchemeLoader2))]
    internal static Task LoadSchemeAsync(Guid schemeId, ShellSettingsStore settingsStore, bool restoreDesktop, SchemeLoadingResult loadResult)
    {
        SchemeLoader2 stateMachine = default(SchemeLoader2);
        stateMachine.Builder = AsyncTaskMethodBuilder.Create();
        stateMachine.IsRecovery = restoreDesktop;
        stateMachine.SchemeGuid = schemeId;
        stateMachine.SettingsStore = settingsStore;
        stateMachine.LoadResult = loadResult;
        stateMachine.State = -1;
        stateMachine.Builder.Start(ref stateMachine);
        return stateMachine.Builder.Task;
    }

    /// <summary>Opens a scheme for the obsolete synchronous ExecuteLegacyOperation.</summary>
    private sealed class LegacyOperationState
    {
        public Guid SchemeId;
        public SchemeOpenMode Mode;

        internal Task LoadModulesAsync()
        {
            return ImportSchemeAsync(SchemeId, Mode, null);
        }
    }

    /// <summary>Picks a module caption's panel in the main window, or its full-screen panel.</summary>
    private sealed class AlternateControlSelector
    {
        public bool useSecondary;

        internal System.Windows.Forms.Control SelectAlternateControl(ModuleCaption caption)
        {
            return useSecondary ? caption.DetailControl : caption.CaptionControl;
        }
    }

    private sealed partial class DelegateCache
    {
        internal bool HasParentModule(AutoGRAPHShell.InstalledModule module)
        {
            return module != null && module.parentModule != null;
        }

        internal bool HasHost(ModuleCaption caption)
        {
            return caption.ContentControl is System.Windows.Forms.UserControl || caption.ContentControl is DevExpress.XtraLayout.LayoutControl;
        }

        internal bool IsHostSet(ModuleCaption caption)
        {
            return caption.CaptionControl != null;
        }

        internal bool IsHostAssigned(ModuleCaption caption)
        {
            return caption != null;
        }

        internal bool IsDockPanelVisible(DockPanel panel)
        {
            return panel.Visibility != DockVisibility.Hidden;
        }
    }

    private partial struct SchemeLoader2
    {
        public int State;
        public AsyncTaskMethodBuilder Builder;
        public bool IsRecovery;
        public Guid SchemeGuid;
        public ShellSettingsStore SettingsStore;
        public SchemeLoadingResult LoadResult;
        private TaskAwaiter awaiter;
    }
}
