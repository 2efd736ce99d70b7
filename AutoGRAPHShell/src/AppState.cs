/*
 * Sets up process-wide startup state for the shell: NLog targets and rules, a self-restart, the
 * DryIoc service registrations in GlobalSettings.Container, and the choice of scheme storage.
 * ConfigureLogging builds one LoggingConfiguration from GlobalSettings paths and level and
 * replaces LogManager.Configuration. RegisterServices fills the container in sequence and calls
 * CreateStorage early, so CreateStorage's unkeyed NLog.ILogger resolve depends on a registration
 * made before RegisterServices runs. Factory delegates are kept in DelegateCache fields so later
 * registrations reuse the same delegate instances.
 */
using System;
using System.Diagnostics;
using System.Linq;
using NLog;
using NLog.Config;
using NLog.LayoutRenderers;
using NLog.Targets;
using DryIoc;

internal static partial class AppState
{
	/// <summary>
	/// File paths are plain string concatenation, so logFolder needs its own trailing separator:
	/// with logFolder "C:\Logs\" and DSC printing as 5, the first target writes
	/// "C:\Logs\5DataSourceValues.txt".
	/// </summary>
	public static void ConfigureLogging()
	{
		// The renderer must be registered before any layout using ${messageExceptionLayout} is
		// assigned, as the memory target's layout is further down.
		LayoutRenderer.Register<AGInterfaces.Logger.MessageExceptionLayoutRenderer>("messageExceptionLayout");

		// Only the logger named exactly "logFile" reaches this target, through the matching rule
		// added below; the catch and tracking targets follow the same one-name pairing.
		FileTarget filesource = new FileTarget("logFile");
		filesource.FileName = AutoGRAPHShell.Classes.GlobalSettings.logFolder + AutoGRAPHShell.Classes.GlobalSettings.DSC.ToString() + "DataSourceValues.txt";
		filesource.Layout = "${time}: ${message}";

		FileTarget filecatch = new FileTarget("catchLogFile");
		filecatch.FileName = AutoGRAPHShell.Classes.GlobalSettings.logFolder + AutoGRAPHShell.Classes.GlobalSettings.DSC.ToString() + "CatchMessages.txt";
		filecatch.Layout = "${time}: ${message}";

		FileTarget filetrack = new FileTarget("eventTrackLogFile");
		filetrack.FileName = AutoGRAPHShell.Classes.GlobalSettings.logFolder + AutoGRAPHShell.Classes.GlobalSettings.DSC.ToString() + "EventTracking.txt";
		filetrack.Layout = "${time}: ${message}";

		// Unlike the file targets, this target takes every logger whose name starts with AGShell
		// and renders the message together with any exception.
		AutoGRAPHShell.Classes.InMemoryTarget memoryTarget = new AutoGRAPHShell.Classes.InMemoryTarget();
		memoryTarget.Name = "memoryLogFile";
		memoryTarget.Layout = "${time}: ${messageExceptionLayout}";

		// Trace is the fallback for any AGLogLevel value that no case below matches.
		NLog.LogLevel minLevel = NLog.LogLevel.Trace;
		AGInterfaces.AGLogLevel logLevel = AutoGRAPHShell.Classes.GlobalSettings.logLevel;
		switch (logLevel)
		{
			case AGInterfaces.AGLogLevel.Trace:
				minLevel = NLog.LogLevel.Trace;
				break;
			case AGInterfaces.AGLogLevel.Debug:
				minLevel = NLog.LogLevel.Debug;
				break;
			case AGInterfaces.AGLogLevel.Info:
				minLevel = NLog.LogLevel.Info;
				break;
			case AGInterfaces.AGLogLevel.Warn:
				minLevel = NLog.LogLevel.Warn;
				break;
			case AGInterfaces.AGLogLevel.Error:
				minLevel = NLog.LogLevel.Error;
				break;
			case AGInterfaces.AGLogLevel.Fatal:
				minLevel = NLog.LogLevel.Fatal;
				break;
			case AGInterfaces.AGLogLevel.Off:
				minLevel = NLog.LogLevel.Off;
				break;
		}

		// Each rule spans minLevel through Fatal, so raising the configured level drops lower
		// events on all four targets; with Off the range is empty and nothing is written.
		LoggingConfiguration configuration = new LoggingConfiguration();
		configuration.AddRule(minLevel, NLog.LogLevel.Fatal, filesource, "logFile");
		configuration.AddRule(minLevel, NLog.LogLevel.Fatal, filecatch, "catchLogFile");
		configuration.AddRule(minLevel, NLog.LogLevel.Fatal, filetrack, "eventTrackLogFile");
		configuration.AddRule(minLevel, NLog.LogLevel.Fatal, memoryTarget, "AGShell*");
		LogManager.Configuration = configuration;

		// These messages are sent after the new configuration is live; logging them at Warn when
		// the level is Warn keeps them above the threshold, while at Error or higher the Info
		// variants are filtered out.
		if (AutoGRAPHShell.Classes.GlobalSettings.logLevel == AGInterfaces.AGLogLevel.Warn)
		{
			AutoGRAPHShell.Classes.GlobalSettings.LogWarn("Config nlog.config is not founded. It locate in " + AutoGRAPHShell.Classes.GlobalSettings.logFolder);
			logLevel = AutoGRAPHShell.Classes.GlobalSettings.logLevel;
			AutoGRAPHShell.Classes.GlobalSettings.LogWarn("LogLevel has a value " + logLevel.ToString());
		}
		else
		{
			AutoGRAPHShell.Classes.GlobalSettings.LogInfo("Config nlog.config is not founded. It locate in " + AutoGRAPHShell.Classes.GlobalSettings.logFolder);
			logLevel = AutoGRAPHShell.Classes.GlobalSettings.logLevel;
			AutoGRAPHShell.Classes.GlobalSettings.LogInfo("LogLevel has a value " + logLevel.ToString());
		}
	}

