/*
 * Extends the shell's base settings class with services for the UI layer: proxy and credential
 * lookup, role merging, detection of an untouched default scheme, module and panel lookup, startup
 * parsing of the command line and application config, and property application to elements.
 * GetProxy keeps the network setting and credential as a lazy cache that is filled from two
 * encrypted files on first use and again after NetworkSettingsChangedInvoke clears it. Startup
 * helpers first read config values in ConfigureFolders and ConfigureLogging, then apply any
 * command-line overrides by calling those same methods again. Every path is resolved through
 * ResolvePath and made absolute against shellFolder, and it is stored only if it has no invalid
 * path characters.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using AGInterfaces;
using AGInterfaces.Extenders;
using AGInterfaces.UI;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.UI.Modules.MainImageSelector;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraLayout;
using DryIoc;
using Polenter.Serialization;
using IDeviceDataHandler = AGInterfaces.UI.IDeviceDataHandler;
using IDeviceSelector = AGInterfaces.UI.IDeviceSelector;
using IDeviceDataBase = AGInterfaces.UI.IDeviceDataBase;
using IDeviceProvider = AGInterfaces.UI.IDeviceProvider;
using ITripsSelector = AGInterfaces.UI.ITripsSelector;

namespace AutoGRAPHShell.UI.Classes
{
    public partial class GlobalSettings : AutoGRAPHShell.Classes.GlobalSettings
    {
        /// <summary>
        /// RefreshIncludedSchemes clears this list and refills it from scheme storage. If storage
        /// throws, the error is logged and the list may be left empty.
        /// </summary>
        public List<AGScheme> includedSchemes = new List<AGScheme>();

        public static ModuleControlsFlags moduleControlsFlags = ModuleControlsFlags.None;

        /// <summary>
        /// Stays empty unless ParseCommandLineFlags finds a "-schema:" argument. It then holds the
        /// text after that prefix.
        /// </summary>
        public static string CommandLineSchema = "";

        /// <summary>
        /// Null until LoadKmlImportOptions runs.
        /// </summary>
        public static KMLImportOptions KMLImportOption;
        public string SelectedLang;


        /// <summary>
        /// Keys are upper-cased here and GetApplicationName upper-cases its input, so lookups
        /// ignore case. For example, "ru-ru" and "RU-RU" find the same entry.
        /// </summary>
        private readonly Dictionary<string, string> _localeToApplicationNameMap = new Dictionary<string, string>
        {
            {"en-US".ToUpper(), "AutoGRAPH.Pro 7.1"},
            {"en-EN".ToUpper(), "AutoGRAPH.Pro 7.1"},
            {"en-GB".ToUpper(), "AutoGRAPH.Pro 7.1"},
            {"ru-RU".ToUpper(), ".Pro 7.1"},
            {"uk-UA".ToUpper(), ".Pro 7.1"},
            {"kk-KZ".ToUpper(), ".Pro 7.1"},
        };

        /// <summary>
        /// False means the cached setting and credential must be reloaded by the next GetProxy
        /// call. Volatile makes a reset from NetworkSettingsChangedInvoke visible to a GetProxy
        /// running on another thread.
        /// </summary>
        private volatile bool cacheRefreshed;

        private NetworkSetting _settings;
        private NetworkLoginPasswordCredential _credentials;

        /// <summary>
        /// DirLangArgument and DirImportArgument are matched against the raw argument, so case
        /// matters. The user, common and log prefixes are compared with the lower-cased argument,
        /// so any case matches.
        /// </summary>
        private const string DirLangArgument = "-dirlang:";
        private const string DirImportArgument = "-dirimport:";
        private const string DirUserArgument = "-diruser:";
        private const string DirCommonArgument = "-dircommon:";
        private const string DirLogArgument = "-dirlog:";
        private const string SchemaArgument = "-schema:";
        private const string LogLevelArgument = "-loglevel:";
        /// <summary>
        /// Keys read from ConfigurationManager.AppSettings when no command-line override is given.
        /// </summary>
        internal const string CommonDataDirectoryKey = "common-data-directory";
        internal const string UserDataDirectoryKey = "user-data-directory";
        internal const string LogsDirectoryKey = "logs-directory";
        internal const string LogLevelKey = "log-level";
        internal const string RestoreDesktopKey = "restore-desktop";
        internal const string SaveModifiedSchemeKey = "save-modified-scheme";
        private const string LocalizedApplicationName = ".Pro 7.1";
        private const string ApplicationName = "AutoGRAPH.Pro 7.1";

        /// <summary>
        /// Drops both cached values and resets the flag before raising the event. Handlers that
        /// call GetProxy therefore trigger a fresh load from disk.
        /// </summary>
        public void NetworkSettingsChangedInvoke(NetworkSetting newSettings, NetworkCredential newCredentials)
        {
            CurrentNetworkSetting = null;
            CurrentNetworkCredential = null;
            cacheRefreshed = false;
            RaiseNetworkSettingsChanged();
        }

        /// <summary>
        /// Only this class assigns it, through GetProxy and NetworkSettingsChangedInvoke.
        /// </summary>
        internal NetworkSetting CurrentNetworkSetting
        {
            get => _settings;
            private set => _settings = value;
        }

        internal NetworkLoginPasswordCredential CurrentNetworkCredential
        {
            get => _credentials;
            private set => _credentials = value;
        }

        /// <summary>
        /// On the first call, and after each invalidation, loads the system-wide setting and the
        /// per-user credential, logs them and marks the cache fresh. A proxy is returned only when
        /// a setting exists and its UseProxyFor flags contain every bit of channel. Otherwise the
        /// result is null, which callers read as a direct connection.
        /// </summary>
        public AGInterfaces.UI.GetProxyResult GetProxy(ProxyTarget channel)
        {
            if (!cacheRefreshed)
            {
                LogInfo(@"Попытка загрузки настроек прокси вернула null.", new object[0]);
                CurrentNetworkSetting = LoadNetworkSetting();
                CurrentNetworkCredential = GetNetworkCredentialOrDefault();
                // The log names the login, or "WinAuth" for Windows authentication, and never the
                // password.
                LogInfo(@"Настройки прокси загружены: " + (CurrentNetworkSetting?.ToString() ?? "null") + @", c " + (CurrentNetworkCredential == null ? "null" : !CurrentNetworkCredential.WinAuth ? CurrentNetworkCredential.Login : "WinAuth"), new object[0]);
                cacheRefreshed = true;
            }

            var setting = CurrentNetworkSetting == null
                ? null
                : CurrentNetworkSetting.UseProxyFor.HasFlag(channel)
                    ? CurrentNetworkSetting
                    : null;

            return setting == null ? null : new AGInterfaces.UI.GetProxyResult(setting, CurrentNetworkCredential);
        }

        /// <summary>
        /// Reads the system-wide file, decrypts its whole contents and deserializes them with
        /// SharpSerializer. A missing file or any exception gives NetworkSetting.GetDefault(). If
        /// the file holds an object of another type, the `as` cast yields null and that null is
        /// returned.
        /// </summary>
        internal static NetworkSetting LoadNetworkSetting()
        {
            try
            {
                var settingsFile = settingsFilePerSystem;
                if (File.Exists(settingsFile))
                {
                    using (var decrypted = new MemoryStream(EncryptHandler.Decrypt(File.ReadAllBytes(settingsFile))))
                        return new SharpSerializer(serializerXmlSettings).Deserialize(decrypted) as NetworkSetting;
                }
            }
            catch (Exception ex)
            {
                LogError("Не удалось загрузить настройки прокси: " + ex.Message, ex);
            }

            return NetworkSetting.GetDefault();
        }

        /// <summary>
        /// Same pattern as LoadNetworkSetting, but for the per-user file. It never returns null: a
        /// wrong type, a missing file or an exception all give an empty credential.
        /// </summary>
        internal static NetworkLoginPasswordCredential GetNetworkCredentialOrDefault()
        {
            try
            {
                var settingsFile = settingsFilePerUser;
                if (File.Exists(settingsFile))
                {
                    using (var decrypted = new MemoryStream(EncryptHandler.Decrypt(File.ReadAllBytes(settingsFile))))
                    {
                        var networkLoginPasswordCredential = new SharpSerializer(serializerXmlSettings).Deserialize(decrypted) as NetworkLoginPasswordCredential ??
                                                             new NetworkLoginPasswordCredential();

                        return networkLoginPasswordCredential;
                    }
                }
            }
            catch (Exception ex)
            {
                LogError("Не удалось загрузить данные авторизации для прокси: " + ex.Message, ex);
            }

            return new NetworkLoginPasswordCredential();
        }

        /// <summary>
        /// Merges the roles from every database module into one dictionary sorted by key. When two
        /// modules report the same key, the value that compares lower wins. For example, if the
        /// stored value's CompareTo the new value returns 1, the new value replaces it; 0 or less
        /// keeps the stored one.
        /// </summary>
        public SortedDictionary<string, ServerSecurityInfo> getRoles()
        {
            var sortedDictionary = new SortedDictionary<string, ServerSecurityInfo>();
            foreach (var deviceDataBase in installedModules.Where(module => module.Module is AGInterfaces.IDeviceDataBase))
                using (var roleEnumerator = ((AGInterfaces.UI.IDeviceDataBase)deviceDataBase.Module).GetAllRoles().GetEnumerator())
                    while (roleEnumerator.MoveNext())
                    {
                        var role = roleEnumerator.Current;
                        ServerSecurityInfo securityInfo;
                        if (!sortedDictionary.TryGetValue(role.Key, out securityInfo))
                            sortedDictionary.Add(role.Key, role.Value);
                        else if (securityInfo.CompareTo(role.Value) > 0)
                            sortedDictionary[role.Key] = role.Value;
                    }

            return sortedDictionary;
        }

        /// <summary>
        /// Looks for "translation-&lt;lng in lower case&gt;.xml" in intLanguagesFolder; for
        /// example, "AR" gives "translation-ar.xml". rtl is left as passed in when the file, the
        /// language root or the control menu element is missing. A null lng or a malformed file is
        /// caught and only logged.
        /// </summary>
        public void TryGetRightToLeftFromTranslation(string lng, ref RightToLeft rtl)
        {
            try
            {
                var translationFileName = string.Format("{0}-{1}.xml", "translation", lng.ToLower());
                var translationFilePath = Path.Combine(intLanguagesFolder, translationFileName);
                var xmlDocument = new XmlDocument();
                if (!File.Exists(translationFilePath))
                    return;

                xmlDocument.Load(translationFilePath);
                var languageNode = xmlDocument.SelectSingleNode("/language[@lang]");
                var node = languageNode?.SelectSingleNode("menu[@type='control']");
                if (!(node is XmlElement xmlElement))
                    return;
                xmlElement.getValueAttribute("rtl", ref rtl);
            }
            catch (Exception ex)
            {
                LogError("Не удалось загрузить сведения о направлении текста для выбранной локали : " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Asks the active module for its current group or device. A device selector is checked
        /// first, then a trips selector, then a viewer. If none fits, the first device selector
        /// among all modules, auto-added ones included, answers. Guid.Empty means nothing could
        /// supply a selection.
        /// </summary>
        internal Guid GetCurrentSelectionGuid()
        {
            var currentActiveModule = activeModule;
            if (currentActiveModule != null &&
                currentActiveModule.Module is AGInterfaces.IDeviceSelector)
                return ((AGInterfaces.UI.IDeviceSelector)activeModule.Module)
                    .GetCurrentGroupOrDevice((AGInterfaces.UI.IAutoGRAPHShell)activeModule.ShellProvider);
            if (currentActiveModule != null &&
                currentActiveModule.Module is AGInterfaces.ITripsSelector)
                return ((AGInterfaces.UI.ITripsSelector)activeModule.Module)
                    .GetCurrentGroupOrDevice((AGInterfaces.UI.IAutoGRAPHShell)activeModule.ShellProvider);
            if (currentActiveModule != null &&
                currentActiveModule.Module is AGInterfaces.IViewer)
                return ((AGInterfaces.UI.IViewer)activeModule.Module).GetCurrentGroupOrDevice((AGInterfaces.UI.IAutoGRAPHShell)activeModule.ShellProvider);
            var source = GetModulesIncludesAutoAdded().Cast<InstalledModule>();
            var installedModule = source.FirstOrDefault(e => e.Module is AGInterfaces.IDeviceSelector);
            if (installedModule != null)
                return ((AGInterfaces.UI.IDeviceSelector)installedModule.Module)
                    .GetCurrentGroupOrDevice((AGInterfaces.UI.IAutoGRAPHShell)installedModule.ShellProvider);
            return Guid.Empty;
        }

        /// <summary>
        /// True only when all of the following hold: the scheme is empty and not stored, no schema
        /// module is installed, and each of the five element trees holds just its root group. In
        /// addition, every listed module's common data and group settings must equal what its root
        /// node resolves to. The checks stop at the first difference. Reading Nodes[0] requires
        /// each tree to contain at least one node.
        /// </summary>
        internal bool IsDefaultScheme()
        {
            if (!CurrentScheme.IsEmpty)
                return false;
            if (AppState.SchemeStorage.Exists(CurrentScheme.GUID))
                return false;
            if (installedModules.Count(p => p.ModuleInfo.moduleType == ModuleType.Schema) > 0)
                return false;
            if (Devices.Nodes.Length > 1)
                return false;
            if (Devices.Nodes[0].Name != CommonFields.str_RootGroup)
                return false;
            if (GeoFences.Nodes.Length > 1)
                return false;
            if (GeoFences.Nodes[0].Name != CommonFields.str_RootGroup)
                return false;
            if (Drivers.Nodes.Length > 1)
                return false;
            if (Drivers.Nodes[0].Name != CommonFields.str_RootGroup)
                return false;
            if (Implements.Nodes.Length > 1)
                return false;
            if (Implements.Nodes[0].Name != CommonFields.str_RootGroup)
                return false;
            if (Tasks.Nodes.Length > 1)
                return false;
            if (Tasks.Nodes[0].Name != CommonFields.str_RootGroup)
                return false;
            if (!isDefault(mainImageSelectorModule, ElementType.eData))
                return false;
            if (!isDefault(serialNumberSelectorModule, ElementType.eData))
                return false;
            if (!isDefault(timeZoneSelectorModule, ElementType.eData))
                return false;
            if (!isDefault(propertiesRegistryModule, ElementType.eData))
                return false;
            if (!isDefault(settingsLoggerModule, ElementType.eData))
                return false;
            if (!isDefault(oleServerModule, ElementType.eData))
                return false;
            if (!isDefault(processedAreaCalculationModule, ElementType.eData))
                return false;
            if (!isDefault(informerModule, ElementType.eData))
                return false;
            if (!isDefault(techControlModule, ElementType.eData))
                return false;
            if (!isDefault(deviceDataHandlerModule, ElementType.eData))
                return false;
            if (!isDefault(mainImageSelectorModule, ElementType.eGroup))
                return false;
            if (!isDefault(serialNumberSelectorModule, ElementType.eGroup))
                return false;
            if (!isDefault(timeZoneSelectorModule, ElementType.eGroup))
                return false;
            if (!isDefault(propertiesRegistryModule, ElementType.eGroup))
                return false;
            if (!isDefault(settingsLoggerModule, ElementType.eGroup))
                return false;
            if (!isDefault(oleServerModule, ElementType.eGroup))
                return false;
            if (!isDefault(processedAreaCalculationModule, ElementType.eGroup))
                return false;
            if (!isDefault(informerModule, ElementType.eGroup))
                return false;
            if (!isDefault(techControlModule, ElementType.eGroup))
                return false;
            return isDefault(deviceDataHandlerModule, ElementType.eGroup);
        }

        /// <summary>
        /// The local list is refreshed before the main window so the window reads the new schemes.
        /// </summary>
        public void RefreshLocalSchemesList()
        {
            RefreshIncludedSchemes();
            AppState.MainWindow.RefreshSchemes();
        }

        internal void RefreshIncludedSchemes()
        {
            LogInfo(@"GlobalSettings.RefreshSchemesListUnsafe : Обновление списка схем из " + schemesFolder + @".", new object[0]);
            try
            {
                includedSchemes.Clear();
                includedSchemes.AddRange(AppState.SchemeStorage.GetSchemes());
            }
            catch (Exception ex)
            {
                LogFatal(@"Ошибка GlobalSettings.RefreshSchemesListUnsafe", ex);
            }
        }

        /// <summary>
        /// A module that is not installed counts as default. The module's own common settings
        /// object is compared with the settings resolved for the root node through parent
        /// inheritance. A null on either side becomes an empty array, so two modules without
        /// settings compare equal. When GetElements returns null for the element type, the device
        /// tree is used.
        /// </summary>
        private bool isDefault(AutoGRAPHShell.InstalledModule module, ElementType elementType)
        {
            var moduleToCheck = module;
            if (moduleToCheck == null)
                return true;
            var settings =
                moduleToCheck.Module.GetSettingsObject(module.ShellProvider, SettingsType.Common, elementType) ??
                new IAutoGRAPHSettings[0];
            var elements = GetElements(elementType, false);
            if (elements == null)
                elements = Devices;
            var nodes = elements.Nodes;
            var mySettings =
                GetMySettings(SettingsType.Common, elementType, nodes[0].GUID, InheritType.Parents, module) ??
                new IAutoGRAPHSettings[0];
            object obj = mySettings;
            return settings.settingsEquals(obj);
        }

        /// <summary>
        /// Finds the module by comparing each non-null caption's control with panel by reference.
        /// Modules without captions are skipped, and null means no owner was found.
        /// </summary>
        internal InstalledModule FindModuleByPanel(DockPanel panel)
        {
            var modules = installedModules.Cast<InstalledModule>()
                .Where(e => e.ModuleCaptions != null);
            foreach (var installedModule in modules)
            foreach (var moduleCaption in installedModule.ModuleCaptions.Where(p => p != null))
                if (moduleCaption.CaptionControl == panel)
                    return installedModule;
            return null;
        }

        public ModuleControl[] GetMyPanels(InstalledModule iModule)
        {
            return iModule.GetModuleControls();
        }

        /// <summary>
        /// AppDomain assembly-resolve handler that matches loaded module assemblies by simple name
        /// only, so version and culture are ignored. The match is case-sensitive. Returning null
        /// lets the runtime report the load failure as usual.
        /// </summary>
        internal Assembly ResolveAssembly(object sender, ResolveEventArgs args)
        {
            ModuleClassInfo moduleClassInfo;
            {
                var assemblyName = new AssemblyName(args.Name);
                moduleClassInfo = GlobalSettingsConstructor.availableModules.FirstOrDefault(e =>
                    e.Assembly.GetName().Name.Equals(assemblyName.Name));
            }
            return moduleClassInfo == null ? null : moduleClassInfo.Assembly;
        }

        /// <summary>
        /// Only exceptions are logged; a thrown object that is not an Exception is ignored.
        /// </summary>
        internal void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            if (!(e.ExceptionObject is Exception exceptionObject))
                return;
            LogFatal(@"Внешняя ошибка :", exceptionObject);
        }

        internal void OnThreadException(object sender, ThreadExceptionEventArgs e)
        {
            LogFatal(@"Внутренняя ошибка :", e.Exception);
        }

        /// <summary>
        /// IsAssignableFrom also matches modules whose type derives from or implements the
        /// requested type.
        /// </summary>
        internal InstalledModule[] GetModulesOfType(Type type)
        {
            return installedModules.Cast<InstalledModule>().Where(e => type.IsAssignableFrom(e.ModuleInfo.Type))
                .ToArray();
        }

        /// <summary>
        /// The switch flags need an exact, case-sensitive match. The schema prefix is matched in
        /// any case, but the value keeps its own case: "-Schema:Fleet" gives "Fleet".
        /// ParseFolderArguments also applies data-directory overrides, so this call may reconfigure
        /// the folders.
        /// </summary>
        internal static void ParseCommandLineFlags()
        {
            var commandLineArgs = Environment.GetCommandLineArgs();
            if (!commandLineArgs.Any())
                return;
            IsTranslatorEnabled = commandLineArgs.Contains("-lingua");
            AppState.IsStarted = commandLineArgs.Contains("-started");
            IsOleDisabled = commandLineArgs.Contains("-noole");
            ParseFolderArguments();
            // Проверка задана ли схема при нашем старте
            var schemaArgument = commandLineArgs.FirstOrDefault(e => e.ToLower().StartsWith("-schema:"));
            if (!string.IsNullOrEmpty(schemaArgument))
                CommandLineSchema = schemaArgument.Substring("-schema:".Length);
        }

        /// <summary>
        /// Each value comes from app settings and falls back to a fixed default when it is missing
        /// or does not parse. For example, a thread count of "4" gives 4, while "abc" or no entry
        /// gives 1. Both colours are built from a signed ARGB integer through Color.FromArgb.
        /// </summary>
        internal static void LoadKmlImportOptions()
        {
            AppState.AppSettings.CalculationThreadsCount = int.TryParse(ConfigurationManager.AppSettings[StringDecoder.DecodeString("", 60850)], out int threadsCount)
                ? threadsCount
                : 1;
            KMLImportOption = new KMLImportOptions();
            KMLImportOption.FieldName = ConfigurationManager.AppSettings["KMLFieldName"] ?? "Name";
            KMLImportOption.FieldAddress = ConfigurationManager.AppSettings["KMLFieldAddress"];
            // bool.TryParse accepts "true" or "false" in any case; anything else keeps the default
            // of true.
            KMLImportOption.UseDefaultProps = bool.TryParse(ConfigurationManager.AppSettings["KMLUseDefaultProps"], out var useDefaultProps) ? useDefaultProps : true;
            KMLImportOption.UseDefaultColors = bool.TryParse(ConfigurationManager.AppSettings["KMLUseDefaultColors"], out var useDefaultColors) ? useDefaultColors : true;
            KMLImportOption.LineWidth = int.TryParse(ConfigurationManager.AppSettings["KMLLineWidth"], out int lineWidth)
                      ? lineWidth
                      : 1;
            // 0x7f is 127, the default fill alpha when the setting is absent.
            KMLImportOption.FillAlfa = int.TryParse(ConfigurationManager.AppSettings["KMLFillAlfa"], out int fillAlfa)
                      ? fillAlfa
                      : 0x7f;
            KMLImportOption.FillColor = Color.FromArgb(int.TryParse(ConfigurationManager.AppSettings["KMLFillColor"], out int fillColor)
                      ? fillColor
                      : -16181);
            KMLImportOption.LineColor = Color.FromArgb(int.TryParse(ConfigurationManager.AppSettings["KMLLineColor"], out int lineColor)
                    ? lineColor
                    : -16777216);
        }

        /// <summary>
        /// The first call applies config values because both arguments are null. The second step
        /// re-runs ConfigureFolders only if "-diruser:" or "-dircommon:" is present, so
        /// command-line values win.
        /// </summary>
        internal static void InitializeDirectories()
        {
            ConfigureFolders(null, null);
            ParseDataDirectoryArguments();
        }

        /// <summary>
        /// Finds "-dirlog:" in any case. Only an argument free of invalid path characters has its
        /// prefix stripped. A "-loglevel:" value replaces the argument only when
        /// GetLogLevelFromString recognises it. ConfigureLogging then applies these values, and
        /// AppState picks up the result.
        /// </summary>
        internal static void ParseLogArguments()
        {
            string logDirArgument = null;
            string logLevelArgument = null;
            var commandLineArgs = Environment.GetCommandLineArgs();
            if (commandLineArgs.Any())
            {
                var invalidPathChars = Path.GetInvalidPathChars();
                logDirArgument = commandLineArgs.FirstOrDefault(e => e.ToLower().StartsWith(DirLogArgument));
                if (!string.IsNullOrEmpty(logDirArgument) && logDirArgument.IndexOfAny(invalidPathChars) < 0)
                    logDirArgument = logDirArgument.Substring(DirLogArgument.Length);

                logLevelArgument = commandLineArgs.FirstOrDefault(e => e.ToLower().StartsWith("-loglevel:"));
                if (!string.IsNullOrEmpty(logLevelArgument))
                {
                    var commandLineValue = logLevelArgument.Substring("-loglevel:".Length);
                    if (commandLineValue.GetLogLevelFromString() != AGLogLevel.UnknownVisible)
                        logLevelArgument = commandLineValue;
                }
            }

            ConfigureLogging(logDirArgument, logLevelArgument);
            AppState.ConfigureLogging();
        }

        /// <summary>
        /// The folder comes from the argument, or from config when the argument is null. "~" is
        /// expanded and a relative path is made absolute against shellFolder, and an empty result
        /// falls back to ApplicationLogFolder. If the path contains invalid characters, the
        /// previous logFolder is kept. The level comes from the argument, then config, then the
        /// application default.
        /// </summary>
        internal static void ConfigureLogging(string relativeLogFilePath = null, string logLevelArgument = null)
        {
            var invalidPathChars = Path.GetInvalidPathChars();
            var logFilePath = relativeLogFilePath ?? ConfigurationManager.AppSettings[LogsDirectoryKey];
            var absoluteLogFilePath = OtherExtenders.getAbsoluteFileName(ResolvePath(logFilePath), shellFolder, true);
            var logFolder = absoluteLogFilePath;
            if (string.IsNullOrEmpty(logFolder))
                logFolder = ApplicationLogFolder;
            if (logFolder.IndexOfAny(invalidPathChars) < 0)
                AutoGRAPHShell.Classes.GlobalSettings.logFolder = logFolder;
            var logLevel = logLevelArgument ??
                           ConfigurationManager.AppSettings[LogLevelKey];
            if (string.IsNullOrEmpty(logLevel))
                logLevel = ApplicationLogLevel.ToString();
            if (logLevel == null)
                return;
            AutoGRAPHShell.Classes.GlobalSettings.logLevel = logLevel.GetLogLevelFromString();
        }

        /// <summary>
        /// Same resolution as the log folder, done once for the common folder and once for the user
        /// folder, each with DSC appended. A null argument means that folder's config value is
        /// used. An invalid path leaves that folder unchanged.
        /// </summary>
        internal static void ConfigureFolders(string commonDataDirectory = null, string userDataDirectory = null)
        {
            var invalidPathChars = Path.GetInvalidPathChars();
            var absoluteFileName = OtherExtenders.getAbsoluteFileName(
                ResolvePath(commonDataDirectory ?? ConfigurationManager.AppSettings[CommonDataDirectoryKey]),
                shellFolder, true);
            if (string.IsNullOrEmpty(absoluteFileName))
                absoluteFileName = CommonApplicationDataFolder;
            if (absoluteFileName.IndexOfAny(invalidPathChars) < 0)
                commonDataFolder = absoluteFileName + DSC;
            var userDataPath = OtherExtenders.getAbsoluteFileName(
                ResolvePath(userDataDirectory ?? ConfigurationManager.AppSettings[UserDataDirectoryKey]),
                shellFolder, true);
            if (string.IsNullOrEmpty(userDataPath))
                userDataPath = ApplicationDataFolder;
            if (userDataPath.IndexOfAny(invalidPathChars) < 0)
                userDataFolder = userDataPath + DSC;
        }

        /// <summary>
        /// String.Replace removes the prefix wherever it appears in the argument. The rest is made
        /// absolute against shellFolder and given DSC at the end. It is stored only if no invalid
        /// path characters remain.
        /// </summary>
        private static void ParseFolderArguments()
        {
            var commandLineArgs = Environment.GetCommandLineArgs();
            if (!commandLineArgs.Any())
                return;
            var invalidPathChars = Path.GetInvalidPathChars();
            var langFolder = commandLineArgs.FirstOrDefault(arg => arg.StartsWith(DirLangArgument));
            if (!string.IsNullOrEmpty(langFolder))
            {
                langFolder = OtherExtenders.getAbsoluteFileName(langFolder.Replace(DirLangArgument, string.Empty),
                    shellFolder, true) + DSC;
                if (langFolder.IndexOfAny(invalidPathChars) < 0)
                    intLanguagesFolder = langFolder;
            }

            var importFolder = commandLineArgs.FirstOrDefault(arg => arg.StartsWith(DirImportArgument));
            if (!string.IsNullOrEmpty(importFolder))
            {
                importFolder = OtherExtenders.getAbsoluteFileName(importFolder.Replace(DirImportArgument, string.Empty),
                    shellFolder, true) + DSC;
                if (importFolder.IndexOfAny(invalidPathChars) < 0)
                    AutoGRAPHShell.Classes.GlobalSettings.importFolder = importFolder;
            }

            ParseDataDirectoryArguments();
        }

        /// <summary>
        /// Does nothing unless at least one of the two prefixes is present. A missing one stays
        /// null, and ConfigureFolders then uses config for it. For example, "-diruser:Data" alone
        /// sets the user folder to Data under shellFolder and takes the common folder from config.
        /// The resulting folders are logged.
        /// </summary>
        private static void ParseDataDirectoryArguments()
        {
            var commandLineArgs = Environment.GetCommandLineArgs();
            if (!commandLineArgs.Any())
                return;
            var invalidPathChars = Path.GetInvalidPathChars();
            var userDirArgument = commandLineArgs.FirstOrDefault(arg => arg.ToLower().StartsWith(DirUserArgument));
            if (!string.IsNullOrEmpty(userDirArgument) && userDirArgument.IndexOfAny(invalidPathChars) < 0)
                userDirArgument = userDirArgument.Substring(DirUserArgument.Length);
            var commonDirArgument = commandLineArgs.FirstOrDefault(arg => arg.ToLower().StartsWith(DirCommonArgument));
            if (!string.IsNullOrEmpty(commonDirArgument) && commonDirArgument.IndexOfAny(invalidPathChars) < 0)
                commonDirArgument = commonDirArgument.Substring(DirCommonArgument.Length);
            if (string.IsNullOrEmpty(userDirArgument) && string.IsNullOrEmpty(commonDirArgument))
                return;
            ConfigureFolders(commonDirArgument, userDirArgument);
            LogInfo(@"Общая папка данных: " + commonDataFolder, new object[0]);
            LogInfo(@"Папка данных пользователя: " + userDataFolder, new object[0]);
        }

        /// <summary>
        /// Only a leading "~" is replaced, by the application base directory; for example, "~Logs"
        /// becomes that directory followed by "Logs". Null and other paths are returned unchanged.
        /// </summary>
        internal static string ResolvePath(string path)
        {
            if (path != null && path.StartsWith("~"))
                return AppDomain.CurrentDomain.BaseDirectory + path.Substring(1);
            return path;
        }

        /// <summary>
        /// Null when no image selector module is installed. Otherwise its module is cast to
        /// MainImageSelector.
        /// </summary>
        public AGInterfaces.Extenders.ImageCollection[] GetModuleImages(ElementType elementType)
        {
            return mainImageSelectorModule == null
                       ? null
                       : ((MainImageSelector) mainImageSelectorModule.Module).GetImageCollections(
                           elementType);
        }

        /// <summary>
        /// Data elements return null. Otherwise the tree depends on the first interface the module
        /// type matches: a database gets the accessible tree for itself, and a provider gets the
        /// accessible tree of the database it links to. A data handler gets the visible tree for
        /// itself, a selector gets the visible tree of its linked handler, and a viewer gets that
        /// of the first installed handler. Other modules get null.
        /// </summary>
        internal GroupOrElementInfo[] GetModuleElements(AGInterfaces.IAutoGRAPHShell e, AutoGRAPHShell.InstalledModule moduleSource, ElementType type)
        {
            if (type == ElementType.eData)
                return null;
            if (typeof(AGInterfaces.UI.IDeviceDataBase).IsAssignableFrom(moduleSource.ModuleInfo.Type))
                return ElementNodeExtenders.BuildAccessibleTree(Devices.Nodes, serialNumberSelectorModule, moduleSource);
            if (typeof(IDeviceProvider).IsAssignableFrom(moduleSource.ModuleInfo.Type))
                return InCrossWorking(() => ElementNodeExtenders.BuildAccessibleTree(Devices.Nodes,
                    serialNumberSelectorModule, moduleSource.GetModuleWhichLinkTo(typeof(AGInterfaces.IDeviceDataBase))));
            if (typeof(AGInterfaces.UI.IDeviceDataHandler).IsAssignableFrom(moduleSource.ModuleInfo.Type))
                return InCrossWorking(() => ElementNodeExtenders.BuildVisibleTree(Devices.Nodes,
                    serialNumberSelectorModule, moduleSource));
            if (typeof(AGInterfaces.UI.IDeviceSelector).IsAssignableFrom(moduleSource.ModuleInfo.Type))
                return InCrossWorking(() => ElementNodeExtenders.BuildVisibleTree(Devices.Nodes,
                    serialNumberSelectorModule, moduleSource.GetModuleWhichLinkTo(typeof(AGInterfaces.IDeviceDataHandler))));
            if (typeof(AGInterfaces.UI.IViewer).IsAssignableFrom(moduleSource.ModuleInfo.Type))
            {
                return InCrossWorking(() =>
                {
                    var installedModule = installedModules.FirstOrDefault(source => source.Module is AGInterfaces.IDeviceDataHandler);
                    return ElementNodeExtenders.BuildVisibleTree(Devices.Nodes,
                        serialNumberSelectorModule, installedModule);
                });
            }

            return null;
        }

        /// <summary>
        /// The mileage handler is detached before the base class closes the modules, so it cannot
        /// run against modules being closed.
        /// </summary>
        public override async void CloseInstalledModules()
        {
            if (techControlModule != null) ((ITechControl)techControlModule.Module).MileagesUpdated -= GlobalSettings_MileagesUpdated;
            base.CloseInstalledModules();
        }

        /// <summary>
        /// Tells every data-handler module that its sources changed at schema level, using
        /// Guid.Empty as the source. Each call has its own try, so one failing module is logged
        /// with its details and the rest are still notified.
        /// </summary>
        public void GlobalSettings_MileagesUpdated(object sender, EventArgs e)
        {
            InCrossWorking(() =>
            {
                foreach (var installedModule in installedModules.Where(m => m.Module is AGInterfaces.IDeviceDataHandler))
                    try
                    {
                        ((AGInterfaces.IDeviceDataHandler)installedModule.Module).InvalidSources(installedModule.ShellProvider,
                            SourceChangeType.Schema,
                            Guid.Empty);
                    }
                    catch (Exception ex)
                    {
                        LogFatal(@"Ошибка GlobalSettings_MileagesUpdated", ex,
                            installedModule);
                    }

            });
        }

        /// <summary>
        /// The locale is resolved from the container's current scope on each call, so a change of
        /// locale is reflected.
        /// </summary>
        public string GetLocalizedApplicationName()
        {
            return GetApplicationName(Container.WithCurrentScope(Container.CurrentScope).Resolve<ILocale>().Locale);
        }

        /// <summary>
        /// An unknown locale gets the fallback name; a null locale throws on ToUpper.
        /// </summary>
        public string GetApplicationName(string locale)
        {
            return _localeToApplicationNameMap.TryGetValue(locale.ToUpper(), out var applicationPlateName)
                ? applicationPlateName
                : "AutoGRAPH Pro 7.1";
        }

        /// <summary>
        /// Always binds the new sources to this instance; the settings argument is not read.
        /// </summary>
        public override AutoGRAPHShell.Classes.ElementSources CreateElementSources(ElementType element, AutoGRAPHShell.Classes.GlobalSettings settings)
        {
            return new ElementSources(element, this);
        }

        /// <summary>
        /// Returns false without change when there are no properties or no properties-registry
        /// module. It also returns false when setupMode differs from the current element type,
        /// except when setupMode is eUndefined and the current type is eDevice. For example,
        /// eUndefined with eDevice proceeds, while eUndefined with eGroup returns false. The result
        /// is true if the group step or the element step changed anything.
        /// </summary>
        public override bool SetPropsGeneral(bool isTableProperties, ElementType element, Guid guid, ElementType setupMode,
            RegistryProperty[] newProperties, bool replaceTableToItem, DateTime dt)
        {
            if (newProperties == null ||
                newProperties.Length == 0 ||
                propertiesRegistryModule == null ||
                (setupMode != AppState.CurrentElementType &&
                 (setupMode != ElementType.eUndefined || AppState.CurrentElementType != ElementType.eDevice)))
                return false;

            // An unset timestamp means "now" in UTC.
            if (dt == default(DateTime))
                dt = DateTime.UtcNow;

            var isSourceChanged = false;
            var elementSources = new ElementSources(element, this);

            // Data mode means the properties target the element type being set up, not its groups.
            var isDataMode = element == setupMode;

            // Copying keeps the caller's objects unchanged, and the second copy keeps the group
            // and element steps from sharing instances.
            newProperties = newProperties.Select(p => RegistryProperty.Copy(p)).ToArray();
            var propertiesForGroup = newProperties
                .Where(e => e.inherited)
                .Select(p => RegistryProperty.Copy(p)).ToArray();

            // Если есть наследуемые свойства - применяем их к родительской группе
            if (propertiesForGroup.Any())
            {
                // Finds the node for guid, then reuses the same variable for its parent. If either
                // lookup fails, the group step is skipped without error. Inherited properties are
                // still applied to the element itself below.
                if (elementSources.ElementTreeViewNodes != null &&
                    elementSources.ElementTreeViewNodes.TryGetValue(guid, out var treeViewNode) &&
                    elementSources.ElementTreeViewNodes.TryGetValue(treeViewNode.ParentID, out treeViewNode) &&
                    SetGrpComSettings(isTableProperties, element, treeViewNode.ID, elementSources, isDataMode,
                        propertiesForGroup, true, replaceTableToItem, dt)) isSourceChanged = true;
            }

            // Every property, inherited ones included, is applied to the element itself.
            if (SetGrpComSettings(isTableProperties, element, guid, elementSources, isDataMode, newProperties, false,
                replaceTableToItem, dt)) isSourceChanged = true;

            return isSourceChanged;
        }
    }
}
