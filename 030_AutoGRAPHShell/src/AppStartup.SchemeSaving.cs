/*
 * Saves schemes and the desktop layout for the shell, and builds filtered scheme backups.
 * ConfirmUnsavedChanges and SaveCurrentScheme both go through SaveScheme, which checks the
 * scheme's version, fixes its caption or asks for a new name, stamps time and version attributes
 * and then hands off to doy. After a successful save, SaveDesktopLayout takes a snapshot of the
 * windows through CreateDesktopStore and writes it to scheme storage under the current scheme id.
 * BuildSchemeBackup loads a stored scheme, narrows each of its element stores to id lists taken
 * from a DeviceSyncState, and archives the result. The storage, logger and file name generator are
 * resolved from the container's current scope on every access.
 */
using AGInterfaces;
using AutoGRAPHShell;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.SchemeStorage;
using AutoGRAPHShell.UI;
using AutoGRAPHShell.UI.SchemeRecovery;
using AutoGRAPHShell.UI.SchemesSynchronization;
using DevExpress.XtraEditors;
using DryIoc;
using NLog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Forms;

internal static partial class AppStartup
{
	/// <summary>
	/// Copies the arguments into the LoadSchemeStateMachine struct with state -1, starts it through
	/// the builder and returns the builder's task, so the loading work itself runs inside the state
	/// machine.
	/// </summary>
	[AsyncStateMachine(typeof(LoadSchemeStateMachine))]
	internal static Task LoadSchemeAsync(Guid schemeId, AutoGRAPHShell.ShellSettingsStore settingsStore, bool restoreDesktop, AutoGRAPHShell.SchemeLoadingResult loadResult)
	{
		LoadSchemeStateMachine stateMachine = default(LoadSchemeStateMachine);
		stateMachine.Builder = AsyncTaskMethodBuilder.Create();
		stateMachine.RestoreDesktop = restoreDesktop;
		stateMachine.SchemeId = schemeId;
		stateMachine.SettingsStore = settingsStore;
		stateMachine.State = -1;
		stateMachine.LoadResult = loadResult;
		stateMachine.Builder.Start(ref stateMachine);
		return stateMachine.Builder.Task;
	}

	/// <summary>
	/// Records whether the opened scheme carried security settings. It then stores the view
	/// settings, substituting a new default instance for null, so wdm is never set to null here.
	/// </summary>
	public static void ApplyOpeningResult(AutoGRAPHShell.SchemeOpeningResult openingResult, AutoGRAPHShell.OptionsFormViewSettings viewSettings)
	{
		wdo = openingResult.AreThereSecuritySettings;
		AutoGRAPHShell.OptionsFormViewSettings optionsFormViewSettings = viewSettings;
		if (viewSettings == null)
		{
			optionsFormViewSettings = new AutoGRAPHShell.OptionsFormViewSettings();
		}
		wdm = optionsFormViewSettings;
	}

	/// <summary>
	/// Returns null when storage has no scheme for the id. Otherwise each of the five element
	/// stores is replaced by a filtered copy and the whole result is archived into a MemoryStream.
	/// For example, if syncState.DeviceIds holds two ids, DevicesStore keeps only the groups and
	/// elements that GuidFilter.IsIncluded accepts for those two.
	/// </summary>
	public static MemoryStream BuildSchemeBackup(Guid schemeId, DeviceSyncState syncState)
	{
		AutoGRAPHShell.SchemeOpeningResult schemeOpeningResult = SchemeStorage.Load(schemeId);
		if (schemeOpeningResult == null)
		{
			return null;
		}
		schemeOpeningResult.DevicesStore = FilterElementsStore(schemeOpeningResult.DevicesStore, syncState.DeviceIds);
		schemeOpeningResult.GeoFencesStore = FilterElementsStore(schemeOpeningResult.GeoFencesStore, syncState.GroupIds);
		schemeOpeningResult.DriversStore = FilterElementsStore(schemeOpeningResult.DriversStore, syncState.UserIds);
		schemeOpeningResult.ImplementsStore = FilterElementsStore(schemeOpeningResult.ImplementsStore, syncState.RoleIds);
		schemeOpeningResult.TasksStore = FilterElementsStore(schemeOpeningResult.TasksStore, syncState.TagIds);
		return SchemeBackup.ArchiveScheme(schemeOpeningResult);
	}

