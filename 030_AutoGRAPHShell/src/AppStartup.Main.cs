/*
 * The entry point first handles two early exits: a pending elevated operation ends the process
 * with its result code, and a config patch that reports success ends startup quietly. Otherwise it
 * builds the shell in stages. These are the DryIoc container in GlobalSettings.Container,
 * environment and folder checks, settings and services, the main form, FastReport hooks backed by
 * a second container, storage, runtime handlers, splash, skins, the full-screen form and finally
 * SchemeController. Each stage logs its elapsed time. When Application.Run returns, it signals
 * shutdown, posts an exit event, detaches its handlers and may call RestartApplication.
 */
using AGInterfaces;
using AutoGRAPHShell;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.FastReportsExtFunctions;
using AutoGRAPHShell.UI;
using AutoGRAPHShell.UI.Properties;
using DevExpress.Skins;
using DryIoc;
using FastReport.Data;
using FastReport.Utils;
using NLog.Config;
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Reflection;
using System.Runtime;
using System.Threading.Tasks;
using System.Windows.Forms;
using BrariNo.SystemConfiguration;
using LogManager = NLog.LogManager;

internal static partial class AppState
{
	/// <summary>
	/// Windows Forms and OLE features such as the clipboard need the main thread in a
	/// single-threaded apartment.
	/// </summary>
	[STAThread]
	private static void Main()
	{
		UACOperations.AG_EXE_FILE = Assembly.GetExecutingAssembly().Location;
		string[] uacArguments = UACOperations.GetUACCommandLineArguments(Environment.GetCommandLineArgs());
		// A non-null result means the process was started only to carry out these operations, so
		// the shell never starts.
		if (uacArguments != null)
		{
			Environment.Exit((int)UACOperations.DoOperations(uacArguments));
		}
		if (ApplyConfigPatch())
		{
			return;
		}
		// tickCount works as a stopwatch: after each stage the difference is logged and tickCount
		// is reset, so a stage starting at 1000 and ending at 1350 logs 350 ms.
		int tickCount = Environment.TickCount;
		// Delegate.Combine appends to any callback already set instead of replacing it; with
		// combined delegates the return value of the last one invoked, ValidateServerCertificate,
		// is the one used.
		ServicePointManager.ServerCertificateValidationCallback = (RemoteCertificateValidationCallback)Delegate.Combine(ServicePointManager.ServerCertificateValidationCallback, new RemoteCertificateValidationCallback(ValidateServerCertificate));
		ServicePointManager.SecurityProtocol |= SecurityProtocolType.Ssl3 | SecurityProtocolType.Tls;
		// Allows up to 20 simultaneous connections per host for requests made through
		// ServicePointManager.
		ServicePointManager.DefaultConnectionLimit = 20;
		// The target type has to be registered before a logging configuration that names
		// "InMemoryTarget" is loaded.
		ConfigurationItemFactory.Default.Targets.RegisterDefinition("InMemoryTarget", typeof(InMemoryTarget));
		// Windows Forms requires this call before the first window is created.
		Application.SetCompatibleTextRenderingDefault(defaultValue: false);
		// Adds the AGModules subfolder to assembly probing, so module assemblies placed there can
		// be found.
		AppDomain.CurrentDomain.AppendPrivatePath("AGModules");
		// The rules delegate is created once and cached in DelegateCache.RulesFactory, so later
		// startups in the same domain reuse it.
		Func<Rules, Rules> useMicrosoftDependencyInjectionRules = DelegateCache.RulesFactory;
		if (useMicrosoftDependencyInjectionRules == null)
		{
			useMicrosoftDependencyInjectionRules = new Func<Rules, Rules>(DelegateCache.Instance.ConfigureRules);
			DelegateCache.RulesFactory = useMicrosoftDependencyInjectionRules;
		}
		// With ThreadScopeContext, scopes opened on the container are tracked per thread.
		Container container = new Container(useMicrosoftDependencyInjectionRules, new ThreadScopeContext());
		AutoGRAPHShell.Classes.GlobalSettings.Container = container;
		container.RegisterInstance(typeof(NLog.ILogger), LogManager.GetLogger("AGShellX64"));

		AutoGRAPHShell.UI.Classes.GlobalSettings.InitializeEnvironment(null, null);
		AutoGRAPHShell.UI.Classes.GlobalSettings.InitializeFolders();
		AutoGRAPHShell.UI.Classes.GlobalSettings.CheckExecutableModules();
		// The folder fields logged here are filled by InitializeFolders just above.
		AutoGRAPHShell.Classes.GlobalSettings.LogInfo("Program data directory: " + AutoGRAPHShell.Classes.GlobalSettings.commonDataFolder);
		AutoGRAPHShell.Classes.GlobalSettings.LogInfo("Installed modules directory: " + AutoGRAPHShell.Classes.GlobalSettings.userDataFolder);
		AutoGRAPHShell.Classes.GlobalSettings.LogInfo($"Time of the executable modules check is {Environment.TickCount - tickCount} ms");
		tickCount = Environment.TickCount;
		AutoGRAPHShell.Classes.GlobalSettings.LogInfo($"Process is {((!Environment.Is64BitProcess) ? "32" : "64")}-bit, OS is {((!Environment.Is64BitOperatingSystem) ? "32" : "64")}-bit");

		AutoGRAPHShell.Classes.GlobalSettings.LogInfo($"Current shell version is: {Assembly.GetExecutingAssembly().GetName().Version}");
		AutoGRAPHShell.Classes.GlobalSettings.LogInfo("Shell directory: " + ReadInstallPath());
		AutoGRAPHShell.Classes.GlobalSettings.LogInfo($"Garbage Collector mode is server: {GCSettings.IsServerGC}");
		// A missing ActivationKey setting is passed as null.
		SystemConfig = new SystemConfiguration(ConfigurationManager.AppSettings["ActivationKey"], Assembly.GetExecutingAssembly().GetName().Version);
		AutoGRAPHShell.Classes.GlobalSettings.LogInfo($"Time of the premature environment initialization is {Environment.TickCount - tickCount} ms");
		tickCount = Environment.TickCount;

		AppSettings = new AutoGRAPHShell.UI.Classes.GlobalSettings();
		// The settings are loaded after the instance exists and before the constructor is fetched
		// and RegisterServices runs.
		AutoGRAPHShell.UI.Classes.GlobalSettings.LoadSettings();
		// GetInstance is typed to the UI constructor class, and the result is cast back to that
		// type.
		SettingsConstructor = (AutoGRAPHShell.UI.Classes.GlobalSettingsConstructor)AutoGRAPHShell.Classes.GlobalSettingsConstructor.GetInstance<AutoGRAPHShell.UI.Classes.GlobalSettingsConstructor>();
		RegisterServices();
		AutoGRAPHShell.Classes.GlobalSettings.LogInfo($"Time of the program settings construction is {Environment.TickCount - tickCount} ms");
		tickCount = Environment.TickCount;

		MainWindow = new MainForm();
		FastReport.Utils.RegisteredObjects.AddConnection(typeof(SQLiteDataConnection));
		FastReportsContainer.CurrentSettings = AppSettings;
		FastReportsContainer.GetMySettingsDelegate = AppSettings.GetMySettings;
		// Same lazy caching as the rules factory: the serial-number delegate is created only on
		// the first call and stored for reuse.
		GetSerialNumber getSerialNumberDelegate = DelegateCache.SerialNumberGetter;
		if (getSerialNumberDelegate == null)
		{
			getSerialNumberDelegate = new GetSerialNumber(DelegateCache.Instance.GetSerialNumber);
			DelegateCache.SerialNumberGetter = getSerialNumberDelegate;
		}
		FastReportsContainer.GetSerialNumberDelegate = getSerialNumberDelegate;
		FastReportsContainer.GetPropsDelegate = AppSettings.GetProps;
		FastReportsContainer.GetPropsTableDelegate = AppSettings.GetPropsTable;
		FastReportsContainer.GetTimeZoneDeviceDelegate = AppSettings.GetDeviceTimeZone;
		// This container is separate and serves only the FastReport extension functions.
		// Reuse.Singleton makes every resolution of IFastReportsContainer return one shared
		// FastReportsContainer.
		Container reportsContainer = new Container();
		reportsContainer.Register<IFastReportsContainer, FastReportsContainer>(Reuse.Singleton);
		AutoGRAPHShell.FastReportsExtFunctions.FastReportsExtFunctions.Container = reportsContainer;
		AutoGRAPHShell.UI.FastReportsExtFunctions.FastReportsExtFunctions.RegisterFastReportsFunctions();
		FastReport.Utils.RegisteredObjects.Add(typeof(XtraTreeListControl), "Element Container", Resources.wsl, "AGScript");
		AutoGRAPHShell.Classes.GlobalSettings.LogInfo($"Time of the main form constructing is {Environment.TickCount - tickCount} ms");
		tickCount = Environment.TickCount;

		Container container2 = AutoGRAPHShell.Classes.GlobalSettings.Container;
		// IfAlreadyRegistered.Replace makes this storage instance override any IStorage registered
		// earlier.
		container2.RegisterInstance(typeof(IStorage), CreateStorage(), IfAlreadyRegistered.Replace);
		AutoGRAPHShell.Classes.GlobalSettings.LogInfo(string.Format(StringResolver.Decode("", 57654), Environment.TickCount - tickCount));
		tickCount = Environment.TickCount;

		// The same handler covers assembly resolution, unhandled exceptions and UI thread
		// exceptions. All three are detached again after Application.Run returns.
		AppDomain.CurrentDomain.AssemblyResolve += AppSettings.HandleRuntimeEvent;
		AppDomain.CurrentDomain.UnhandledException += AppSettings.HandleRuntimeEvent;
		Application.ThreadException += AppSettings.HandleRuntimeEvent;
		Application.EnableVisualStyles();
		AutoGRAPHShell.Classes.GlobalSettings.LogInfo(string.Format(StringResolver.Decode("", 58264), Environment.TickCount - tickCount));
		tickCount = Environment.TickCount;

		TaskScheduler.UnobservedTaskException += OnUnobservedTaskException;
		SplashWindow = new SplashForm();
		AutoGRAPHShell.Classes.GlobalSettings.LogInfo(string.Format(StringResolver.Decode("", 58587), Environment.TickCount - tickCount));
		tickCount = Environment.TickCount;

		Version skinsVersion = typeof(SkinManager).Assembly.GetName().Version;
		// For a skins library version 21.2, VersionedFolderFormat receives 21 and 2 as its first
		// two arguments.
		string asm = Path.Combine(AutoGRAPHShell.Classes.GlobalSettings.shellFolder, string.Format(VersionedFolderFormat, skinsVersion.Major, skinsVersion.Minor));
		// A missing file is skipped. A load failure only logs a warning, so startup continues
		// without the extra skins.
		if (File.Exists(asm))
		{
			try
			{
				SkinManager.Default.RegisterAssembly(Assembly.LoadFile(asm));
			}
			catch (Exception ex)
			{
				AutoGRAPHShell.Classes.GlobalSettings.LogWarn(StringResolver.Decode("", 63466) + asm + StringResolver.Decode("", 61380) + ex.Message);
			}
		}
		SkinManager.EnableFormSkins();
		SkinManager.EnableMdiFormSkins();
		AutoGRAPHShell.Classes.GlobalSettings.LogInfo($"Time of the DevExpress skins loading and WinForms preparing is {Environment.TickCount - tickCount} ms");
		tickCount = Environment.TickCount;

		SplashWindow.Owner = MainWindow;
		MainWindow.HandleDestroyed += OnShellClosed;
		// The background worker starts only when OLE is enabled, matching the guarded shutdown
		// after the message loop.
		if (!AutoGRAPHShell.Classes.GlobalSettings.IsOleDisabled)
		{
			MainWindow.backgroundWorker.RunWorkerAsync();
		}
		FullScreenWindow = new FullScreenForm();
		AutoGRAPHShell.Classes.GlobalSettings.LogInfo(string.Format(StringResolver.Decode("", 58583), Environment.TickCount - tickCount));
		tickCount = Environment.TickCount;

		AppCore = new SchemeController(SystemConfig, AppSettings, SettingsConstructor, new LoggerProvider(null), MainWindow, FullScreenWindow);
		// A missing setting becomes an empty string, so Split returns an empty array instead of
		// failing on null.
		string additionalAssemblies = ConfigurationManager.AppSettings[StringResolver.Decode("", 57669)];
		if (additionalAssemblies == null)
		{
			additionalAssemblies = string.Empty;
		}
		// RemoveEmptyEntries drops blanks: with ';' among the splitters, "a.dll;;b.dll" gives two
		// names.
		AssemblyCompiler.AdditionalAssemblyFilesNames = additionalAssemblies.Split(AssemblyCompiler.AdditionalAssemblesSplitters, StringSplitOptions.RemoveEmptyEntries);
		// Blocks until the main window closes. Everything below runs during shutdown.
		Application.Run(MainWindow);
		if (!AutoGRAPHShell.Classes.GlobalSettings.IsOleDisabled)
		{
			// The shutdown event is raised first. CancelAsync only requests that the worker stop
			// and does not wait for it.
			ShutdownEvent.Raise(null, EventArgs.Empty);
			MainWindow.backgroundWorker.CancelAsync();
		}

		// The reported duration is the time elapsed since StartTime.
		SystemConfig.Post(new SCEventExit(DateTime.Now.Subtract(StartTime)));
		MainWindow.HandleDestroyed -= OnShellClosed;
		AppDomain.CurrentDomain.AssemblyResolve -= AppSettings.HandleRuntimeEvent;
		AppDomain.CurrentDomain.UnhandledException -= AppSettings.HandleRuntimeEvent;
		Application.ThreadException -= AppSettings.HandleRuntimeEvent;
		// When CleanupOnExit is set, RestartApplication runs and a different final message is
		// logged before returning.
		if (CleanupOnExit)
		{
			RestartApplication();
			AutoGRAPHShell.Classes.GlobalSettings.LogInfo(StringResolver.Decode("", 62195));
			return;
		}
		AutoGRAPHShell.Classes.GlobalSettings.LogInfo(StringResolver.Decode("", 58566));
	}
}
