/*
 * Sets up the shell's process-wide logging and its DryIoc service container, and picks where
 * schemes are stored. ConfigureLogging builds an NLog configuration of three file targets and one
 * in-memory target, all filtered by the level from GlobalSettings. RegisterServices fills
 * GlobalSettings.Container with singletons, factory delegates and null placeholders. It registers
 * the IStorage instance first, and CreateStorage chooses that storage from the command-line
 * arguments. RestartApplication launches a new copy of the executable with the current arguments.
 */
using System;
using System.Diagnostics;
using System.Linq;
using AGInterfaces;
using AGInterfaces.Classes;
using AGInterfaces.Logger;
using AutoGRAPHShell;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Classes.Storage;
using AutoGRAPHShell.Classes.Logger;
using AutoGRAPHShell.SchemeStorage;
using AutoGRAPHShell.SchemeStorage.Serializers;
using AutoGRAPHShell.UI;
using AutoGRAPHShell.UI.Classes;
using AutoGRAPHShell.UI.Classes.Storage;
using AutoGRAPHShell.UI.Exporters;
using AutoGRAPHShell.UI.Modules.Map;
using AutoGRAPHShell.UI.SchemesSynchronization;
using AutoGRAPHShell.UI.Storage;
using DryIoc;
using MsgPack.Serialization;
using NLog;
using NLog.Config;
using NLog.LayoutRenderers;
using NLog.Targets;
using ServerProtocol.Structure;
using ServerProtocol.Universal.DataLoaders;

/// <summary>
///  Application startup: logging, container and storage
/// </summary>
internal static partial class AppStartup
{
	#region Logging init

	/// <summary>
	///  Log Init
	/// </summary>
	public static void ConfigureLogging()
	{
		// The renderer is registered before any Layout below is assigned, so a layout string that
		// names it can resolve it when NLog parses it.
		LayoutRenderer.Register("message-exception", typeof(MessageExceptionLayoutRenderer));

		FileTarget fileEventLogTarget = default;
		FileTarget fileAGLogTarget = default;
		FileTarget fileLogTarget = default;
		InMemoryTarget GUIPanelTarget = default;

		// Each target's name string is reused as the logger-name pattern of its rule below. All
		// three file targets share one layout and write under GlobalSettings.logFolder.
		fileEventLogTarget = new FileTarget(StringResolver.Decode("0x5b5a5c59", 60124))
		{
			FileName = GlobalSettings.logFolder + GlobalSettings.DSC +
					   StringResolver.Decode("0x5c5b5f5d#-#[#-#][globalSettings.logName][#.txt", 58165),
			Layout = StringResolver.Decode("$@${[#](#[#])[:#[#[exception}#[#", 63375)
		};

		fileAGLogTarget = new FileTarget(StringResolver.Decode("0x5a595b5c", 59847))
		{
			FileName = GlobalSettings.logFolder + GlobalSettings.DSC +
					   StringResolver.Decode("0x5c5b5f5d#-#[#-#][globalSettings.logName][#ag#.txt", 60462),
			Layout = StringResolver.Decode("$@${[#](#[#])[:#[#[exception}#[#", 63375)
		};

		fileLogTarget = new FileTarget(StringResolver.Decode("0x5c5b5f5d", 62190))
		{
			FileName = GlobalSettings.logFolder + GlobalSettings.DSC +
					   StringResolver.Decode("0x5c5b5f5d#-#[#-#][globalSettings.logName][#.txt", 58239),
			Layout = StringResolver.Decode("$@${[#](#[#])[:#[#[exception}#[#", 63375)
		};

		// Keeps rendered messages in memory rather than on disk, for reading back inside the
		// process.
		GUIPanelTarget = new InMemoryTarget
		{
			Name = StringResolver.Decode("InMemoryTarget1", 58998),
			Layout = StringResolver.Decode("${mar#s}", 60476)
		};

		// Trace is the fallback when GlobalSettings.logLevel matches no case. Every AGLogLevel
		// maps to the NLog level of the same name.
		LogLevel loggerLevel = LogLevel.Trace;
		switch (GlobalSettings.logLevel)
		{
			case AGLogLevel.Trace:
				loggerLevel = LogLevel.Trace;
				break;
			case AGLogLevel.Debug:
				loggerLevel = LogLevel.Debug;
				break;
			case AGLogLevel.Info:
				loggerLevel = LogLevel.Info;
				break;
			case AGLogLevel.Warn:
				loggerLevel = LogLevel.Warn;
				break;
			case AGLogLevel.Error:
				loggerLevel = LogLevel.Error;
				break;
			case AGLogLevel.Fatal:
				loggerLevel = LogLevel.Fatal;
				break;
			case AGLogLevel.Off:
				loggerLevel = LogLevel.Off;
				break;
		}

		//Logger configuration settings
		var configLogger = new LoggingConfiguration();

		// Each rule passes events from the configured minimum up to Fatal. With a minimum of Info,
		// for example, Debug and Trace events on these loggers are dropped.
		configLogger.AddRule(loggerLevel, LogLevel.Fatal, fileEventLogTarget, StringResolver.Decode("0x5b5a5c59", 60124));
		configLogger.AddRule(loggerLevel, LogLevel.Fatal, fileAGLogTarget, StringResolver.Decode("0x5a595b5c", 59847));
		configLogger.AddRule(loggerLevel, LogLevel.Fatal, fileLogTarget, StringResolver.Decode("0x5c5b5f5d", 62190));

		configLogger.AddRule(loggerLevel, LogLevel.Fatal, GUIPanelTarget, StringResolver.Decode("0x585f555e", 60729));

		//Launch config
		LogManager.Configuration = configLogger;

		//The beginning of the logging process
		if (GlobalSettings.logLevel == AGLogLevel.Warn)
		{
			// With a Warn minimum, the rules above drop Info events, so these startup lines are
			// written at Warn to keep them in the log.
			GlobalSettings.LogWarn(StringResolver.Decode("#L##theg[#Me##: #", 59465) + GlobalSettings.logFolder);
			GlobalSettings.LogWarn(StringResolver.Decode("##stca##logLevl#x#elv##", 59918) + GlobalSettings.logLevel);
		}
		else
		{
			GlobalSettings.LogInfo(StringResolver.Decode("#L##theg[#Me##: #", 59465) + GlobalSettings.logFolder);
			GlobalSettings.LogInfo(StringResolver.Decode("##stca##logLevl#x#elv##", 59918) + GlobalSettings.logLevel);
		}
	}

