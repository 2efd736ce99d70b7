/*
 * Loads a scheme into the shell's main window and applies its desktop and view settings.
 * ApplySettings applies language, locale, data path, skin and window settings from saved shell
 * settings. ResolveSchemeGuid chooses which scheme to open, and LoadSchemeAsync then runs
 * OpenScheme followed by the async Init. OpenScheme writes OpeningResult, and the later Init steps
 * and RestoreDesktop read it, so that call order must be kept. Docked layouts are stored as base64
 * gzip data, which RestoreLayout decodes into the dock and tab managers.
 */
using AGInterfaces;
using AGInterfaces.UI;
using AGInterfaces.UI.Extenders;
using AutoGRAPHShell;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.SchemeStorage;
using AutoGRAPHShell.UI;
using AutoGRAPHShell.UI.Classes;
using AutoGRAPHShell.UI.Extenders;
using DevExpress.Utils;
using DevExpress.Utils.Serializing;
using DevExpress.XtraBars.Docking;
using DryIoc;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using BrariNo.SystemConfiguration;

internal partial class SchemeShellController
{
	private readonly SystemConfiguration systemConfiguration;
	private readonly GlobalSettings globalSettings;
	private readonly GlobalSettingsConstructor constructor;
	private readonly ILoggerProvider loggerProvider;
	private readonly MainForm mainForm;
	private readonly FullScreenForm fullScreenForm;
	/// <summary>
	/// Holds the result of the last storage load. OpenScheme sets it and replaces a null result
	/// with an empty one, so Init() can dereference it afterwards.
	/// </summary>
	private SchemeOpeningResult openingResultInternal;
	/// <summary>
	/// ApplySettings may set this from the shell store, and Init(DesktopStore) may later replace it
	/// from the scheme. It can stay null if neither supplies settings, in which case
	/// SetViewSettings does nothing.
	/// </summary>
	private MainFormViewSettings mainFormViewSettings;
	private OptionsFormViewSettings optionsFormViewSettings;

	public SchemeOpeningResult OpeningResult
	{
		get => openingResultInternal;
		protected set => openingResultInternal = value;
	}

	/// <summary> Общие настройки интерфейса MainForm. </summary>
	protected MainFormViewSettings MainViewSettings
	{
		get => mainFormViewSettings;
		set => mainFormViewSettings = value;
	}

	/// <summary> Общие настройки интерфейса OptionsForm. </summary>
	public OptionsFormViewSettings OptionsViewSettings
	{
		get => optionsFormViewSettings;
		set => optionsFormViewSettings = value;
	}


	public SchemeShellController(SystemConfiguration systemConfiguration, GlobalSettings globalSettings, GlobalSettingsConstructor constructor,
		ILoggerProvider loggerProvider, MainForm mainForm, FullScreenForm fullscreenForm)
	{
		this.systemConfiguration = systemConfiguration;
		this.globalSettings = globalSettings;
		this.constructor = constructor;
		this.loggerProvider = loggerProvider;
		this.mainForm = mainForm;
		this.fullScreenForm = fullscreenForm;
	}


	#region INIT