	/// <summary>
	/// Builds a new store rather than changing the input. A null Groups or Elements stays null;
	/// otherwise it becomes an array of the entries the filter accepts. The store argument itself
	/// is dereferenced, so it must not be null.
	/// </summary>
	private static ElementsStore FilterElementsStore(ElementsStore store, IList<Guid> guids)
	{
		GuidFilter filter = new GuidFilter();
		filter.GuidList = guids;
		return new ElementsStore
		{
			Groups = ((store.Groups == null) ? null : store.Groups.Where(new Func<GroupStore, bool>(filter.IsIncluded)).ToArray()),
			Elements = ((store.Elements == null) ? null : store.Elements.Where(new Func<ElementStore, bool>(filter.IsIncluded)).ToArray())
		};
	}

	/// <summary>
	/// Uses IfUnresolved.Throw, so a missing registration raises an exception instead of returning
	/// null; Logger and FileNameGenerator below behave the same way.
	/// </summary>
	public static ISchemeStorage SchemeStorage
	{
		get
		{
			return Resolver.Resolve<ISchemeStorage>(AutoGRAPHShell.Classes.GlobalSettings.Container.WithCurrentScope(AutoGRAPHShell.Classes.GlobalSettings.Container.CurrentScope), IfUnresolved.Throw);
		}
	}

	public static ILogger Logger
	{
		get
		{
			return Resolver.Resolve<ILogger>(AutoGRAPHShell.Classes.GlobalSettings.Container.WithCurrentScope(AutoGRAPHShell.Classes.GlobalSettings.Container.CurrentScope), IfUnresolved.Throw);
		}
	}

	public static FullSchemeFileNameGenerator FileNameGenerator
	{
		get
		{
			return Resolver.Resolve<FullSchemeFileNameGenerator>(AutoGRAPHShell.Classes.GlobalSettings.Container.WithCurrentScope(AutoGRAPHShell.Classes.GlobalSettings.Container.CurrentScope), IfUnresolved.Throw);
		}
	}