	#endregion

	/// <summary>
	///  Starts the application again with the same arguments
	/// </summary>
	private static void RestartApplication()
	{
		// args[0] is the executable path. Removing its first occurrence from the raw command line
		// leaves the rest of the argument text as typed. For example, "app.exe -a x" becomes " -a
		// x". If the path is not found, the new process gets no arguments.
		var args = Environment.GetCommandLineArgs();
		var index = Environment.CommandLine.IndexOf(args[0]);
		var arguments = index < 0 ? string.Empty : Environment.CommandLine.Remove(index, args[0].Length);
		// Only starts the new process; this process keeps running.
		Process.Start(args[0], arguments);
	}

	/// <summary>
	///  Initializing DryIoc container
	/// </summary>
	private static void RegisterServices()
	{
		//MsgPack library
		GlobalSettings.Container.RegisterInstance(new SerializationContext {SerializerOptions = { DisableRuntimeCodeGeneration = true}, SerializationMethod = SerializationMethod.Map });

		// CreateStorage runs immediately, and its result, which may be null, is registered as the
		// single IStorage instance.
		GlobalSettings.Container.RegisterInstance(CreateStorage());

		// These services resolve to null, so consumers must handle a missing locale, formatters or
		// hint renderer. The hint renderer is Transient, so its delegate runs on every resolve.
		GlobalSettings.Container.RegisterDelegate<ILocale>(_ => null, Reuse.Singleton);
		GlobalSettings.Container.RegisterDelegate<IDataViewerFormatters>(_ => null, Reuse.Singleton);
		GlobalSettings.Container.RegisterDelegate<IStageHintRenderer>(_ => null, Reuse.Transient);
		// Delegate registrations run on first resolve, not here, so the dependencies they resolve
		// only need to be registered by then. Singleton reuse caches that first result.
		GlobalSettings.Container.RegisterDelegate<BaseMemberStorage>(r => new MemberStorageLocal(r.Resolve<ILogger>()), Reuse.Singleton);
		GlobalSettings.Container.RegisterDelegate<ITimeZoneProvider>(r => new TimeTrackerTimeZoneProvider(), Reuse.Singleton);
		GlobalSettings.Container.Register<IFileTimeSpanLoader, FileTimeSpanLoader>(Reuse.Singleton);
		GlobalSettings.Container.Register<FullSchemeFileNameGenerator>(Reuse.Singleton);
		GlobalSettings.Container.RegisterDelegate<ISchemeItemsStorage>(r => new SchemeItemsStorageFactory(r.Resolve<ILogger>()).Create(), Reuse.Singleton);
		// Get without a context argument uses MsgPack's default context, not the
		// SerializationContext instance registered above.
		GlobalSettings.Container.RegisterDelegate<MessagePackSerializer<AutoGRAPHSettings[]>>(r => MessagePackSerializer.Get<AutoGRAPHSettings[]>(), Reuse.Singleton);

		GlobalSettings.Container.Register<IElementSettingsSerializer, MsgPackElementSettingsSerializer>(Reuse.Singleton);
		// The scheme serializer is assembled from the settings-array serializer, the
		// element-settings serializer and the logger.
		GlobalSettings.Container.RegisterDelegate<ISchemeSerializer>(r => SchemeSerializerFactory.Create(
			r.Resolve<MessagePackSerializer<AutoGRAPHSettings[]>>(),
			r.Resolve<IElementSettingsSerializer>(),
			r.Resolve<ILogger>()
			), Reuse.Singleton);
		GlobalSettings.Container.Register<IElementSerializer, ElementSerializer>(Reuse.Singleton);
		// Registered under a service key equal to the logger name passed to LogManager.GetLogger.
		GlobalSettings.Container.RegisterDelegate<ILogger>(r => LogManager.GetLogger(StringResolver.Decode("0x4a5f4e54574f58", 58664)), Reuse.Singleton,
			serviceKey: StringResolver.Decode("0x4a5f4e54574f58", 58664));
		GlobalSettings.Container.RegisterDelegate<ISchemeStorage>(r => new SchemeStorageFactory(
			GlobalSettings.serializerBinarySettings,
			r.Resolve<ILogger>()).CreateSchemeStorage(), Reuse.Singleton);
		GlobalSettings.Container.Register<IMapAdapter, MapAdapter>(Reuse.Singleton);
		GlobalSettings.Container.Register<IAreaPolygonStore, AreaPolygonStore>(Reuse.Singleton);
		GlobalSettings.Container.Register<IAddressBaseLoader, AddressBaseLoader>(Reuse.Singleton);
		GlobalSettings.Container.Register<IObjectExporterFactoryUI, ObjectExporterFactoryUI>(Reuse.Singleton);
		// A prebuilt instance created with a null constructor argument; every resolve returns this
		// same object.
		GlobalSettings.Container.RegisterInstance<IAddressBaseCollectionAdapter>(new AddressBaseCollectionAdapter(null));
		GlobalSettings.Container.Register<IAccessTokenRepository, AccessTokenRepository>(Reuse.Singleton);
		GlobalSettings.Container.Register<IDataLoaderCreator, DataLoaderCreator>(Reuse.Singleton);
	}

	/// <summary>
	///  Storage Init
	/// </summary>
	/// <returns>  Storage for schemes  </returns>
	private static IStorage CreateStorage()
	{
		var logger = GlobalSettings.Container.Resolve<ILogger>();

		// The first element is the executable path, so normally at least one argument is present.
		var sNas = Environment.GetCommandLineArgs();

		if (!sNas.Any())
			return null;

		// The first argument containing the marker string is used as a whole, marker included, as
		// the path for ZipStorage.
		string sPath = sNas.FirstOrDefault(f => f.Contains(StringResolver.Decode("0x5c4c4c65595358", 0x0edaa59a)));

		if (!string.IsNullOrEmpty(sPath))
			return new ZipStorage(logger, new StorageHelper(), GlobalSettings.serializerXmlSettings, 30,
				sPath);

		// With no such argument, schemes are kept on local disk in GlobalSettings.schemesFolder,
		// using both the XML and the binary serializer settings.
		return new LocalDiskStorage(logger, new StorageHelper(), GlobalSettings.serializerXmlSettings,
		                                 GlobalSettings.serializerBinarySettings, 30,
		                                 GlobalSettings.schemesFolder);
	}
}