	/// <summary> Загрузить настройки из ShellSettingsStore. </summary>
	public void ApplySettings(ShellSettingsStore store)
	{
		// Uses the saved language, otherwise the UI culture's two-letter code in upper case: for
		// example, ru-RU gives "RU".
		string langName = store?.langName ?? CultureInfo.CurrentUICulture.TwoLetterISOLanguageName.ToUpper();
		mainForm.ApplyLanguage(langName);

		ILocale locale = new LocaleImpl(globalSettings.SelectedLang, mainForm, AutoGRAPHShell.Classes.GlobalSettingsConstructor.availableModules);
		// Registering with IfAlreadyRegistered.Replace lets a repeated call swap out the previous
		// locale instead of failing on a duplicate registration.
		DryIoc.Registrator.RegisterInstance(AutoGRAPHShell.Classes.GlobalSettings.Container, typeof(ILocale), locale, IfAlreadyRegistered.Replace);

		((LocalizationStorage)locale.LocalizationStorage).LoadDictionary(); 
		AutoGRAPHShell.Classes.GlobalSettingsConstructor.availableModules.Sort();

		Version version = Assembly.GetExecutingAssembly().GetName().Version;
		// The data path is formatted from all four parts of the executing assembly's version.
		AppState.DataPath = string.Format(AutoGRAPHShell.Classes.GlobalSettings.CommonFields.str_Version, version.Major, version.Minor, version.Build, version.Revision);

		string skinName = store?.skinName ?? DevExpress.LookAndFeel.UserLookAndFeel.SkinSvgPalettes.None;
		// Without a store, the view settings keep their current values, and SetViewSettings skips
		// them if they are null.
		if (store != null)
		{
			MainViewSettings = InitMainFormViewSettings(store.schemeSettings);
			OptionsViewSettings = new OptionsFormViewSettings(store.schemeSettings);
		}
		SetViewSettings(MainViewSettings);

		// The XP theme flag is read before the skin change and written back afterwards, so it is
		// the same as it was before SetSkinStyle.
		bool useWindowsXPTheme = mainForm.lookAndFeel.LookAndFeel.UseWindowsXPTheme;
		mainForm.lookAndFeel.LookAndFeel.SetSkinStyle(skinName);
		mainForm.lookAndFeel.LookAndFeel.UseWindowsXPTheme = useWindowsXPTheme;
	}

	/// <summary> Установить GUID первоначальной в схемы. </summary>
	public void ResolveSchemeGuid(ShellSettingsStore store, out Guid guid)
	{
		// Starts from a fresh random GUID. If nothing below replaces it, no scheme in storage
		// matches, and OpenScheme leaves CurrentScheme null, so Init() creates a new scheme.
		guid = Guid.NewGuid();

		//Загрузка схемы из командной строки.
		if (!string.IsNullOrEmpty(GlobalSettings.CommandLineSchema))
		{
			try
			{
				// Any exception from resolving or querying storage is swallowed by the empty
				// catch, and the saved settings below are tried next.
				ISchemeStorage storage = Resolver.Resolve<ISchemeStorage>(AutoGRAPHShell.Classes.GlobalSettings.Container);
				// A valid GUID is used only if that scheme exists. A valid GUID that is not in
				// storage is not tried as a name and goes on to the stored settings.
				if (Guid.TryParse(GlobalSettings.CommandLineSchema, out Guid schemeGuid))
				{
					if (storage.Exists(schemeGuid))
					{
						guid = schemeGuid;
						return;
					}
				}
				else
				{
					// A non-GUID argument is treated as a scheme name and tried with ordinal
					// comparison before the case-insensitive one. Because guid is an out argument,
					// each failed call still assigns it, so after two misses it holds what
					// tryGetGuid wrote rather than the random value.
					List<AGScheme> schemes = storage.GetSchemes().ToList();
					if (tryGetGuid(schemes, GlobalSettings.CommandLineSchema, StringComparison.Ordinal, out guid))
					{
						return;
					}
					if (tryGetGuid(schemes, GlobalSettings.CommandLineSchema, StringComparison.OrdinalIgnoreCase, out guid))
					{
						return;
					}
				}
			}
			catch { }
		}

		//Загрузка схемы из настроек.
		if (store != null && store.schemeGUID != Guid.Empty)
		{
			// A saved, non-empty GUID overrides whatever the command-line path left behind.
			// Guid.Empty means no scheme was saved.
			guid = store.schemeGUID;
		}
	}