	/// <summary>
	/// Returns true when the caller may go on and drop the current scheme. With no scheme, or with
	/// an unmodified one (after its layout is saved), there is no prompt; the wup option and a true
	/// xkd result also skip the prompt.
	/// </summary>
	internal static bool ConfirmUnsavedChanges(AutoGRAPHShell.UI.Classes.GlobalSettings settings, LaunchOptions options)
	{
		if (settings.CurrentScheme == null)
		{
			return true;
		}
		if (!settings.CurrentScheme.WasModified)
		{
			SaveDesktopLayout();
			return true;
		}
		if (options == LaunchOptions.wup)
		{
			return true;
		}
		if (settings.xkd())
		{
			return true;
		}
		bool flag2 = true;
		DialogResult dialogResult;
		// With wuq the user gets an OK/Cancel restore question and nothing is saved. Otherwise a
		// Yes/No/Cancel question is shown: Yes saves the scheme and then its layout, and No goes
		// ahead without saving.
		if (options == LaunchOptions.wuq)
		{
			dialogResult = XtraMessageBox.Show(MainWindow, AutoGRAPHShell.Classes.GlobalSettings.CommonFields.str_RestoreCurrentSchemeQuestion, AppSettings.GetLocalizedApplicationName(), MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
		}
		else
		{
			dialogResult = XtraMessageBox.Show(MainWindow, AutoGRAPHShell.Classes.GlobalSettings.CommonFields.str_SaveCurrentSchemeQuestion, AppSettings.GetLocalizedApplicationName(), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
			if (dialogResult == DialogResult.Yes)
			{
				flag2 = SaveScheme(SchemeSaveMode.NormalSave);
				if (flag2)
				{
					SaveDesktopLayout();
				}
			}
		}
		// Cancel in either dialog aborts the action. Before returning false, the main window
		// forwards its first notification and marks a refresh as pending.
		if (dialogResult == DialogResult.Cancel)
		{
			MainWindow.ForwardFirstNotification();
			MainWindow.MarkRefreshPending();
			return false;
		}
		// Is false only when the user chose Yes and the save failed, so the scheme stays open.
		return flag2;
	}

	internal static void SaveCurrentScheme(AutoGRAPHShell.UI.Classes.GlobalSettings settings, SchemeSaveMode mode = SchemeSaveMode.NormalSave)
	{
		SchemeSaveContext context = new SchemeSaveContext();
		context.Settings = settings;
		// A failed SaveScheme (unsupported version, cancelled name prompt or a false doy result)
		// stops everything here. The layout is not saved, WasModified stays set and no saved
		// events are raised.
		if (!SaveScheme(mode))
		{
			return;
		}
		SaveDesktopLayout();
		// The GUID is read before xke because CurrentScheme may be null afterwards; in that case
		// the module is restarted synchronously with this id.
		Guid gUID = context.Settings.CurrentScheme.GUID;
		context.Settings.CurrentScheme.WasModified = false;
		context.Settings.xke();
		if (context.Settings.CurrentScheme != null)
		{
			// Invoke runs dro on the main window's UI thread and blocks until it finishes.
			MainWindow.Invoke(new Action(context.dro));
		}
		else
		{
			StartModuleSynchronously(gUID, LaunchOptions.wuo);
		}
		foreach (ISettingsEventRaiser item in GetSettingsEventRaisers())
		{
			item.RaiseSettingsSaved();
		}
	}

	/// <summary>
	/// Does nothing when DesktopSaveEnabled is false. Errors from capturing or storing the layout
	/// are shown to the user and not rethrown.
	/// </summary>
	internal static void SaveDesktopLayout()
	{
		if (!DesktopSaveEnabled)
		{
			return;
		}
		try
		{
			CaptionMatcher matcher = new CaptionMatcher();
			DesktopStore desktopStore = CreateDesktopStore();
			// The layout is saved to storage before the in-memory Layouts list is touched, so an
			// exception from Save leaves the list unchanged.
			SchemeStorage.Save(AppSettings.CurrentScheme.GUID, desktopStore);
			matcher.Caption = desktopStore.LayoutCaption;
			string visualStateString = desktopStore.LayoutString;
			// Only the first layout whose caption matches is updated; with no match, Layouts is
			// left as is. Settings and modules go through CloneObject rather than being assigned
			// directly.
			Layout layout = Layouts.FirstOrDefault(new Func<Layout, bool>(matcher.MatchesCaption));
			if (layout != null)
			{
				layout.LayoutString = visualStateString;
				layout.Settings = GlobalSettingsExtenders.CloneObject<SchemeSettingsStore>(desktopStore.Settings);
				layout.Modules = GlobalSettingsExtenders.CloneObject<CustomStoreModule[]>(desktopStore.Modules);
			}
		}
		catch (Exception ex)
		{
			XtraMessageBox.Show(AutoGRAPHShell.Classes.GlobalSettings.CommonFields.str_SaveDesktopFileError + Environment.NewLine + ex.Message, AppSettings.GetLocalizedApplicationName(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}
	}

	internal static DesktopStore CreateDesktopStore()
	{
		// Invoke needs a window handle, so the full-screen state is collected only after that
		// window's handle has been created.
		if (FullScreenWindow.IsHandleCreated)
		{
			FullScreenWindow.Invoke(new Action(DelegateCache.DefaultRules.dpz));
		}
		MainWindow.saveClassicControl();
		StoreMultiCaption multiCaption = MainWindow.CaptionStore;
		// A missing caption store, or one with a blank individual caption, is replaced by a
		// caption built from DefaultDesktopName.
		if (multiCaption == null || string.IsNullOrWhiteSpace(multiCaption.IndividualCaption))
		{
			multiCaption = new MultiCaption
			{
				UseIndividualCaption = true,
				IndividualCaption = MainWindow.DefaultDesktopName
			}.CreateStore();
		}
		return DesktopStoreExtensions.CreateDesktopStore(AppSettings, MainWindow, FullScreenWindow, multiCaption);
	}

	/// <summary>
	/// Any exception from storage is logged and turned into false, so callers see a single failure
	/// value.
	/// </summary>
	private static bool TrySaveScheme(Guid schemeId, AutoGRAPHShell.SchemeOpeningResult openingResult)
	{
		try
		{
			return SchemeStorage.Save(schemeId, openingResult);
		}
		catch (Exception ex)
		{
			Logger.Error(ex, StringResolver.Decode("", 59915));
			return false;
		}
	}

	private static AutoGRAPHShell.SchemeOpeningResult CreateOpeningResult(SchemeStore schemeStore, SecurityStore securityStore, AutoGRAPHShell.Classes.ElementsContainerBase container)
	{
		// DesktopViewStore is left null, and the five element stores are built from the
		// container's node collections.
		return new AutoGRAPHShell.SchemeOpeningResult
		{
			SchemeStore = schemeStore,
			DesktopViewStore = null,
			SecurityStore = securityStore,
			DevicesStore = new ElementsStore(container.Devices.Nodes),
			GeoFencesStore = new ElementsStore(container.GeoFences.Nodes),
			DriversStore = new ElementsStore(container.Drivers.Nodes),
			ImplementsStore = new ElementsStore(container.Implements.Nodes),
			TasksStore = new ElementsStore(container.Tasks.Nodes)
		};
	}

	internal static void SaveUserDesktopFile(AutoGRAPHShell.UI.Classes.GlobalSettings settings, ShellSettingsStore settingsStore)
	{
		try
		{
			DirectoryInfo directoryInfo = new DirectoryInfo(AutoGRAPHShell.Classes.GlobalSettings.userDataFolder);
			// If the user data folder cannot be created, a message is shown and the method returns
			// without writing the desktop file.
			if (!directoryInfo.Exists)
			{
				directoryInfo.Create();
			}
		}
		catch (Exception ex)
		{
			XtraMessageBox.Show(AutoGRAPHShell.Classes.GlobalSettings.CommonFields.str_CreateOrOpenUserDataFolderError + Environment.NewLine + ex.Message, AppSettings.GetLocalizedApplicationName(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			return;
		}
		try
		{
			// Writes settingsStore under desktopFileName; a failure is shown in a message box and
			// not rethrown.
			Resolver.Resolve<IStorage>(AutoGRAPHShell.Classes.GlobalSettings.Container.WithCurrentScope(AutoGRAPHShell.Classes.GlobalSettings.Container.CurrentScope), IfUnresolved.Throw).Save(AutoGRAPHShell.Classes.GlobalSettings.desktopFileName, (object)settingsStore, true, true);
		}
		catch (Exception ex2)
		{
			XtraMessageBox.Show(AutoGRAPHShell.Classes.GlobalSettings.CommonFields.str_SaveDesktopFileError + Environment.NewLine + ex2.Message, AppSettings.GetLocalizedApplicationName(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}
	}

	private static bool SaveScheme(SchemeSaveMode mode)
	{
		AGScheme agscheme2 = AppSettings.CurrentScheme;
		// An unsupported version ends the save before anything on the scheme is changed.
		if (!IsSchemeVersionSupported(agscheme2))
		{
			return false;
		}
		// A normal save of a scheme that already exists keeps its name. It only forces an
		// individual caption, taken from DefaultCaption when empty, if the scheme is empty or was
		// not using one.
		if (mode == SchemeSaveMode.NormalSave && SchemeStorage.Exists(agscheme2.GUID))
		{
			if (agscheme2.IsEmpty || !agscheme2.UseIndividualCaption)
			{
				agscheme2.UseIndividualCaption = true;
				if (string.IsNullOrEmpty(agscheme2.IndividualCaption))
				{
					agscheme2.IndividualCaption = agscheme2.DefaultCaption;
				}
			}
		}
		else
		{
			// New schemes and the other save modes ask for a name through dox, starting from the
			// current caption; a null answer means cancel and the save returns false.
			string text = dox(agscheme2.Caption);
			if (text == null)
			{
				return false;
			}
			if (!agscheme2.WasModified)
			{
				SaveDesktopLayout();
			}
			// SaveCopy gives the scheme a new GUID, so it is stored under a new id.
			if (mode == SchemeSaveMode.SaveCopy)
			{
				agscheme2.GUID = Guid.NewGuid();
			}
			agscheme2.UseIndividualCaption = true;
			agscheme2.Name = text;
			agscheme2.Caption = text;
			agscheme2.IndividualCaption = text;
			agscheme2.TranslateTable = null;
			agscheme2.UseIndividualCaption = true;
		}
		// Every path that reaches this point stamps the time attributes, the running assembly's
		// version and the new-format flag before doy, whose result is returned.
		agscheme2.SetTimeAttributes();
		agscheme2.CreatedByVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
		agscheme2.NewFormat = true;
		return doy();
	}

	private static bool IsSchemeVersionSupported(AGScheme scheme)
	{
		Version version;
		if (Version.TryParse(scheme.CreatedByVersion, out version))
		{
			if (version.Revision > Assembly.GetExecutingAssembly().GetName().Version.Revision)
			{
				XtraMessageBox.Show(AutoGRAPHShell.Classes.GlobalSettings.CommonFields.str_SaveNewerSchemeError, AppSettings.GetLocalizedApplicationName(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
			}
		}
		return true;
	}
}