	/// <summary>
	/// Starts a second copy of the program with the current arguments but does not end this
	/// process, so the caller must shut it down.
	/// </summary>
	private static void RestartApplication()
	{
		string commandLine = Environment.CommandLine;

		string[] args = Environment.GetCommandLineArgs();
		string exeName = args[0];
		// For a command line "Shell.exe /a x.zip" with args[0] "Shell.exe", exePos is 0 and args2
		// becomes " /a x.zip"; if the name is not found verbatim, the new process gets no
		// arguments.
		int exePos = commandLine.IndexOf(exeName);
		string args2 = exePos < 0 ? string.Empty : commandLine.Remove(exePos, exeName.Length);

		//Убираем исполняемый файл выкауляя первую запись о его положении в командную строку. Остальные параметры остаются
		Process.Start(exeName, args2);
	}

	/// <summary>
	/// Registrations go in sequence on the shared container; most services are singletons, and the
	/// delegate-based ones take their factory from DelegateCache, creating and storing it on first
	/// use.
	/// </summary>
	private static void RegisterServices()
	{
		var container = AutoGRAPHShell.Classes.GlobalSettings.Container;

		// One serialization context is shared by all resolvers; Map mode writes objects keyed by
		// member names, and code generation at runtime is turned off.
		container.RegisterInstance(new MsgPack.Serialization.SerializationContext
		{
			SerializerOptions =
			{
				DisableRuntimeCodeGeneration = true
			},
			SerializationMethod = MsgPack.Serialization.SerializationMethod.Map
		});

		// The storage is built at this point rather than on first resolve, so its logger and
		// GlobalSettings values are read during registration.
		container.RegisterInstance<AGInterfaces.IStorage>(CreateStorage());

		// If the cached delegate is null, it is bound to DelegateCache.Instance and stored, so a
		// second call to RegisterServices passes the identical delegate again.
		var localeFactory = DelegateCache.LocaleFactory;
		if (localeFactory == null)
		{
			localeFactory = new Func<IResolverContext, AGInterfaces.ILocale>(DelegateCache.Instance.CreateLocale);
			DelegateCache.LocaleFactory = localeFactory;
		}

		container.RegisterDelegate<AGInterfaces.ILocale>(localeFactory, Reuse.Singleton);

		var formattersFactory = DelegateCache.DataViewerFormattersFactory;
		if (formattersFactory == null)
		{
			formattersFactory = new Func<IResolverContext, AGInterfaces.IDataViewerFormatters>(DelegateCache.Instance.CreateDataViewerFormatters);
			DelegateCache.DataViewerFormattersFactory = formattersFactory;
		}

		container.RegisterDelegate<AGInterfaces.IDataViewerFormatters>(formattersFactory, Reuse.Singleton);

		var hintRendererFactory = DelegateCache.StageHintRendererFactory;
		if (hintRendererFactory == null)
		{
			hintRendererFactory = new Func<IResolverContext, AGInterfaces.IStageHintRenderer>(DelegateCache.Instance.CreateStageHintRenderer);
			DelegateCache.StageHintRendererFactory = hintRendererFactory;
		}

		// The stage hint renderer is the only delegate registration with Transient reuse, so every
		// resolve calls the factory and yields a new renderer.
		container.RegisterDelegate<AGInterfaces.IStageHintRenderer>(hintRendererFactory, Reuse.Transient);

		var memberStorageFactory = DelegateCache.MemberStorageFactory;
		if (memberStorageFactory == null)
		{
			memberStorageFactory = new Func<IResolverContext, AutoGRAPHShell.Classes.BaseMemberStorage>(DelegateCache.Instance.CreateMemberStorage);
			DelegateCache.MemberStorageFactory = memberStorageFactory;
		}

		container.RegisterDelegate<AutoGRAPHShell.Classes.BaseMemberStorage>(memberStorageFactory, Reuse.Singleton);

		var timeZoneProviderFactory = DelegateCache.TimeZoneProviderFactory;
		if (timeZoneProviderFactory == null)
		{
			timeZoneProviderFactory = new Func<IResolverContext, AGInterfaces.Classes.ITimeZoneProvider>(DelegateCache.Instance.CreateTimeZoneProvider);
			DelegateCache.TimeZoneProviderFactory = timeZoneProviderFactory;
		}

		container.RegisterDelegate<AGInterfaces.Classes.ITimeZoneProvider>(timeZoneProviderFactory, Reuse.Singleton);

		container.Register<AutoGRAPHShell.Classes.Storage.IFileTimeSpanLoader, AutoGRAPHShell.Classes.Storage.FileTimeSpanLoader>(Reuse.Singleton);

		container.Register<AutoGRAPHShell.UI.SchemesSynchronization.FullSchemeFileNameGenerator>(Reuse.Singleton);

		var schemeItemsStorageFactory = DelegateCache.SchemeItemsStorageFactory;
		if (schemeItemsStorageFactory == null)
		{
			schemeItemsStorageFactory = new Func<IResolverContext, AutoGRAPHShell.UI.SchemesSynchronization.ISchemeItemsStorage>(DelegateCache.Instance.CreateSchemeItemsStorage);
			DelegateCache.SchemeItemsStorageFactory = schemeItemsStorageFactory;
		}

		container.RegisterDelegate<AutoGRAPHShell.UI.SchemesSynchronization.ISchemeItemsStorage>(schemeItemsStorageFactory, Reuse.Singleton);

		var settingsSerializerFactory = DelegateCache.SettingsSerializerFactory;
		if (settingsSerializerFactory == null)
		{
			settingsSerializerFactory = new Func<IResolverContext, MsgPack.Serialization.MessagePackSerializer<AGInterfaces.AutoGRAPHSettings[]>>(DelegateCache.Instance.CreateSettingsSerializer);
			DelegateCache.SettingsSerializerFactory = settingsSerializerFactory;
		}

		container.RegisterDelegate<MsgPack.Serialization.MessagePackSerializer<AGInterfaces.AutoGRAPHSettings[]>>(settingsSerializerFactory, Reuse.Singleton);

		container.Register<AutoGRAPHShell.SchemeStorage.IElementSettingsSerializer, AutoGRAPHShell.SchemeStorage.MsgPackElementSettingsSerializer>(Reuse.Singleton);

		var schemeSerializerFactory = DelegateCache.SchemeSerializerFactory;
		if (schemeSerializerFactory == null)
		{
			schemeSerializerFactory = new Func<IResolverContext, AutoGRAPHShell.SchemeStorage.ISchemeSerializer>(DelegateCache.Instance.CreateSchemeSerializer);
			DelegateCache.SchemeSerializerFactory = schemeSerializerFactory;
		}

		container.RegisterDelegate<AutoGRAPHShell.SchemeStorage.ISchemeSerializer>(schemeSerializerFactory, Reuse.Singleton);

		container.Register<AutoGRAPHShell.SchemeStorage.IElementSerializer, AutoGRAPHShell.SchemeStorage.ElementSerializer>(Reuse.Singleton);

		var loggerFactory = DelegateCache.LoggerFactory;
		if (loggerFactory == null)
		{
			loggerFactory = new Func<IResolverContext, NLog.ILogger>(DelegateCache.Instance.CreateLogger);
			DelegateCache.LoggerFactory = loggerFactory;
		}

		// This logger is registered under SchemeStorageLoggerKey, so only resolves that ask for
		// that key receive it; an unkeyed ILogger resolve does not.
		container.RegisterDelegate<NLog.ILogger>(loggerFactory, Reuse.Singleton, serviceKey: DelegateCache.SchemeStorageLoggerKey);

		var schemeStorageFactory = DelegateCache.SchemeStorageFactory;
		if (schemeStorageFactory == null)
		{
			schemeStorageFactory = new Func<IResolverContext, AutoGRAPHShell.SchemeStorage.ISchemeStorage>(DelegateCache.Instance.CreateSchemeStorage);
			DelegateCache.SchemeStorageFactory = schemeStorageFactory;
		}

		container.RegisterDelegate<AutoGRAPHShell.SchemeStorage.ISchemeStorage>(schemeStorageFactory, Reuse.Singleton);

		container.Register<AutoGRAPHShell.IMapAdapter, AutoGRAPHShell.UI.Classes.MapAdapter>(Reuse.Singleton);

		container.Register<AGInterfaces.IAreaPolygonStore, AutoGRAPHShell.Classes.AreaPolygonStore>(Reuse.Singleton);

		container.Register<AGInterfaces.IAddressBaseLoader, AutoGRAPHShell.UI.Classes.AddressBaseLoader>(Reuse.Singleton);

		container.Register<AutoGRAPHShell.UI.IObjectExporterFactoryUI, AutoGRAPHShell.UI.Exporters.ObjectExporterFactoryUI>(Reuse.Singleton);

		// The explicit cast on null selects the constructor overload taking
		// IAddressBaseCollection, leaving the adapter with no collection at startup.
		container.RegisterInstance<AGInterfaces.IAddressBaseCollectionAdapter>(new AGInterfaces.AddressBaseCollectionAdapter((AddressBaseAga2.IAddressBaseCollection)null));

		container.Register<ServerProtocol.Structure.IAccessTokenRepository, ServerProtocol.Structure.AccessTokenRepository>(Reuse.Singleton);

		container.Register<ServerProtocol.Universal.DataLoaders.IDataLoaderCreator, ServerProtocol.Universal.DataLoaders.DataLoaderCreator>(Reuse.Singleton);
	}