	/// <summary> Загрузить схему в UI. </summary>
	public async Task<SchemeLoadingResult> LoadSchemeAsync(Guid schemeGuid, bool forceReload)
	{
		// The stopwatch covers both stages, including the constructor's async module loading
		// inside Init().
		Stopwatch stopwatch = new Stopwatch();
		stopwatch.Start();
		// forceReload is passed as isBackupScheme, so a forced reload builds the desktop from the
		// scheme's layouts instead of the saved desktop view store.
		SchemeLoadingResult openResult = OpenScheme(schemeGuid, forceReload);
		SchemeLoadingResult loadResult = await Init();
		stopwatch.Stop();
		loggerProvider.LogInfo("Схема загружена за {0}. {1}", stopwatch.Elapsed, globalSettings.GetElementsCountsForLogger());

		string schemeName = globalSettings.CurrentScheme?.Name ?? string.Empty;
		// Devices.Nodes is dereferenced directly, while a null GeoFences.Nodes counts as 0.
		int devicesCount = globalSettings.Devices.Nodes.Length;
		int geoFencesCount = globalSettings.GeoFences.Nodes?.Length ?? 0;
		// Modules are grouped by name, so two installed modules named "Map" become one entry
		// ("Map", 2). A null list gives an empty array.
		SCModuleInfo[] modules = globalSettings.installedModules?
			.GroupBy(z => z.Name)
			.Select(z => new SCModuleInfo(z.Key, z.Count()))
			.ToArray() ?? new SCModuleInfo[0];
		systemConfiguration.Post(new SCEventSchemaLoad(schemeName, devicesCount, geoFencesCount, stopwatch.Elapsed, modules));

		// Both stage results are merged with the type's | operator.
		return openResult | loadResult;
	}

	/// <summary> Открыть схему и применить её настройки. </summary>
	private SchemeLoadingResult OpenScheme(Guid guid, bool isBackupScheme)
	{
		try
		{
			// Storage failures are rethrown wrapped in WrappedException, and a null result is
			// replaced with an empty one.
			OpeningResult = AppState.SchemeStorage.Load(guid);
		}
		catch (Exception exc)
		{
			throw new WrappedException(exc);
		}
		if (OpeningResult == null)
			OpeningResult = new SchemeOpeningResult();

		globalSettings.RefreshIncludedSchemes();
		// CurrentScheme becomes null when the GUID is not among the included schemes.
		AGScheme scheme = globalSettings.includedSchemes.FirstOrDefault(z => z.GUID == guid);
		globalSettings.CurrentScheme = scheme;
		globalSettings.progressBar.Text = AutoGRAPHShell.Classes.GlobalSettings.CommonFields.str_Loading;

		// The saved view store is passed by ref because LoadBackupLayout may replace it with one
		// built from scheme layouts. It is then written back to DesktopViewStore.
		DesktopStore restoreClassicControl = OpeningResult.DesktopViewStore;
		OpeningResult.DesktopStore = LoadDesktopStore(isBackupScheme, OpeningResult.SchemeStore, ref restoreClassicControl);
		OpeningResult.DesktopViewStore = restoreClassicControl;
		// Order matters here. Init(DesktopStore) replaces the view settings, SetViewSettings
		// applies them, and Init(SchemeStore, DesktopStore) fills AppState.Layouts and turns off
		// desktop persistence until Init() turns it back on.
		Init(OpeningResult.DesktopStore);
		SetViewSettings(MainViewSettings);
		Init(OpeningResult.SchemeStore, OpeningResult.DesktopStore);

		var modules = OpeningResult.SecurityStore?.ClassesSettings ?? Array.Empty<CustomSecurityStoreModuleClass>();
		// Security levels are matched to each available module by file name and full type name. A
		// module with no match gets null.
		foreach (ModuleClassInfo item in AutoGRAPHShell.Classes.GlobalSettingsConstructor.availableModules)
		{
			CustomSecurityStoreModuleClass custom = modules.FirstOrDefault(z => z.FileName == item.FileName && z.ClassName == item.TypeFullName);
			item.SecurityLevels = custom?.SecurityLevels;
		}

		// Recompiling is requested only for an existing scheme in the old format.
		return new SchemeLoadingResult() { Recompiling = scheme != null && !scheme.NewFormat };
	}

