/*
 * Holds the shell's process-wide state as static members of one partial class. The members are
 * readiness flags, weak-reference events, the open windows, settings objects, a Guid-to-node
 * lookup, a byte cache, two sets of names, and a default configuration text. Nothing here sets the
 * order of startup work. Members with initializers exist once the type is initialized, and the
 * rest keep default values (null, false, DateTime.MinValue) until some other code assigns them.
 * The one member with a side effect is the ConstructorWindow setter, which also refreshes scheme
 * check state on the main window.
 */
using System;
using System.Collections.Generic;
using AutoGRAPHShell;
using AutoGRAPHShell.UI;
using AutoGRAPHShell.UI.Classes;
using AGInterfaces;
using BrariNo.SystemConfiguration;

internal static partial class AppState
{
    /// <summary>
    /// Both flags start false because static bool fields default to false, and nothing in this
    /// class sets them.
    /// </summary>
    internal static bool IsReady;
    internal static bool RaisePending;

    /// <summary>
    /// LanguageChanged, ThemeChanged, ConfigChanged and StateChanged have no initializer and stay
    /// null until assigned. ShutdownEvent and DataChanged are created at type initialization, so
    /// only those two can be used right away.
    /// </summary>
    internal static SmartWeakEvent.SmartWeakEvent<EventHandler> LanguageChanged;
    internal static SmartWeakEvent.SmartWeakEvent<EventHandler> ThemeChanged;
    internal static SmartWeakEvent.SmartWeakEvent<EventHandler> ShutdownEvent = new SmartWeakEvent.SmartWeakEvent<EventHandler>();
    internal static SmartWeakEvent.SmartWeakEvent<EventHandler> DataChanged = new SmartWeakEvent.SmartWeakEvent<EventHandler>();
    internal static SmartWeakEvent.SmartWeakEvent<EventHandler> ConfigChanged;
    internal static SmartWeakEvent.SmartWeakEvent<EventHandler> StateChanged;
    /// <summary>
    /// Queue of events to raise later. It is null until assigned, so enqueuing before that throws.
    /// </summary>
    internal static Queue<SmartWeakEvent.SmartWeakEvent<EventHandler>> DeferredEvents;
    internal static SchemeController AppCore;
    public static bool CleanupOnExit, RebootPending;
    internal static bool DesktopSaveEnabled;
    public static MainForm MainWindow;
    public static FullScreenForm FullScreenWindow;
    private static ConstructorForm constructorWindow;
    public static ConstructorSettings ConstructorOptions;
    public static CustomSetupForm CustomSetupWindow;
    /// <summary>
    /// Starts as Undefined rather than as any real element type.
    /// </summary>
    public static AGInterfaces.ElementType CurrentElementType = AGInterfaces.ElementType.Undefined;
    /// <summary>
    /// Created eagerly, so the OptionsViewSettings getter returns a usable object unless a caller
    /// later assigns null.
    /// </summary>
    private static OptionsFormViewSettings optionsViewSettings = new OptionsFormViewSettings();
    public static TranslatorForm TranslatorWindow;
    public static TranslatorSettings TranslatorOptions;
    /// <summary>
    /// Backing field for CachedBytes, null until a caller stores an array.
    /// </summary>
    private static byte[] cachedBytes;

    internal static string CurrentPath;

    /// <summary>
    /// Looks up tree nodes by Guid. It is created empty at type initialization, so it is never null
    /// unless replaced. As with any Dictionary, Add throws on a duplicate Guid, while the indexer
    /// overwrites the existing entry.
    /// </summary>
    internal static Dictionary<Guid, ElementTreeViewNode> NodesById = new Dictionary<Guid, ElementTreeViewNode>();

    /// <summary>
    /// Заставка.
    /// </summary>
    internal static SplashForm SplashWindow;

    /// <summary>
    /// Being static readonly, it can be assigned only in a static initializer or static
    /// constructor, and is null otherwise.
    /// </summary>
    private static readonly string basePath;

    internal static List<Layout> Layouts;

    internal static GlobalSettings AppSettings;

    internal static GlobalSettingsConstructor SettingsConstructor;

    internal static SystemConfiguration SystemConfig;

    /// <summary>
    /// Holds DateTime.MinValue until a start time is recorded.
    /// </summary>
    internal static DateTime StartTime;

    /// <summary>
    /// Backing field for IsMonitoring.
    /// </summary>
    private static bool isMonitoring;

    /// <summary>
    /// Seventeen names, compared case-sensitively by the default string comparer, so "Author" would
    /// not match "author".
    /// </summary>
    private static readonly HashSet<string> excludedChildNames = new HashSet<string>
                                                   {
                                                       "categoryName",
                                                       "inSelRelease",
                                                       "inSelDate",
                                                       "inBeginDate",
                                                       "inEndDate",
                                                       "returnPoints",
                                                       "classification",
                                                       "keyword",
                                                       "genre",
                                                       "geographicArea",
                                                       "author",
                                                       "organizationIndexId",
                                                       "organizationElementId",
                                                       "organizationRegionId",
                                                       "queryText",
                                                       "indexedAtBeginDate",
                                                       "indexedAtEndDate"
                                                   };