	/// <summary>
	/// Picks the scheme storage from the command line: the first argument accepted by the suffix
	/// predicate is opened as a ZipStorage archive; otherwise a LocalDiskStorage over
	/// GlobalSettings.schemesFolder is used, and null is returned when there are no arguments.
	/// </summary>
	private static AGInterfaces.IStorage CreateStorage()
	{
		var logger = AutoGRAPHShell.Classes.GlobalSettings.Container.Resolve<NLog.ILogger>();
		var args = Environment.GetCommandLineArgs();

		if (!args.Any())
			return null;

		// The predicate delegate is cached like the service factories so repeated calls do not
		// allocate a new one.
		var predicate = DelegateCache.EndsWithPredicate;
		if (predicate == null)
		{
			predicate = new Func<string, bool>(DelegateCache.Instance.MatchesSuffix);
			DelegateCache.EndsWithPredicate = predicate;
		}

		// args[0], the program path, is tested as well; FirstOrDefault yields null when nothing
		// matches, which the IsNullOrEmpty check below treats as the local disk case.
		var archiveFileName = args.FirstOrDefault(predicate);

		return string.IsNullOrEmpty(archiveFileName)
			? (AGInterfaces.IStorage) new AutoGRAPHShell.UI.Storage.LocalDiskStorage(logger, new AutoGRAPHShell.UI.Classes.Storage.StorageHelper(),
				AutoGRAPHShell.Classes.GlobalSettings.serializerXmlSettings,
				AutoGRAPHShell.Classes.GlobalSettings.serializerBinarySettings,
				30, AutoGRAPHShell.Classes.GlobalSettings.schemesFolder)
			: new ZipStorage(logger, new AutoGRAPHShell.UI.Classes.Storage.StorageHelper(), AutoGRAPHShell.Classes.GlobalSettings.serializerXmlSettings, 30, archiveFileName);
	}
}