	/// <summary> Загрузить схему в UI. </summary>
	[SuppressMessage("Style", "VSTHRD200:Use \"Async\" suffix for async methods",
		Justification = "<Ожидание>")]
	private async Task<SchemeLoadingResult> Init()
	{
		mainForm.UpdateCaptions(globalSettings.CurrentScheme);
		if (globalSettings.CurrentScheme != null)
		{
			string logText = $"Путь к настройкам: {globalSettings.CurrentScheme.Name}, GUID={globalSettings.CurrentScheme.GUID}, NewFormat={(globalSettings.CurrentScheme.NewFormat ? string.Empty : "true")}";
			loggerProvider.LogInfo(logText);
		}

		// The desktop is restored before the constructor loads modules into it.
		RestoreDesktop(OpeningResult.DesktopStore);

		SchemeLoadingResult result = await constructor.LoadSchemeAsync(globalSettings, OpeningResult);
		// Persistence stays off, as Init(SchemeStore, DesktopStore) left it, if opening was
		// aborted.
		if (!result.OpeningAborted)
			AppState.IsDesktopPersistenceEnabled = true;

		if (globalSettings.CurrentScheme == null)
		{
			// A missing scheme becomes a new one with a unique name and a fresh GUID. It is marked
			// modified and added to includedSchemes so the scheme lists show it.
			AGScheme scheme = new AGScheme(GetUniqueNewSchemeName(), Guid.NewGuid());
			globalSettings.CurrentScheme = scheme;
			loggerProvider.LogInfo($"Создана новая схема: {globalSettings.CurrentScheme.Name}, GUID={scheme.GUID}, NewFormat=");
			globalSettings.CurrentScheme.WasModified = true;
			globalSettings.includedSchemes.Add(globalSettings.CurrentScheme);
		}
		else
		{
			// A missing GUID or creation version is filled in, and each repair sets Recompiling,
			// which marks the scheme modified below.
			if (globalSettings.CurrentScheme.GUID == Guid.Empty)
			{
				globalSettings.CurrentScheme.GUID = Guid.NewGuid();
				result.Recompiling = true;
				loggerProvider.LogWarn("У схемы отсутствовал GUID, назначен новый");
			}
			if (globalSettings.CurrentScheme.CreatedByVersion == null)
			{
				globalSettings.CurrentScheme.CreatedByVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
				result.Recompiling = true;
				loggerProvider.LogWarn("У схемы не указана версия создания, установлена текущая");
			}
			if (OpeningResult.SchemeStore != null)
				globalSettings.CurrentScheme.ForceUpdate = OpeningResult.SchemeStore.ForceUpdate;
			if (result.Recompiling)
				globalSettings.CurrentScheme.WasModified = true;
		}

		mainForm.RefreshSchemeControls();
		mainForm.UpdateCaptions(globalSettings.CurrentScheme);
		mainForm.RefreshSchemes();
		// Empty panels are removed only after modules are loaded, so panels that have gained a
		// module are kept.
		cleanDockPanels();

		// Full screen is restored only with more than one monitor, the classic desktop on, and a
		// stored classic desktop state.
		if (Screen.AllScreens.Length > 1 && mainForm.ClassicDesktopIsOn && OpeningResult.DesktopViewStore?.ClassicDesktop != null)
			mainForm.FullScreen = OpeningResult.DesktopViewStore.ClassicDesktop.isFullScreen;

		AppState.SetActiveModuleFromPanel(mainForm.dockManager.ActivePanel, true);
		// The first control of the active panel gets focus, if the panel has any controls.
		if (mainForm.dockManager.ActivePanel?.ControlContainer?.Controls.Count > 0)
			mainForm.dockManager.ActivePanel.ControlContainer.Controls[0].Focus();

		mainForm.ApplySchemeUpdate();
		return result;
	}

	/// <summary> Установить параметры интерфейса, загружаемые из схемы. </summary>
	private void Init(DesktopStore store)
	{
		// With no current scheme, the bar layout is cleared and the view settings are left
		// unchanged.
		if (globalSettings.CurrentScheme == null)
		{
			mainForm.BarLayout = null;
			return;
		}

		if (store == null)
			return;

		MainViewSettings = InitMainFormViewSettings(store.Settings);
		OptionsViewSettings = new OptionsFormViewSettings(store.Settings);
	}