    /// <summary>
    /// Holds the same names as excludedChildNames except inBeginDate and inEndDate, giving 15
    /// entries. Those two names are therefore in the excluded set but not in the forwarded one.
    /// </summary>
    private static readonly HashSet<string> forwardedChildNames = new HashSet<string>
                                                   {
                                                       "categoryName",
                                                       "inSelRelease",
                                                       "inSelDate",
                                                       "returnPoints",
                                                       "classification",
                                                       "keyword",
                                                       "genre",
                                                       "geographicArea",
                                                       "author",
                                                       "organizationIndexId",
                                                       "organizationElementId",
                                                       "organizationRegionId",
                                                       "queryText",
                                                       "indexedAtBeginDate",
                                                       "indexedAtEndDate"
                                                   };

    /// <summary>
    /// Конфигурация приложения.
    /// </summary>
    private const string DefaultAppConfig = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<configuration>\r\n  <configSections>\r\n    <!-- For more information on Entity Framework configuration, visit http://go.microsoft.com/fwlink/?LinkID=237468 -->\r\n    <section name=\"entityFramework\" type=\"System.Data.Entity.Internal.ConfigFile.EntityFrameworkSection, EntityFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089\" requirePermission=\"false\" />\r\n  </configSections>\r\n  <uri>\r\n    <idn enabled=\"All\" />\r\n    <iriParsing enabled=\"true\" />\r\n  </uri>\r\n  <appSettings configSource=\"user.config\"/>\r\n  <runtime>\r\n    <loadFromRemoteSources enabled=\"true\"/>\r\n    <gcConcurrent enabled=\"false\"/>\r\n    <gcServer enabled=\"true\"/>\r\n    <assemblyBinding xmlns=\"urn:schemas-microsoft-com:asm.v1\">\r\n      <dependentAssembly>\r\n        <assemblyIdentity name=\"System.Runtime\" publicKeyToken=\"b03f5f7f11d50a3a\" culture=\"neutral\" />\r\n        <bindingRedirect oldVersion=\"0.0.0.0-2.6.10.0\" newVersion=\"2.6.10.0\" />\r\n      </dependentAssembly>\r\n      <dependentAssembly>\r\n        <assemblyIdentity name=\"System.Threading.Tasks\" publicKeyToken=\"b03f5f7f11d50a3a\" culture=\"neutral\" />\r\n        <bindingRedirect oldVersion=\"0.0.0.0-2.6.10.0\" newVersion=\"2.6.10.0\" />\r\n      </dependentAssembly>\r\n      <dependentAssembly>\r\n        <assemblyIdentity name=\"FastReport\" publicKeyToken=\"db7e5ce63278458c\" culture=\"neutral\" />\r\n        <bindingRedirect oldVersion=\"0.0.0.0-2021.2.8.0\" newVersion=\"2021.2.8.0\" />\r\n      </dependentAssembly>\r\n      <dependentAssembly>\r\n        <assemblyIdentity name=\"System.Data.SQLite\" publicKeyToken=\"db937bc2d44ff139\" culture=\"neutral\" />\r\n        <bindingRedirect oldVersion=\"0.0.0.0-1.0.112.0\" newVersion=\"1.0.112.0\" />\r\n      </dependentAssembly>\r\n      <dependentAssembly>\r\n        <assemblyIdentity name=\"NHibernate\" publicKeyToken=\"aa95f207798dfdb4\" culture=\"neutral\" />\r\n        <bindingRedirect oldVersion=\"0.0.0.0-5.2.0.0\" newVersion=\"5.2.0.0\" />\r\n      </dependentAssembly>\r\n      <dependentAssembly>\r\n        <assemblyIdentity name=\"Newtonsoft.Json\" publicKeyToken=\"30ad4fe6b2a6aeed\" culture=\"neutral\" />\r\n        <bindingRedirect oldVersion=\"0.0.0.0-12.0.0.0\" newVersion=\"12.0.0.0\" />\r\n      </dependentAssembly>\r\n      <dependentAssembly>\r\n        <assemblyIdentity name=\"System.Security.Permissions\" publicKeyToken=\"cc7b13ffcd2ddd51\" culture=\"neutral\" />\r\n        <bindingRedirect oldVersion=\"0.0.0.0-4.0.3.0\" newVersion=\"4.0.3.0\" />\r\n      </dependentAssembly>\r\n      <dependentAssembly>\r\n        <assemblyIdentity name=\"System.Security.Principal.Windows\" publicKeyToken=\"b03f5f7f11d50a3a\" culture=\"neutral\" />\r\n        <bindingRedirect oldVersion=\"0.0.0.0-4.1.3.0\" newVersion=\"4.1.3.0\" />\r\n      </dependentAssembly>\r\n      <dependentAssembly>\r\n        <assemblyIdentity name=\"DocumentFormat.OpenXml\" publicKeyToken=\"8fb06cb64d019a17\" culture=\"neutral\" />\r\n        <bindingRedirect oldVersion=\"0.0.0.0-2.12.0.0\" newVersion=\"2.12.0.0\" />\r\n      </dependentAssembly>\r\n      <dependentAssembly>\r\n        <assemblyIdentity name=\"ExcelNumberFormat\" publicKeyToken=\"23c6f5d73be07eca\" culture=\"neutral\" />\r\n        <bindingRedirect oldVersion=\"0.0.0.0-1.1.0.0\" newVersion=\"1.1.0.0\" />\r\n      </dependentAssembly>\r\n      <dependentAssembly>\r\n        <assemblyIdentity name=\"System.Runtime.CompilerServices.Unsafe\" publicKeyToken=\"b03f5f7f11d50a3a\" culture=\"neutral\" />\r\n        <bindingRedirect oldVersion=\"0.0.0.0-5.0.0.0\" newVersion=\"5.0.0.0\" />\r\n      </dependentAssembly>\r\n      <dependentAssembly>\r\n        <assemblyIdentity name=\"System.Text.Encoding.CodePages\" publicKeyToken=\"b03f5f7f11d50a3a\" culture=\"neutral\" />\r\n        <bindingRedirect oldVersion=\"0.0.0.0-5.0.0.0\" newVersion=\"5.0.0.0\" />\r\n      </dependentAssembly>\r\n      <dependentAssembly>\r\n        <assemblyIdentity name=\"System.Buffers\" publicKeyToken=\"cc7b13ffcd2ddd51\" culture=\"neutral\" />\r\n        <bindingRedirect oldVersion=\"0.0.0.0-4.0.3.0\" newVersion=\"4.0.3.0\" />\r\n      </dependentAssembly>\r\n      <dependentAssembly>\r\n        <assemblyIdentity name=\"System.Threading.Tasks.Extensions\" publicKeyToken=\"cc7b13ffcd2ddd51\" culture=\"neutral\" />\r\n        <bindingRedirect oldVersion=\"0.0.0.0-4.2.0.1\" newVersion=\"4.2.0.1\" />\r\n      </dependentAssembly>\r\n    </assemblyBinding>\r\n  </runtime>\r\n  <startup>\r\n    <supportedRuntime version=\"v4.0\" sku=\".NETFramework,Version=v4.8\" />\r\n  </startup>\r\n  <entityFramework>\r\n    <providers>\r\n      <provider invariantName=\"System.Data.SqlClient\" type=\"System.Data.Entity.SqlServer.SqlProviderServices, EntityFramework.SqlServer\" />\r\n      <provider invariantName=\"System.Data.SQLite.EF6\" type=\"System.Data.SQLite.EF6.SQLiteProviderServices, System.Data.SQLite.EF6\" />\r\n    </providers>\r\n  </entityFramework>\r\n  <system.data>\r\n    <DbProviderFactories>\r\n      <remove invariant=\"System.Data.SQLite.EF6\" />\r\n      <add name=\"SQLite Data Provider (Entity Framework 6)\" invariant=\"System.Data.SQLite.EF6\" description=\".NET Framework Data Provider for SQLite (Entity Framework 6)\" type=\"System.Data.SQLite.EF6.SQLiteProviderFactory, System.Data.SQLite.EF6\" />\r\n    <remove invariant=\"System.Data.SQLite\" /><add name=\"SQLite Data Provider\" invariant=\"System.Data.SQLite\" description=\".NET Framework Data Provider for SQLite\" type=\"System.Data.SQLite.SQLiteFactory, System.Data.SQLite\" /></DbProviderFactories>\r\n  </system.data>\r\n</configuration>";

