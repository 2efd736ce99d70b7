/*
 * Loads a saved scheme (the user's workspace) and rebuilds the shell window from it. ApplySettings
 * sets language, locale, version text, skin and window settings. ResolveSchemeId picks which
 * scheme to open. LoadSchemeAsync runs PrepareScheme and then ApplySchemeAsync in that order.
 * PrepareScheme loads the stores into SchemeOpening, chooses the desktop and seeds the layouts and
 * module security levels. ApplySchemeAsync restores the docking layout, has the settings
 * constructor load the scheme contents, and repairs or creates the current scheme. The steps share
 * SchemeOpening, MainViewSettings and the GlobalSettings instance, so later steps read what
 * earlier ones stored.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI.Extenders;
using AutoGRAPHShell;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.SchemeStorage;
using AutoGRAPHShell.UI;
using AutoGRAPHShell.UI.Classes;
using AutoGRAPHShell.UI.Extenders;
using DevExpress.Utils.Serializing;
using DevExpress.XtraBars.Docking;
using DryIoc;
using TKCommon.SystemConfiguration;

internal class SchemeController
{
    private readonly SystemConfiguration systemConfiguration;
    private readonly AutoGRAPHShell.UI.Classes.GlobalSettings globalSettings;
    private readonly AutoGRAPHShell.UI.Classes.GlobalSettingsConstructor settingsConstructor;
    private readonly ILoggerProvider logger;
    private readonly MainForm mainForm;
    private readonly FullScreenForm fullScreenForm;

    /// <summary>
    /// Filled by PrepareScheme and read by ApplySchemeAsync, so it only holds meaningful data once
    /// a load has started.
    /// </summary>
    private SchemeOpeningResult schemeOpening;
    /// <summary>
    /// May stay null until a settings store or desktop supplies values; ApplyViewSettings ignores
    /// null.
    /// </summary>
    private MainFormViewSettings mainViewSettings;
    private OptionsFormViewSettings optionsViewSettings;

    public SchemeOpeningResult SchemeOpening
    {
        get { return this.schemeOpening; }
        protected set { this.schemeOpening = value; }
    }
    protected MainFormViewSettings MainViewSettings
    {
        get { return this.mainViewSettings; }
        set { this.mainViewSettings = value; }
    }
    public OptionsFormViewSettings OptionsViewSettings
    {
        get { return this.optionsViewSettings; }
        set { this.optionsViewSettings = value; }
    }

    public SchemeController(SystemConfiguration configuration, AutoGRAPHShell.UI.Classes.GlobalSettings settings, AutoGRAPHShell.UI.Classes.GlobalSettingsConstructor constructor, ILoggerProvider loggerProvider, MainForm form, FullScreenForm fullScreen)
    {
        this.systemConfiguration = configuration;
        this.globalSettings = settings;
        this.settingsConstructor = constructor;
        this.logger = loggerProvider;
        this.mainForm = form;
        this.fullScreenForm = fullScreen;
    }

    public void ApplySettings(ShellSettingsStore store)
    {
        // A stored language wins; otherwise the UI culture's two-letter code is upper-cased, e.g.
        // "en" becomes "EN".
        string language = store?.langName ?? CultureInfo.CurrentUICulture.TwoLetterISOLanguageName.ToUpper();
        this.mainForm.ApplyLanguage(language);

        LocaleImpl locale = new LocaleImpl(this.globalSettings.SelectedLang, this.mainForm, AutoGRAPHShell.Classes.GlobalSettingsConstructor.availableModules);
        // Replace lets a repeated call swap in the new locale instead of failing on a second
        // registration.
        AutoGRAPHShell.Classes.GlobalSettings.Container.RegisterInstance(typeof(ILocale), locale, IfAlreadyRegistered.Replace);
        ((LocalizationStorage)locale.LocalizationStorage).LoadDictionary();
        AutoGRAPHShell.Classes.GlobalSettingsConstructor.availableModules.Sort();

        Version version = Assembly.GetExecutingAssembly().GetName().Version;
        // The format string receives the four version parts in order: major, minor, build and
        // revision.
        AppStartup.VersionText = string.Format(AutoGRAPHShell.Classes.GlobalSettings.CommonFields.str_Version, version.Major, version.Minor, version.Build, version.Revision);

        string skinName = store?.skinName ?? StringResolver.Decode("", 62132);
        // Without a store, view settings keep their previous value, which is null on first use, so
        // ApplyViewSettings then changes nothing.
        if (store != null)
        {
            this.MainViewSettings = this.CreateViewSettings(store.schemeSettings);
            this.OptionsViewSettings = new OptionsFormViewSettings(store.schemeSettings);
        }
        this.ApplyViewSettings(this.MainViewSettings);

        // The XP-theme flag is read before SetSkinStyle and written back after it, so the flag
        // keeps its earlier value whatever the skin change does to it.
        bool useWindowsXPTheme = this.mainForm.lookAndFeel.LookAndFeel.UseWindowsXPTheme;
        this.mainForm.lookAndFeel.LookAndFeel.SetSkinStyle(skinName);
        this.mainForm.lookAndFeel.LookAndFeel.UseWindowsXPTheme = useWindowsXPTheme;
    }
    public void ResolveSchemeId(ShellSettingsStore store, out Guid schemeId)
    {
        // Starts as a fresh GUID, so a command-line GUID that does not exist in storage yields a
        // new, unknown id unless the store supplies one.
        schemeId = Guid.NewGuid();
        if (!string.IsNullOrEmpty(AutoGRAPHShell.UI.Classes.GlobalSettings.CommandLineSchema))
        {
            try
            {
                ISchemeStorage schemeStorage = AutoGRAPHShell.Classes.GlobalSettings.Container.Resolve<ISchemeStorage>();
                Guid commandSchemaGuid;
                // A command-line value that parses as a GUID is only used if storage has that
                // scheme; otherwise the value is treated as a scheme name.
                if (Guid.TryParse(AutoGRAPHShell.UI.Classes.GlobalSettings.CommandLineSchema, out commandSchemaGuid))
                {
                    if (schemeStorage.Exists(commandSchemaGuid))
                    {
                        schemeId = commandSchemaGuid;
                        return;
                    }
                }
                else
                {
                    List<AGScheme> schemes = schemeStorage.GetSchemes().ToList();

                    // An exact-case match is tried before a case-insensitive one. A failed lookup
                    // sets schemeId to Guid.Empty, and that value remains unless the store below
                    // holds a non-empty GUID.
                    if (FindSchemeByName(schemes, AutoGRAPHShell.UI.Classes.GlobalSettings.CommandLineSchema, StringComparison.Ordinal, out schemeId))
                        return;

                    if (FindSchemeByName(schemes, AutoGRAPHShell.UI.Classes.GlobalSettings.CommandLineSchema, StringComparison.OrdinalIgnoreCase, out schemeId))
                        return;
                }
            }
            catch
            {
                /* if no success - use the default value */
            }
        }

        // The stored GUID overrides the generated one only when the command line produced no
        // result.
        if (store != null && store.schemeGUID != Guid.Empty)
        {
            schemeId = store.schemeGUID;
        }
    }
    /// <summary>
    /// Succeeds only on exactly one match, so duplicate names count as not found. For example, two
    /// schemes both named "Fleet" give false and Guid.Empty.
    /// </summary>
    private static bool FindSchemeByName(IList<AGScheme> schemes, string name, StringComparison comparison, out Guid schemeId)
    {
        List<AGScheme> foundSchemeslist = schemes.Where(n => string.Equals(n.Name, name, comparison)).ToList();
        if (foundSchemeslist.Count == 1)
        {
            schemeId = foundSchemeslist[0].GUID;
            return true;
        }
        schemeId = Guid.Empty;
        return false;
    }

    public async Task<SchemeLoadingResult> LoadSchemeAsync(Guid schemeId, bool forceReload)
    {
        // Times the whole prepare-and-apply sequence for the log entry and the posted load event.
        Stopwatch r = new Stopwatch();
        r.Start();

        SchemeLoadingResult s = this.PrepareScheme(schemeId, forceReload);
        SchemeLoadingResult applyResult = await this.ApplySchemeAsync();

        r.Stop();
        this.logger.LogInfo("Schema loading time: {0}\t{1}", r.Elapsed, this.globalSettings.GetElementsCountsForLogger());
        // Modules are grouped by name for the event, so installed modules A, A, B are reported as
        // (A, 2) and (B, 1). Missing geofence nodes or modules are reported as 0 or an empty
        // array.
        this.systemConfiguration.Post(new SCEventSchemaLoad(this.globalSettings.CurrentScheme?.Name ?? string.Empty, this.globalSettings.Devices.Nodes.Length, this.globalSettings.GeoFences.Nodes?.Length ?? 0, r.Elapsed, this.globalSettings.installedModules?.GroupBy(m => m.Name).Select(g => new SCModuleInfo(g.Key, g.Count())).ToArray() ?? new SCModuleInfo[0]));
        // Merges the flags from both phases through the | operator of SchemeLoadingResult.
        return s | applyResult;
    }
    private SchemeLoadingResult PrepareScheme(Guid schemeId, bool forceReload)
    {
        AGScheme schema = null;
        DesktopStore desktopData = null;

        // Any storage failure is rethrown inside ExceptionWrapper. A null result becomes an empty
        // SchemeOpeningResult, so later steps always have an object.
        try { this.SchemeOpening = AppStartup.SchemeStorage.Load(schemeId); } catch (Exception ex) { throw new ExceptionWrapper(ex); }

        if (this.SchemeOpening == null) { this.SchemeOpening = new SchemeOpeningResult(); }

        this.globalSettings.removeStaticParams();

        // CurrentScheme becomes null when the id is not among the included schemes.
        // ApplySchemeAsync later creates a new scheme for that case.
        schema = this.globalSettings.includedSchemes.FirstOrDefault(s => s.GUID == schemeId);
        this.globalSettings.CurrentScheme = schema;
        this.globalSettings.progressBar.Text = AutoGRAPHShell.Classes.GlobalSettings.CommonFields.str_Loading;
        desktopData = this.SchemeOpening.DesktopViewStore;
        // SelectDesktop may replace desktopData through ref, so the view store is written back
        // after the call.
        this.SchemeOpening.DesktopStore = this.SelectDesktop(forceReload, this.SchemeOpening.SchemeStore, ref desktopData);
        this.SchemeOpening.DesktopViewStore = desktopData;
        // Must run before ApplyViewSettings because it may replace MainViewSettings with the
        // desktop's own settings.
        this.ApplyDesktopSettings(this.SchemeOpening.DesktopStore);
        this.ApplyViewSettings(this.MainViewSettings);
        this.InitLayouts(this.SchemeOpening.SchemeStore, this.SchemeOpening.DesktopStore);
        SecurityStore securityContainer = this.SchemeOpening.SecurityStore;

        CustomSecurityStoreModuleClass[] securityClasesSettings = securityContainer?.ClassesSettings;
        // Each available module gets the security levels of the entry matching both file name and
        // class name. A module with no entry gets null, which clears any levels left from an
        // earlier scheme.
        foreach (ModuleClassInfo newModule in AutoGRAPHShell.Classes.GlobalSettingsConstructor.availableModules)
        {
            CustomSecurityStoreModuleClass existModule = securityClasesSettings?.FirstOrDefault(scc => scc.FileName == newModule.FileName && scc.ClassName == newModule.TypeFullName);

            newModule.SecurityLevels = existModule?.SecurityLevels;
        }

        // Only an existing scheme still in the old format asks for recompiling; a missing scheme
        // does not.
        SchemeLoadingResult result = new SchemeLoadingResult() { Recompiling = schema != null && !schema.NewFormat };
        return result;
    }
    private async Task<SchemeLoadingResult> ApplySchemeAsync()
    {
        this.mainForm.UpdateCaptions(this.globalSettings.CurrentScheme);
        if (this.globalSettings.CurrentScheme != null)
        {
            Guid schemeGuid = this.globalSettings.CurrentScheme.GUID;
            string logMessage = "GIS: " + this.globalSettings.CurrentScheme.Name + " - " + schemeGuid.ToString() + " - " + (this.globalSettings.CurrentScheme.NewFormat ? string.Empty : "New Schema Format");
            this.logger.LogInfo(logMessage);
        }
        // Runs before the settings constructor loads the scheme contents, so the dock or classic
        // layout exists first.
        this.ApplyDesktop(this.SchemeOpening.DesktopStore);

        SchemeLoadingResult result = await this.settingsConstructor.LoadSchemeAsync(this.globalSettings, this.SchemeOpening);
        // InitLayouts turned desktop saving off; it is turned back on only if the opening was not
        // aborted.
        if (!result.OpeningAborted)
        {
            AppStartup.DesktopSaveEnabled = true;
        }

        if (this.globalSettings.CurrentScheme == null)
        {
            /* creation of new scheme - unable resolving default Schema */
            AGScheme schema = new AGScheme(this.GenerateSchemeName(), Guid.NewGuid());
            this.globalSettings.CurrentScheme = schema;
            this.logger.LogInfo("New schema generated " + this.globalSettings.CurrentScheme.Name + " - " + schema.GUID.ToString() + " - ");
            this.globalSettings.CurrentScheme.WasModified = true;
            this.globalSettings.includedSchemes.Add(this.globalSettings.CurrentScheme);
        }
        else
        {
            // An empty GUID or a missing CreatedByVersion is repaired here. Either repair sets
            // Recompiling, which then marks the scheme as modified.
            if (this.globalSettings.CurrentScheme.GUID == Guid.Empty)
            {
                this.globalSettings.CurrentScheme.GUID = Guid.NewGuid();
                result.Recompiling = true;
                this.logger.LogWarn("Invalid GUID fix. (Schema GUID was empty)");
            }
            if (this.globalSettings.CurrentScheme.CreatedByVersion == null)
            {
                this.globalSettings.CurrentScheme.CreatedByVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                result.Recompiling = true;
                this.logger.LogWarn("CreatedByVersion fix. (Schema CreatedByVersion was null)");
            }
            if (this.SchemeOpening.SchemeStore != null)
            {
                this.globalSettings.CurrentScheme.ForceUpdate = this.SchemeOpening.SchemeStore.ForceUpdate;
            }
            if (result.Recompiling)
            {
                this.globalSettings.CurrentScheme.WasModified = true;
            }
        }

        this.mainForm.UpdateSchemeState();
        this.mainForm.UpdateCaptions(this.globalSettings.CurrentScheme);
        this.mainForm.RebuildSchemeMenu();
        this.RemoveEmptyPanels();

        Screen[] screens = Screen.AllScreens;
        // The stored full-screen state is only restored with classic desktop on and more than one
        // screen.
        if (screens.Count() > 1 && this.mainForm.ClassicDesktopIsOn)
        {
            if (this.SchemeOpening.DesktopViewStore != null && this.SchemeOpening.DesktopViewStore.ClassicDesktop != null)
            {
                this.mainForm.FullScreen = this.SchemeOpening.DesktopViewStore.ClassicDesktop.isFullScreen;
            }
        }

        AppStartup.ActivatePanelModule(this.mainForm.dockManager.ActivePanel, true);

        // True only when an active panel exists and holds at least one control; the
        // null-conditional chain turns a missing panel into false.
        var activePanel = this.mainForm.dockManager.ActivePanel?.ControlContainer?.Controls.Count > 0;
        if (activePanel)
        {
            this.mainForm.dockManager.ActivePanel.ControlContainer.Controls[0].Focus();
        }

        this.mainForm.ApplySchemeUpdate();
        return result;
    }
    private void ApplyDesktopSettings(DesktopStore desktop)
    {
        AGScheme currentScheme = this.globalSettings.CurrentScheme;
        if (currentScheme == null)
        {
            this.mainForm.ControlBarState = null;
            return;
        }

        if (desktop != null)
        {
            this.MainViewSettings = this.CreateViewSettings(desktop.Settings);
            this.OptionsViewSettings = new OptionsFormViewSettings(desktop.Settings);
        }
    }
    /// <summary>
    /// Keeps the given desktop unless a reload is forced or none exists. In that case SelectLayout
    /// fills the caller's desktop through ref, and the scheme store, which is assignable to
    /// DesktopStore, is returned as the desktop.
    /// </summary>
    private DesktopStore SelectDesktop(bool reload, SchemeStore store, ref DesktopStore desktop)
    {
        DesktopStore r = desktop;
        if (reload || r == null)
        {
            this.SelectLayout(reload, store, ref desktop);
            r = store;
        }
        return r;
    }
    private void SelectLayout(bool reload, SchemeStore store, ref DesktopStore desktop)
    {
        // A scheme without a layout list only gets a default caption made from the form's default
        // desktop name, if it had no caption at all.
        if (store == null) { return; }

        List<Layout> layoutList = store.LayoutList;
        if (layoutList == null)
        {
            StoreMultiCaption layoutCaptionStore = store.LayoutCaption;
            if (layoutCaptionStore == null)
            {
                MultiCaption newLayoutCaption = new MultiCaption() { UseIndividualCaption = true, IndividualCaption = this.mainForm.DefaultDesktopName };
                store.LayoutCaption = newLayoutCaption.CreateStore();
            }
            return;
        }

        var currentDesktopName = this.mainForm.CurrentDesktopName;
        // Prefers the layout whose individual caption matches the current desktop name, then falls
        // back to the first layout.
        Layout deskLayout = currentDesktopName != null ? store.LayoutList.FirstOrDefault(l => l.LayoutCaption.IndividualCaption.Equals(currentDesktopName.IndividualCaption)) : null;
        deskLayout = deskLayout ?? store.LayoutList.FirstOrDefault();
        if (deskLayout != null)
        {
            store.LayoutCaption = deskLayout.LayoutCaption;
            store.LayoutString = deskLayout.LayoutString;
            store.MaximizeLayoutString = deskLayout.MaximizeLayoutString;
        }

        // When not reloading and the desktop already shows the current desktop name, its modules
        // and settings are kept as they are.
        if (!reload && desktop != null && desktop.LayoutCaption.IndividualCaption == this.mainForm.CurrentDesktopName.IndividualCaption)
        {
            return;
        }

        if (desktop == null)
        {
            desktop = new DesktopStore();
        }

        if (deskLayout == null) return;
        AutoGRAPHShell.Classes.GlobalSettings.LogInfo(string.Format("New layout loaded: {0}", deskLayout.LayoutCaption));
        // Modules and settings are cloned so edits to the desktop do not change the stored layout.
        desktop.Modules = deskLayout.Modules.CloneObject();
        desktop.LayoutString = deskLayout.LayoutString;
        desktop.Settings = deskLayout.Settings.CloneObject();
        desktop.MaximizeLayoutString = deskLayout.MaximizeLayoutString;
    }

    private string GenerateSchemeName()
    {
        // Returns the prefix plus the first unused number from 1 to 999. For example, with P1 and
        // P2 taken it returns P3. If all are taken it returns the bare prefix.
        string[] collection = this.globalSettings.includedSchemes.Select(s => s.Name).ToArray(this.globalSettings.includedSchemes.Count);
        for (int i = 1; i < 1000; i++)
        {
            string schemaName = AutoGRAPHShell.Classes.GlobalSettings.CommonFields.str_Scheme + i.ToString();
            if (collection.Contains(schemaName)) { continue; }
            return schemaName;
        }
        return AutoGRAPHShell.Classes.GlobalSettings.CommonFields.str_Scheme;
    }
    private MainFormViewSettings CreateViewSettings(SchemeSettingsStore settings)
    {
        if (settings != null)
        {
            // Non-empty stored bounds are passed through getCorrectedBounds; empty bounds stay as
            // an empty rectangle, which ApplyViewSettings then ignores.
            Rectangle bounds = !settings.mainBounds.IsEmpty ? settings.mainBounds : new Rectangle();
            Rectangle defaultBounds = bounds.IsEmpty ? new Rectangle() : GraphicsExtenders.getCorrectedBounds(settings.mainBounds, BoundsSpecified.All);
            return new MainFormViewSettings(defaultBounds, settings.mainState, settings.bar, settings.panelsSettings);
        }
        // With no stored settings, the form's current window state and panel settings are reused
        // with empty bounds and a new bar store.
        return new MainFormViewSettings(new Rectangle(), this.mainForm.WindowState, new BarStore(), this.mainForm.panelsSettings);
    }
    private void InitLayouts(SchemeStore store, DesktopStore desktop)
    {
        // Saving stays disabled until ApplySchemeAsync re-enables it, so layout changes during
        // loading are not written back.
        AppStartup.DesktopSaveEnabled = false;
        AppStartup.Layouts.Clear();

        // A non-empty stored layout list is used as is. In that case the form's caption and
        // current desktop name are left unchanged here.
        if (store?.LayoutList?.Any() == true)
        {
            AppStartup.Layouts.AddRange(store.LayoutList);
            return;
        }

        // Blank or whitespace layout strings become empty strings, which ApplyDesktop skips when
        // restoring.
        string l = string.Empty;
        string m = string.Empty;
        if (desktop != null)
        {
            if (!string.IsNullOrWhiteSpace(desktop.LayoutString))
            {
                l = desktop.LayoutString;
            }
            if (!string.IsNullOrWhiteSpace(desktop.MaximizeLayoutString))
            {
                m = desktop.MaximizeLayoutString;
            }
        }

        MultiCaption n = new MultiCaption() { UseIndividualCaption = true, IndividualCaption = this.mainForm.DefaultDesktopName };
        AppStartup.Layouts.Add(new Layout(n.CreateStore(), l, m));

        Layout deskLayout = AppStartup.Layouts.FirstOrDefault();
        if (deskLayout != null)
        {
            StoreMultiCaption currentDesktopName = deskLayout.LayoutCaption;
            this.mainForm.CaptionStore = currentDesktopName;
            this.mainForm.CurrentDesktopName = currentDesktopName;
        }
    }
    private void ApplyDesktop(DesktopStore desktop)
    {
        if (desktop != null)
        {
            this.mainForm.ClassicDesktopIsOn = desktop.ClassicDesktopIsOn;
            if (desktop.ClassicDesktop != null)
            {
                this.mainForm.classicControlStore = desktop.ClassicDesktop;
            }
            else
            {
                // Without stored classic sizes, defaults come from the form size. For a 1600x900
                // form that gives a trips list height of 300, a tab width of 800 and a map height
                // of 300.
                this.mainForm.classicControlStore.tripsListHeight = this.mainForm.Height / 3;
                this.mainForm.classicControlStore.tabControlWidth = this.mainForm.Width / 2;
                this.mainForm.classicControlStore.mapControlHeight = this.mainForm.Height / 3;
            }
            this.mainForm.savedLayoutPath = desktop.LayoutString;
            this.mainForm.savedLayoutName = desktop.MaximizeLayoutString;
        }

        this.mainForm.SuspendLayout();

        Screen screen = Screen.FromRectangle(this.mainForm.Bounds);
        // The full-screen form is sized to the whole screen that holds most of the main form.
        this.fullScreenForm.Bounds = screen.Bounds;

        try
        {
            if (this.mainForm.ClassicDesktopIsOn)
            {
                // In classic mode both dock managers are detached, and the classic host is created
                // only once and kept at child index 0, filling the form.
                this.mainForm.dockManager.Form = null;
                this.fullScreenForm.dockManager.Form = null;
                if (this.mainForm.classicControlHost == null)
                {
                    this.mainForm.classicControlHost = new ClassicControl();
                    this.mainForm.classicControlHost.TranslateForm();
                    this.mainForm.Controls.Add(this.mainForm.classicControlHost);
                    this.mainForm.Controls.SetChildIndex(this.mainForm.classicControlHost, 0);
                    this.mainForm.classicControlHost.Dock = DockStyle.Fill;
                }
            }
            else
            {
                // Leaving classic mode removes the host before the dock managers are reattached
                // and the saved layouts are restored.
                if (this.mainForm.classicControlHost != null) { this.mainForm.Controls.Remove(this.mainForm.classicControlHost); this.mainForm.classicControlHost = null; }

                this.mainForm.dockManager.Form = this.mainForm;
                this.fullScreenForm.dockManager.Form = this.fullScreenForm;

                if (desktop != null)
                {
                    if (!string.IsNullOrEmpty(desktop.LayoutString)) { RestoreLayout(this.mainForm.dockManager, this.mainForm.tabbedView, desktop.LayoutString); }
                    if (!string.IsNullOrEmpty(desktop.MaximizeLayoutString)) { RestoreLayout(this.fullScreenForm.dockManager, null, desktop.MaximizeLayoutString); }
                }
            }
        }
        catch (Exception ex)
        {
            // Layout errors are logged rather than thrown, so the refresh calls and ResumeLayout
            // below still run.
            this.logger.LogError("Problem on performing desktop layout", ex);
        }

        if ((desktop?.LayoutCaption) != null)
        {
            this.mainForm.CurrentDesktopName = desktop.LayoutCaption;
            this.mainForm.CaptionStore = desktop.LayoutCaption;
        }

        if (this.mainForm.ClassicDesktopIsOn)
        {
            this.logger.LogInfo("Classic desktop layout loaded");
        }
        else
        {
            this.logger.LogInfo(string.Format("New layout loaded: {0}", this.mainForm.CurrentDesktopName));
        }

        this.mainForm.refreshShowCaptionsDragAndDrop();
        this.mainForm.refreshAutoHiding();
        this.mainForm.refreshHiding();
        this.mainForm.refreshShowControlBars();
        this.mainForm.refreshDragControlBars();
        this.mainForm.refreshShowStatusBar();
        // Pairs with the SuspendLayout above; restoreClassicControl runs after layout has resumed.
        this.mainForm.ResumeLayout();
        this.mainForm.restoreClassicControl();
    }

    /// <summary>
    /// The layout is base64 text holding gzip data. The first decompressed byte decides the format.
    /// A non-zero byte means the whole stream is a single dock layout. Zero means a marker byte, an
    /// 8-byte length, the dock layout and, when a view serializer is given, a second 8-byte length
    /// and the tabbed view layout.
    /// </summary>
    private static void RestoreLayout(ISupportXtraSerializer dockSerializer, ISupportXtraSerializer viewSerializer, string layout)
    {
        bool decompressed;
        using (MemoryStream ms = new MemoryStream(Convert.FromBase64String(layout)))
        {
            using (GZipStream dcs = new GZipStream(ms, CompressionMode.Decompress))
            {
                decompressed = dcs.ReadByte() != 0;
            }
        }

        // A GZipStream cannot rewind, so the base64 text is decoded and decompressed again after
        // peeking at the first byte.
        using (MemoryStream ms = new MemoryStream(Convert.FromBase64String(layout)))
        using (GZipStream dcs = new GZipStream(ms, CompressionMode.Decompress))
        {
            byte[] b = new byte[8];
            byte[] dockManagerLayout;
            if (decompressed == true)
            {
                dockSerializer.RestoreLayoutFromStream(dcs);
                return;
            }

            dcs.ReadByte();
            ReadFully(dcs, b);
            // Lengths are read with BitConverter in machine byte order. A length of 500 allocates
            // a 500-byte buffer that ReadFully fills.
            dockManagerLayout = new byte[BitConverter.ToInt64(b, 0)];
            ReadFully(dcs, dockManagerLayout);
            using (MemoryStream ms1 = new MemoryStream(dockManagerLayout))
            {
                dockSerializer.RestoreLayoutFromStream(ms1);
            }

            if (viewSerializer != null)
            {
                ReadFully(dcs, b);

                byte[] tabbedViewLayout = new byte[BitConverter.ToInt64(b, 0)];
                ReadFully(dcs, tabbedViewLayout);

                using (MemoryStream ms1 = new MemoryStream(tabbedViewLayout))
                {
                    viewSerializer.RestoreLayoutFromStream(ms1);
                }
            }
        }
    }

    /// <summary>
    /// Stream.Read may return fewer bytes than asked, so it loops until the buffer is full. At the
    /// end of the stream it stops early and leaves the remaining bytes as zero.
    /// </summary>
    private static void ReadFully(Stream stream, byte[] buffer)
    {
        int offset = 0;
        while (offset < buffer.Length)
        {
            int read = stream.Read(buffer, offset, buffer.Length - offset);
            if (read <= 0)
                break;
            offset += read;
        }
    }

    private void RemoveEmptyPanels()
    {
        int n;
        ReadOnlyPanelCollection panels = this.mainForm.dockManager.Panels;
        // Walks backwards so removals do not shift indexes still to be visited.
        for (int i = panels.Count - 1; i >= 0; i--)
        {
            Trace.WriteLine(i.ToString() + StringResolver.Decode("", 63716) + panels.Count.ToString(), StringResolver.Decode("", 58083));

            DockPanel dockPanel = panels[i];
            // A panel is removed only when it has no child panels and no module registered for it.
            if (dockPanel.Count == 0 && this.globalSettings.GetPanelModule(dockPanel) == null)
            {
                n = panels.Count;
                this.mainForm.dockManager.RemovePanel(dockPanel);
                // If removal shrank the collection by k panels, i drops by k-1 here and by one
                // more in the loop. For example, k = 3 moves i down by 3 in total.
                i -= n - panels.Count - 1;
            }
        }
    }

    private void ApplyViewSettings(MainFormViewSettings settings)
    {
        // Null settings leave the form unchanged, and empty bounds keep the current bounds, while
        // the window state and panel settings are always applied.
        if (settings == null) { return; }

        Rectangle defaultBounds = settings.Bounds;
        if (!defaultBounds.IsEmpty) { this.mainForm.Bounds = settings.Bounds; }
        this.mainForm.WindowState = settings.WindowState;
        this.mainForm.panelsSettings = settings.PanelsSettings;
    }
}