	/// <summary> Загрузить настройки десктопа из схемы, возможность загрузки из резервных настроек. </summary>
	/// <param name="isBackupScheme"> true - настройки рабочей области схемы будут заменены значениями по умолчанию. </param>
	/// <param name="scheme"> Схема с настройками рабочей области. Может быть null. </param>
	/// <param name="restoreClassicControl"> Резервные настройки классического десктопа. Могут быть заменены данными из рабочей области схемы. </param>
	private DesktopStore LoadDesktopStore(bool isBackupScheme, SchemeStore scheme, ref DesktopStore restoreClassicControl)
	{
		// The saved desktop view store is used unless a backup load is requested or there is none.
		// In that case the scheme store itself is returned, after LoadBackupLayout has copied a
		// chosen layout into its top-level fields.
		DesktopStore store = restoreClassicControl;

		if (isBackupScheme || store == null)
		{
			LoadBackupLayout(isBackupScheme, scheme, ref restoreClassicControl);
			return scheme;
		}

		return store;
	}

	/// <summary> Загрузить резервные настройки десктопа. </summary>
	/// <param name="isBackupScheme"> true - настройки рабочей области схемы будут заменены значениями по умолчанию. </param>
	/// <param name="scheme"> Схема с настройками рабочей области. Может быть null. </param>
	/// <param name="restoreClassicControl"> Резервные настройки классического десктопа. Могут быть заменены данными из рабочей области схемы. </param>
	private void LoadBackupLayout(bool isBackupScheme, SchemeStore scheme, ref DesktopStore restoreClassicControl)
	{
		// With a null scheme nothing changes, and LoadDesktopStore returns null.
		if (scheme == null)
			return;

		// A scheme without a layout list only gets a caption with the default desktop name if it
		// lacks one.
		if (scheme.LayoutList == null)
		{
			if (scheme.LayoutCaption == null)
			{
				var defaultDesktop = new MultiCaption() { UseIndividualCaption = true, IndividualCaption = mainForm.DefaultDesktopName };
				scheme.LayoutCaption = defaultDesktop.CreateStore();
			}
			return;
		}

		StoreMultiCaption currentDesktopName = mainForm.CurrentDesktopName;
		// Prefers the layout whose individual caption equals the current desktop's, and otherwise
		// takes the first one. An empty list leaves layout null.
		Layout layout = currentDesktopName != null
			? scheme.LayoutList.FirstOrDefault(z => z.LayoutCaption.IndividualCaption.Equals(currentDesktopName.IndividualCaption))
			: null;
		if (layout == null)
			layout = scheme.LayoutList.FirstOrDefault();
		if (layout != null)
		{
			// Copies the chosen layout into the scheme's top-level fields, so the returned store
			// describes that layout.
			scheme.LayoutCaption = layout.LayoutCaption;
			scheme.LayoutString = layout.LayoutString;
			scheme.MaximizeLayoutString = layout.MaximizeLayoutString;
		}

		// When not forced, a saved view store that already belongs to the current desktop is kept
		// unchanged.
		if (!isBackupScheme && restoreClassicControl != null
			&& restoreClassicControl.LayoutCaption.IndividualCaption == mainForm.CurrentDesktopName.IndividualCaption)
		{
			return;
		}

		if (restoreClassicControl == null)
		{
			// A missing view store is replaced with an empty one, which stays empty when no layout
			// was found.
			restoreClassicControl = new DesktopStore();
		}

		if (layout == null)
			return;

		AutoGRAPHShell.Classes.GlobalSettings.LogInfo(string.Format("{0}", layout.LayoutCaption));
		// The chosen layout's settings, modules and both layout strings become the classic
		// desktop's view store.
		restoreClassicControl.Settings = layout.Settings.CloneObject();
		restoreClassicControl.Modules = layout.Modules.CloneObject();
		restoreClassicControl.LayoutString = layout.LayoutString;
		restoreClassicControl.MaximizeLayoutString = layout.MaximizeLayoutString;
	}