    /// <summary>
    /// Имя файла пользовательских настроек.
    /// </summary>
    private const string UserConfigFileName = "user.config";

    /// <summary>
    /// Exposes the constructor window and keeps the main window's scheme check state in step with
    /// it.
    /// </summary>
    public static ConstructorForm ConstructorWindow
    {
        get { return constructorWindow; }
        set
        {
            // The field is assigned before the refresh call, so UpdateSchemeCheckState already
            // sees the new window, or null when the window is cleared.
            constructorWindow = value;
            // The setter dereferences AppStartup.MainWindow on every assignment, including
            // assigning null. That window must exist before ConstructorWindow is set, or a
            // NullReferenceException is thrown after the field has already changed.
            AppStartup.MainWindow.UpdateSchemeCheckState();
        }
    }

    /// <summary>
    /// Plain pass-through property over optionsViewSettings, with no validation or notification.
    /// </summary>
    public static OptionsFormViewSettings OptionsViewSettings
    {
        get
        {
            return optionsViewSettings;
        }
        set 
        {
            optionsViewSettings = value;
        }
    }

    /// <summary>
    /// Returns and stores the array reference itself, not a copy. Any caller that edits the
    /// returned array changes the cached bytes for every other reader.
    /// </summary>
    public static byte[] CachedBytes
    {
        get { return cachedBytes; }
        set { cachedBytes = value; }
    }

    /// <summary>
    /// Plain pass-through over isMonitoring. Setting it only changes the flag and starts or stops
    /// nothing by itself.
    /// </summary>
    internal static bool IsMonitoring
    {
        get { return isMonitoring; }
        set { isMonitoring = value; }
    }
}
