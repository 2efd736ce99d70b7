using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using AGInterfaces;
using DryIoc;
using Polenter.Serialization;

namespace AutoGRAPHShell.Classes
{
    /// <summary>
    /// The shell's settings and state shared by the whole program: the service container, the
    /// folders it works in, the log, the command-line switches and the modules of the scheme.
    /// AutoGRAPHShell.UI.Classes.GlobalSettings adds the windows' part.
    /// </summary>
    public partial class GlobalSettings
    {
        /// <summary>Folder separator, as the folder fields end with it.</summary>
        public static readonly char DSC = Path.DirectorySeparatorChar;

        /// <summary>Name of the program's folders under the system's data folders.</summary>
        private const string ProductFolderName = "AutoGRAPH";

        /// <summary>The services of the program (logger, storage, locale, ...); set once at the start.</summary>
        public static Container Container;

        /// <summary>Folder of the shell's executable (and of the module assemblies beside it).</summary>
        public static string shellFolder = GetAssemblyFolder(Assembly.GetExecutingAssembly());

        /// <summary>Data shared by all users of the computer.</summary>
        public static string commonDataFolder = CommonApplicationDataFolder + DSC;

        /// <summary>Data of the current user (schemes, desktops, installed modules).</summary>
        public static string userDataFolder = ApplicationDataFolder + DSC;

        public static string logFolder = ApplicationLogFolder;

        public static AGLogLevel logLevel = ApplicationLogLevel;

        /// <summary>Folder the interface translations are read from.</summary>
        public static string intLanguagesFolder = shellFolder + "Languages" + DSC;

        /// <summary>Folder of the module assemblies beside the shell (the folder the module discovery reads).</summary>
        public static string modulesFolder = shellFolder + GlobalSettingsConstructor.ModulesSubfolder + DSC;

        /// <summary>Folder files are imported from.</summary>
        public static string importFolder = userDataFolder + "Import" + DSC;

        /// <summary>How the program's files are written as XML and as binary.</summary>
        public static SharpSerializerXmlSettings serializerXmlSettings = new SharpSerializerXmlSettings();

        public static SharpSerializerBinarySettings serializerBinarySettings = new SharpSerializerBinarySettings();

        /// <summary>Folders of the elements of the schemes of the older layout.</summary>
        public static string olddevicesFolder => userDataFolder + "Devices" + DSC;

        public static string oldgeoFencesFolder => userDataFolder + "Geofences" + DSC;

        public static string olddriversFolder => userDataFolder + "Drivers" + DSC;

        public static string oldimplementsFolder => userDataFolder + "Implements" + DSC;

        public static string oldtasksFolder => userDataFolder + "Tasks" + DSC;

        /// <summary>Desktops (window layouts) of the schemes.</summary>
        public static string desktopsFolder => userDataFolder + "Desktops" + DSC;

        /// <summary>Extensions of device data files: rebuilt records, calibrated records, matching results, routes.</summary>
        public const string xmlRebuildRecordsEx = ".ibin";

        public const string ggfRecordsExt = ".ggf";

        public const string dataProcessingMatchingResultsExt = ".mres";

        public const string routesV2FileExtension = ".rtr";

        /// <summary>Shell started with -noole: no OLE server is started.</summary>
        public static bool IsOleDisabled;

        /// <summary>Shell started with -lingua: the translator is offered.</summary>
        public static bool IsTranslatorEnabled;

        /// <summary>Modules of the scheme now open.</summary>
        public List<AutoGRAPHShell.InstalledModule> installedModules = new List<AutoGRAPHShell.InstalledModule>();

        /// <summary>Where the photos of the devices are found; set by the settings constructor.</summary>
        public PhotoStorage PhotoStorage;

        /// <summary>Default folder of the data shared by all users (without the closing separator).</summary>
        public static string CommonApplicationDataFolder =>
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), ProductFolderName);

        /// <summary>Default folder of the user's data (without the closing separator).</summary>
        public static string ApplicationDataFolder =>
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ProductFolderName);

        /// <summary>Default folder of the logs.</summary>
        public static string ApplicationLogFolder => Path.Combine(ApplicationDataFolder, "Logs");

        /// <summary>Log level when neither the config file nor the command line gives one.</summary>
        public static AGLogLevel ApplicationLogLevel => AGLogLevel.Info;

        /// <summary>Schemes of the user.</summary>
        public static string schemesFolder => userDataFolder + "Schemes" + DSC;

        /// <summary>Files written for a moment (help pages, exports).</summary>
        public static string temporaryFolder => Path.GetTempPath();

        /// <summary>The file that keeps the shell's desktop (windows, recent schemes) between runs.</summary>
        public static string desktopFileName => userDataFolder + "desktop.xml";

        private static string GetAssemblyFolder(Assembly assembly)
        {
            string location = assembly.IsDynamic ? null : assembly.Location;
            string folder = string.IsNullOrEmpty(location) ? AppDomain.CurrentDomain.BaseDirectory : Path.GetDirectoryName(location);
            return folder.TrimEnd(DSC) + DSC;
        }

        /// <summary>A path relative to the shell's folder made absolute; an absolute path is kept.</summary>
        public static string MakeAbsolutePath(string path)
        {
            if (string.IsNullOrEmpty(path))
                return path;
            return Path.IsPathRooted(path) ? path : Path.GetFullPath(Path.Combine(shellFolder, path));
        }

        /// <summary>A path that starts with "~" is taken from the program's base folder.</summary>
        internal static string ResolvePath(string path)
        {
            if (path != null && path.StartsWith("~"))
                return AppDomain.CurrentDomain.BaseDirectory + path.Substring(1);
            return path;
        }

        #region Log

        /// <summary>
        /// The program's logger: the one registered in the container, else NLog's own for the shell.
        /// </summary>
        private static NLog.ILogger Logger
        {
            get
            {
                var container = Container;
                var logger = container == null ? null : container.Resolve<NLog.ILogger>(IfUnresolved.ReturnDefault);
                return logger ?? NLog.LogManager.GetLogger("AGShell");
            }
        }

        private static string Format(string message, object[] args)
        {
            if (message == null || args == null || args.Length == 0)
                return message;
            try
            {
                return string.Format(message, args);
            }
            catch (FormatException)
            {
                return message + " " + string.Join(", ", args);
            }
        }

        private static string WithModule(string message, AutoGRAPHShell.InstalledModule module)
        {
            return module == null ? message : "[" + module.Name + "] " + message;
        }

        public static void LogDebug(string message, params object[] args)
        {
            Logger.Debug(Format(message, args));
        }

        public static void LogInfo(string message, params object[] args)
        {
            Logger.Info(Format(message, args));
        }

        public static void LogWarn(string message, params object[] args)
        {
            Logger.Warn(Format(message, args));
        }

        public static void LogError(string message, params object[] args)
        {
            Logger.Error(Format(message, args));
        }

        public static void LogError(string message, Exception ex, params object[] args)
        {
            Logger.Error(ex, Format(message, args));
        }

        public static void LogError(string message, Exception ex, AutoGRAPHShell.InstalledModule module, params object[] args)
        {
            Logger.Error(ex, WithModule(Format(message, args), module));
        }

        public static void LogFatal(string message, Exception ex, AutoGRAPHShell.InstalledModule module = null)
        {
            Logger.Fatal(ex, WithModule(message, module));
        }

        #endregion
    }
}