	/// <summary> Получить уникальное имя схемы, проверяет наличие обоих типов схем. </summary>
	private string GetUniqueNewSchemeName()
	{
		// Tries the prefix followed by 1 to 999 and returns the first unused name: if prefix1 and
		// prefix2 exist, it returns prefix3. If all 999 are taken, it returns the bare prefix,
		// which is not checked against existing names.
		string[] uniqueStrings = globalSettings.includedSchemes.Select(z => z.Name).ToArray();
		for (int i = 1; i < 1000; i++)
		{
			string neWSchemeName = AutoGRAPHShell.Classes.GlobalSettings.CommonFields.str_Scheme + i.ToString();
			if (uniqueStrings.Contains(neWSchemeName))
				continue;

			return neWSchemeName;
		}
		return AutoGRAPHShell.Classes.GlobalSettings.CommonFields.str_Scheme;
	}

	/// <summary> Инициализирует настройки интерфейса (MainForm) схемы. </summary>
	private MainFormViewSettings InitMainFormViewSettings(SchemeSettingsStore schemeViewSettings)
	{
		// Null settings give empty bounds, the form's current window state, an empty bar store and
		// the current panel settings.
		if (schemeViewSettings == null)
			return new MainFormViewSettings(mainBounds: default, mainForm.WindowState, new BarStore(), mainForm.panelsSettings);

		Rectangle mainBounds = new Rectangle();
		// Empty bounds stay empty so SetViewSettings leaves the window where it is. Otherwise the
		// bounds pass through getCorrectedBounds first.
		if (schemeViewSettings.mainBounds.IsEmpty)
			mainBounds = new Rectangle();
		else
			mainBounds = GraphicsExtenders.getCorrectedBounds(schemeViewSettings.mainBounds, BoundsSpecified.All);

		return new MainFormViewSettings(mainBounds, schemeViewSettings.mainState,
			schemeViewSettings.bar, schemeViewSettings.panelsSettings);
	}

	/// <summary> Установить файл layout. </summary>
	/// <param name="scheme"> Схема, предоставляющая layout. Если null - загружается layout по умолчанию. </param>
	/// <param name="defaultStore"> Настройки рабочей области, используемые при отсутствии раскладок в схеме. </param>
	private void Init(SchemeStore scheme, DesktopStore defaultStore)
	{
		// The scheme's layouts are used as they are. Otherwise a single default-named layout is
		// built from defaultStore's strings, each empty when missing or blank. Only in that second
		// case does it become the current desktop and caption.
		AppState.IsDesktopPersistenceEnabled = false;
		AppState.Layouts.Clear();

		if (scheme?.LayoutList?.Any() == true)
		{
			AppState.Layouts.AddRange(scheme.LayoutList);
			return;
		}

		string curLayoutString = string.Empty;
		string curMaximizeLayoutString = string.Empty;
		if (defaultStore != null)
		{
			if (!string.IsNullOrWhiteSpace(defaultStore.LayoutString))
				curLayoutString = defaultStore.LayoutString;
			if (!string.IsNullOrWhiteSpace(defaultStore.MaximizeLayoutString))
				curMaximizeLayoutString = defaultStore.MaximizeLayoutString;
		}

		var curMultiCaption = new MultiCaption() { UseIndividualCaption = true, IndividualCaption = mainForm.DefaultDesktopName };
		AppState.Layouts.Add(new Layout(curMultiCaption.CreateStore(), curLayoutString, curMaximizeLayoutString));

		Layout currentLayout = AppState.Layouts.FirstOrDefault();
		if (currentLayout != null)
		{
			mainForm.CurrentDesktopName = mainForm.CaptionStore = currentLayout.LayoutCaption;
		}
	}
	#endregion INIT


