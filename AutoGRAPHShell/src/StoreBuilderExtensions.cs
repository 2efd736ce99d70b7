/*
 * Builds store objects from the running shell's installed modules, its main and full-screen form
 * layouts and its window state, and packs dock layouts into a compressed stream. CreateSchemeStore
 * and CreateDesktopStore both start with GetLayoutStrings and CreateSchemeSettingsStore, then fill
 * per-module entries through FillSchemeStoreModule, FillDesktopStore, FillCustomStoreModule and
 * ApplyModuleSettings. When the main form has a ClassicControlHost, layouts come from the pending
 * scheme name and text, and the per-module Guid dictionaries are passed down. Otherwise layouts
 * are read from the forms, and those dictionaries are null. The SettingsType argument picks which
 * settings array each module contributes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using System.IO;
using System.IO.Compression;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.UI;
using GlobalSettings = AutoGRAPHShell.UI.Classes.GlobalSettings;
using InstalledModule = AutoGRAPHShell.UI.Classes.InstalledModule;

internal static class StoreBuilderExtensions
{
    [SuppressMessage("Style", "IDE0060:Remove unused parameter", Justification = "<Pending>")]
    public static SchemeStore CreateSchemeStore(GlobalSettings settings, MainForm mf, FullScreenForm fs)
    {
        GetLayoutStrings(mf, fs, out var mlayout, out var flyout);            

        var modules = settings.GetModulesIncludesAutoAdded().Cast<InstalledModule>().ToList();
        // Keeps the first module seen for each distinct ModuleInfo, compared with !=. For example,
        // modules A (info X), B (info X) and C (info Y) give classes A and C.
        var classes = new List<InstalledModule>();
        foreach (var module in modules)
            if (classes.All(c => c.ModuleInfo != module.ModuleInfo))
                classes.Add(module);

        // Both control dictionaries are only used when a classic control host exists; otherwise
        // null is passed, and FillCustomStoreModule then keeps the IDs it reads from the dock
        // panels.
        var contrSchemes = mf.ClassicControlHost != null
                ? mf.schemeIdsByModule
                : null;
        var contrSymbols = mf.ClassicControlHost != null
                 ? mf.pendingSchemeIdsByModule
                 : null;

        var schemeStore = new SchemeStore(
            settings.CurrentScheme,
            CreateSchemeSettingsStore(), 
            modules,
            classes, 
            mf.ClassicDesktopIsOn,
            AppState.Layouts,
            mlayout,
            flyout,
            mf.CaptionStore,
            AppState.CaptureDesktopStore());

        // Only modules with no parentModule get scheme entries, and ModulesSettings is built in
        // the same order, so the loop below pairs ModulesSettings[i] with rootModules[i].
        var rootModules = modules.Where(m => m.parentModule == null).ToArray();
        schemeStore.ModulesSettings = rootModules.Select(m =>  new SchemeStoreModule(m)).ToArray(rootModules.Length);

        for (var i = 0; i < schemeStore.ModulesSettings.Length; i++)
            schemeStore.ModulesSettings[i].FillSchemeStoreModule(rootModules[i]);

        // Modules may be null here; when set, its entries are paired by index with the full
        // modules list, not the root-only list.
        if (schemeStore.Modules != null)
            for (var i = 0; i < schemeStore.Modules.Length; i++)
                schemeStore.Modules[i].FillCustomStoreModule(modules[i],
                            SettingsType.IndividualSettings, 
                            contrSchemes, 
                            contrSymbols);
            

        // Class entries are paired by index with the de-duplicated classes list and take their
        // common settings.
        for (var i = 0; i < schemeStore.ClassesSettings.Length; i++)
            schemeStore.ClassesSettings[i].ApplyModuleSettings(classes[i], SettingsType.CommonSettings);

        return schemeStore;
    }

    [SuppressMessage("Style", "IDE0060:Remove unused parameter", Justification = "<Pending>")]
    public static DesktopStore CreateDesktopStore(
        GlobalSettings settings,
        MainForm mf,
        FullScreenForm fs,
        StoreMultiCaption module )
    {
        GetLayoutStrings(mf, fs, out var mlayout, out var flayout);

        var modules = new DesktopStore(
            CreateSchemeSettingsStore(),
            mf.ClassicDesktopIsOn,
            mf.classicControlStore,
            mlayout,
            flayout,
            module);

        // With CurrentSettings, FillDesktopStore keeps only modules that have captions or view
        // settings.
        modules.FillDesktopStore(
            settings.GetModulesIncludesAutoAdded().Cast<InstalledModule>().ToList(),
            mf.ClassicControlHost == null 
                        ? null 
                        : mf.schemeIdsByModule,
            mf.ClassicControlHost == null 
                        ? null 
                        : mf.pendingSchemeIdsByModule,
            SettingsType.CurrentSettings);

        return modules;
    }

    [SuppressMessage("Style", "IDE0060:Remove unused parameter", Justification = "<Pending>")]
    public static void GetLayoutStrings(
        MainForm mf, 
        FullScreenForm fs, 
        out string mlayout, 
        out string flayout)
    {
        // The pending scheme name and text are the result only when a classic control host exists;
        // otherwise both are replaced by the forms' own layout strings, which needs fs to be
        // non-null.
        mlayout = mf.PendingSchemeName;
        flayout = mf.PendingSchemeText;

        if (mf.ClassicControlHost != null)
            return;

        mlayout = mf.GetLayoutString();
        flayout = fs.GetLayoutString();
    }

    public static SecurityStore CreateSecurityStore(GlobalSettings settings)
    {
        return new SecurityStore(settings.installedModules);
    }

    public static SchemeSettingsStore CreateSchemeSettingsStore()
    {
        // Window data comes from AppState.MainWindow, not from a form passed in by the caller.
        var mainForm = AppState.MainWindow;
        return new SchemeSettingsStore(
            mainForm.SavableWindowState,
            GetRectangle(mainForm),
            mainForm.panelsSettings,
            mainForm.BarLayout,
                AppState.OptionsViewSettings);
    }

    /// <summary>
    /// For a minimized or maximized window, RestoreBounds gives the normal-state rectangle, so the
    /// saved size is the one the window returns to.
    /// </summary>
    private static Rectangle GetRectangle(Form form) => 
        form.WindowState != FormWindowState.Normal ? form.RestoreBounds : form.Bounds;

    public static MemoryStream SaveDockLayout(DockManager docks, TabbedView tabbedView)
    {
        // The decompressed data is a zero byte, then an 8-byte length and the dock layout, then an
        // 8-byte length and the tabbed view layout. A reader must consume it in that order, using
        // the same BitConverter byte order.
        var s = new MemoryStream();
        var form = docks.Form;
        // Layout is suspended only while both layouts are saved, and resumed afterwards.
        form.SuspendLayout();
        // Disposing the GZipStream flushes the compressed trailer; s is left open for the caller.
        using (var s1 = new GZipStream(s, CompressionMode.Compress, true))
        using (var ms = new MemoryStream()) 
        {
            s1.WriteByte(0);
            docks.SaveLayoutToStream(ms);
            // ms.Length is a long, so each length prefix is 8 bytes.
            var length = BitConverter.GetBytes(ms.Length);
            s1.Write(length, 0, length.Length);
            ms.WriteTo(s1);
            // Clearing the scratch stream makes the second length and payload cover only the
            // tabbed view layout, not the dock data as well.
            ms.SetLength(0);
            tabbedView.SaveLayoutToStream(ms);
            length = BitConverter.GetBytes(ms.Length);
            s1.Write(length, 0, length.Length);
            ms.WriteTo(s1);
        }

        form.ResumeLayout();
        // Rewound so the caller can read the stream from its start.
        s.Position = 0;
        return s;
    }

    public static void FillSchemeStoreModule(this SchemeStoreModule store, InstalledModule module)
    {
        var panels = module.ModuleCaptions;
        // With no captions, ModuleControlsCaption is left unchanged.
        if (panels == null)
            return;

        // The array keeps caption positions, leaving null slots for missing or empty panels. With
        // three captions and an empty middle one, the result is [p0, null, p2] with count 2; if
        // every slot is empty, the array becomes null.
        var count = 0;
        store.ModuleControlsCaption = new StorePanel[panels.Length];
        for (var i = 0; i < panels.Length; i++)
        {
            var panel = panels[i];
            if (panel != null && !panel.IsEmpty)
            {
                store.ModuleControlsCaption[i] = panel.CreateStorePanel();
                count++;
            }
        }

        if (count == 0)            
            store.ModuleControlsCaption = null;            
    }

    public static void FillDesktopStore(
        this DesktopStore store, 
        IList<InstalledModule> modules, 
        SortedDictionary<AutoGRAPHShell.InstalledModule, Guid[]> contrSchemes,
        SortedDictionary<AutoGRAPHShell.InstalledModule, Guid[]> contrSymbols,            
        SettingsType settingsType)
    {
        // CurrentSettings keeps modules with captions or view settings, and IndividualSettings
        // keeps all of them. Any other type leaves the list null, and the method returns without
        // touching store.Modules.
        List<InstalledModule> storedModules = null;
        if (settingsType == SettingsType.CurrentSettings)
            storedModules = modules
                .Where(m => m.ModuleCaptions != null || m.ViewSettings != null)
                .ToList();
        else if (settingsType == SettingsType.IndividualSettings)
            storedModules = modules.ToList();

        if (storedModules == null || !storedModules.Any()) 
            return;
        
        if (settingsType == SettingsType.CurrentSettings)
        {
            foreach (var cistm in storedModules)
            {
                // Modules kept only for their view settings have no controls to update.
                if (cistm.ModuleCaptions == null)
                    continue;

                IAutoGRAPHSettings settings = null;
                // Only the first view settings entry is pushed to the controls, or null when there
                // is none.
                if (cistm.ViewSettings != null && cistm.ViewSettings.Length >= 1)
                        settings = cistm.ViewSettings[0];

                foreach (var mc in cistm.GetModuleControls().Where(c => c != null))
                {
                    mc.bs.EndEdit();
                    mc.SetSettings(cistm.ShellProvider, settings, ElementType.ModuleObject, Guid.Empty);
                }
            }
        }

        // store.Modules is parallel to storedModules, which the fill loop relies on.
        store.Modules = storedModules
                    .Select(m => new CustomStoreModule(m))
                    .ToArray(storedModules.Count);

        for (var i = 0; i < storedModules.Count; i++)
            store.Modules[i].FillCustomStoreModule(storedModules[i], settingsType, contrSchemes, contrSymbols);        
    }

    public static void ApplyModuleSettings(
        this CustomStoreModuleClass store,
        InstalledModule module,
        SettingsType settingsType)
    {
        // Values other than the three handled cases leave NewSettings unchanged.
        switch (settingsType)
        {
            case SettingsType.CurrentSettings:
                // When reached from FillDesktopStore with CurrentSettings, these controls have
                // already been through EndEdit and SetSettings once.
                if (module.ModuleCaptions != null)
                {
                    var viewSettings = module.ViewSettings == null || 
                                     module.ViewSettings.Length < 1
                        ? null
                        : module.ViewSettings[0];

                    foreach (var mc in module.GetModuleControls().Where(c => c != null))
                    {
                        mc.bs.EndEdit();
                        mc.SetSettings(module.ShellProvider, viewSettings, 
                            ElementType.ModuleObject, Guid.Empty);
                    }
                }
                // Each settings entry is wrapped in a new AutoGRAPHSettings; a null ViewSettings
                // gives a null NewSettings.
                store.NewSettings = module.ViewSettings? .Select(s => new AutoGRAPHSettings(s)).ToArray();
                break;
            case SettingsType.IndividualSettings:
                store.NewSettings = module.IndividualSettings? .Select(s => new AutoGRAPHSettings(s)).ToArray();                    
                break;
            case SettingsType.CommonSettings:
                store.NewSettings = module.CommonSettings? .Select(s => new AutoGRAPHSettings(s)).ToArray();                    
                break;
        }            
    }

    public static void FillCustomStoreModule(
        this CustomStoreModule store,
        InstalledModule module,
        SettingsType settingsType,
        SortedDictionary<AutoGRAPHShell.InstalledModule, Guid[]> contrSchemes,
        SortedDictionary<AutoGRAPHShell.InstalledModule, Guid[]> contrSymbols)
    {
        // Settings are applied before the bar and control IDs are filled.
        store.ApplyModuleSettings(module, settingsType);

        var count = 0;
        if (module.ShellBar != null)
        {
            store.Bar = new BarStore
                {
                    DockStyle = module.ShellBar.DockStyle,
                    DockCol = module.ShellBar.DockCol,
                    DockRow = module.ShellBar.DockRow,
                    Offset = module.ShellBar.Offset
                };            

            // A bar stored without a dock side is saved as docked to the top.
            if (store.Bar.DockStyle == AGDockStyle.None)
                store.Bar.DockStyle = AGDockStyle.Top;
        }

        // Control IDs are stored only for root modules that have captions.
        if (module.ModuleCaptions != null && module.parentModule == null) 
        {
            // Both arrays match the caption positions. Null panels, and panels whose controls are
            // not DockPanels, leave Guid.Empty in the arrays, though a non-DockPanel still counts.
            store.ModuleControlsID = new Guid[module.ModuleCaptions.Length];
            store.FSModuleControlsID = new Guid[module.ModuleCaptions.Length];
            for (var i = 0; i < module.ModuleCaptions.Length; i++)
            {
                var panel = module.ModuleCaptions[i];                    
                if (panel != null)
                {
                    if (panel.CaptionControl is DockPanel dockpanel)
                        store.ModuleControlsID[i] = dockpanel.ID;

                    if (panel.DetailControl is DockPanel dockpanel2)
                        store.FSModuleControlsID[i] = dockpanel2.ID;

                    count++;
                }
            }

            // If every caption slot is null, neither ID array is stored.
            if (count == 0)
            {
                store.ModuleControlsID = store.FSModuleControlsID = null;
            }

            // A matching dictionary entry replaces the computed IDs, even when they were set to
            // null above.
            if (contrSchemes != null && contrSchemes.TryGetValue(module, out var ctColl))
            {
                store.ModuleControlsID = ctColl;
            }
            if (contrSymbols!=null && contrSymbols.TryGetValue(module, out var ctColl2))
            {
                store.FSModuleControlsID = ctColl2;
            }
        }
    }
}