	/// <summary>
	/// Walks backwards over the panels and removes those that are empty and owned by no module. One
	/// removal can drop several panels, so the index is adjusted: if the count falls from 10 to 7,
	/// i drops by 2 and the loop's i-- adds the third step.
	/// </summary>
	private void cleanDockPanels()
	{
		ReadOnlyPanelCollection panels = mainForm.dockManager.Panels;
		for (int i = panels.Count - 1; i >= 0; i--)
		{
			System.Diagnostics.Trace.WriteLine(i.ToString() + "/" + panels.Count(z => true).ToString(), nameof(cleanDockPanels));

			DockPanel panel = panels[i];
			if ((panel.Count == 0) && (globalSettings.FindModuleByPanel(panel) == null))
			{
				int panelCount = panels.Count;
				mainForm.dockManager.RemovePanel(panel);
				i -= panelCount - panels.Count - 1;
			}
		}
	}

	private void SetViewSettings(MainFormViewSettings settings)
	{
		if (settings == null)
			return;

		// Bounds are applied only when non-empty, while window state and panel settings are always
		// applied.
		if (!settings.Bounds.IsEmpty)
			mainForm.Bounds = settings.Bounds;
		mainForm.WindowState = settings.WindowState;
		mainForm.panelsSettings = settings.PanelsSettings;
	}

	/// <summary> Загрузить настройки десктопа. </summary>
	[SuppressMessage("Style", "IDE1006:Стили именования",
		Justification = "<Ожидание>")]
	private void RestoreDesktop(DesktopStore store)
	{
		if (store != null)
		{
			mainForm.ClassicDesktopIsOn = store.ClassicDesktopIsOn;
			// Without stored classic desktop data, sizes are derived from the form: a 1200x900
			// form gives a trips list height of 300, a tab width of 600 and a map height of 300.
			if (store.ClassicDesktop != null)
			{
				mainForm.classicControlStore = store.ClassicDesktop;
			}
			else
			{
				mainForm.classicControlStore.tripsListHeight = mainForm.Height / 3;
				mainForm.classicControlStore.tabControlWidth = mainForm.Width / 2;
				mainForm.classicControlStore.mapControlHeight = mainForm.Height / 3;
			}
			// The two layout strings are kept in the form's pending fields.
			mainForm.PendingSchemeName = store.LayoutString;
			mainForm.PendingSchemeText = store.MaximizeLayoutString;
		}

		// Layout is suspended until all the refresh calls below are done. The full-screen form is
		// sized to the screen that contains the main form.
		mainForm.SuspendLayout();
		Screen screen = Screen.FromRectangle(mainForm.Bounds);
		fullScreenForm.Bounds = screen.Bounds;

		try
		{
			// For the classic desktop, the dock managers are detached from both forms, and a
			// translated ClassicControl host is created once, filling the form at child index 0.
			if (mainForm.ClassicDesktopIsOn)
			{
				mainForm.dockManager.Form = null;
				fullScreenForm.dockManager.Form = null;

				if (mainForm.ClassicControlHost == null)
				{
					mainForm.ClassicControlHost = new ClassicControl();
					TranslateExtendersUi.TranslateForm(mainForm.ClassicControlHost);
					mainForm.Controls.Add(mainForm.ClassicControlHost);
					mainForm.Controls.SetChildIndex(mainForm.ClassicControlHost, 0);
					mainForm.ClassicControlHost.Dock = DockStyle.Fill;
				}
			}
			else
			{
				// For the docked desktop, the classic host is removed, the dock managers are
				// reattached and both layouts are restored. A failure is logged rather than
				// thrown, so a layout may be only partly applied.
				if (mainForm.ClassicControlHost != null)
				{
					mainForm.Controls.Remove(mainForm.ClassicControlHost);
					mainForm.ClassicControlHost = null;
				}

				mainForm.dockManager.Form = mainForm;
				fullScreenForm.dockManager.Form = fullScreenForm;
				if (store != null)
				{
					if (!string.IsNullOrEmpty(store.LayoutString))
					{
						RestoreLayout(mainForm.dockManager, mainForm.tabbedView, store.LayoutString);
					};
					if (!string.IsNullOrEmpty(store.MaximizeLayoutString))
					{
						RestoreLayout(fullScreenForm.dockManager, null, store.MaximizeLayoutString);
					}
				}
			}
		}
		catch (Exception e)
		{
			loggerProvider.LogError("Ошибка загрузки layout'а", e);
		}

		// The caption is applied only when the store has one.
		StoreMultiCaption mbc = store?.LayoutCaption;
		if (mbc != null)
		{
			mainForm.CurrentDesktopName = mbc;
			mainForm.CaptionStore = mbc;
		}

		if (mainForm.ClassicDesktopIsOn)
			loggerProvider.LogInfo("Применен тип десктопа: классический");
		else
			loggerProvider.LogInfo($"Применен тип десктопа: {mainForm.CurrentDesktopName}");

		mainForm.refreshShowCaptionsDragAndDrop();
		mainForm.refreshAutoHiding();
		mainForm.refreshHiding();
		mainForm.refreshShowControlBars();
		mainForm.refreshDragControlBars();
		mainForm.refreshShowStatusBar();
		mainForm.ResumeLayout();
		// The classic control is restored only after layout has resumed.
		mainForm.restoreClassicControl();
	}

	/// <summary> Восстановить настройки отображения десктопа из строки. </summary>
	/// <remarks> Если длина layout'а превышает Int32.MAX, формируется исключение. </remarks>
	private static void RestoreLayout(ISupportXtraSerializer dockManager, ISupportXtraSerializer tabManager, string layoutString)
	{
		//Проверяем, сжат ли layout.
		bool isCompressed;
		// The first decompressed byte is a flag. The gzip stream cannot seek, so the data is
		// decoded a second time to read from the start. A non-zero flag means the whole
		// decompressed stream, flag included, goes to the dock manager. A zero flag is followed by
		// Int64 length-prefixed blocks in machine byte order: the dock layout, then the tab
		// layout.
		using (MemoryStream msCompressed = new MemoryStream(Convert.FromBase64String(layoutString)))
		using (GZipStream gZipStreamDecompress = new GZipStream(msCompressed, CompressionMode.Decompress))
		{
			isCompressed = gZipStreamDecompress.ReadByte() != 0;
		}

		using (MemoryStream msCompressed = new MemoryStream(Convert.FromBase64String(layoutString)))
		using (GZipStream gZipStreamDecompress = new GZipStream(msCompressed, CompressionMode.Decompress))
		{
			//Загрузка сжатого layout'а.
			if (isCompressed)
			{
				dockManager.RestoreLayoutFromStream(gZipStreamDecompress);
			}
			//Загрузка 2 несжатых layout'ов
			else
			{
				//Игнорируем признак isCompressed.
				gZipStreamDecompress.ReadByte();
				byte[] lenData = new byte[8];
				ReadFully(gZipStreamDecompress, lenData);
				var dataLen = new byte[BitConverter.ToInt64(lenData, 0)];
				ReadFully(gZipStreamDecompress, dataLen);
				using (MemoryStream msDock = new MemoryStream(dataLen))
				{
					dockManager.RestoreLayoutFromStream(msDock);
					// The tab block is read only when a tab manager is given. The full-screen
					// restore passes null and reads just the dock block.
					if (tabManager != null)
					{
						ReadFully(gZipStreamDecompress, lenData);
						dataLen = new byte[BitConverter.ToInt64(lenData, 0)];
						ReadFully(gZipStreamDecompress, dataLen);

						using (MemoryStream msTab = new MemoryStream(dataLen))
						{
							tabManager.RestoreLayoutFromStream(msTab);
						}
					}
				}
			}
		}
	}

	/// <summary> Прочитать из потока данные на всю длину буфера или до конца потока. </summary>
	private static void ReadFully(Stream stream, byte[] buffer)
	{
		// Stream.Read may return fewer bytes than asked for, so this loops until the buffer is
		// full. At end of stream it stops quietly, leaving the rest of the buffer as it was.
		int offset = 0;
		while (offset < buffer.Length)
		{
			int read = stream.Read(buffer, offset, buffer.Length - offset);
			if (read <= 0)
				break;
			offset += read;
		}
	}
}
