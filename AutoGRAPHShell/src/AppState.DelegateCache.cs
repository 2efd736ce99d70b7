/*
 * Holds the shell's static application state and the helpers around it. The static constructor
 * gives each flag, event and collection its starting value. PromptSchemeName shows the scheme
 * rename dialog on the UI thread. SaveCurrentScheme builds scheme and security stores and saves
 * the current scheme through them. GetBuildDescription maps a release number to a text.
 * DelegateCache keeps delegate fields whose types match the signatures of its instance methods;
 * most of those methods build a service from an IResolverContext by resolving the services it
 * depends on.
 */
using System;
using System.Collections.Generic;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell;
using AutoGRAPHShell.UI;
using AutoGRAPHShell.UI.Classes;
using AutoGRAPHShell.UI.SchemesSynchronization;
using DryIoc;
using MsgPack.Serialization;

internal static partial class AppState
{
    /// <summary>
    /// Runs once before the first use of AppState and sets every flag to false, every weak event to
    /// a fresh instance, and every collection to an empty one, so none of those members starts as
    /// null.
    /// </summary>
    static AppState()
    {
        IsStarted = false;
        IsClosing = false;
        LayoutChangedEvent = new SmartWeakEvent.SmartWeakEvent<EventHandler>();
        LayoutChanged = new SmartWeakEvent.SmartWeakEvent<EventHandler>();
        ExitEvent = new SmartWeakEvent.SmartWeakEvent<EventHandler>();
        ElementChanged = new SmartWeakEvent.SmartWeakEvent<EventHandler>();
        ElementsChangedEvent = new SmartWeakEvent.SmartWeakEvent<EventHandler>();
        StatusChangedEvent = new SmartWeakEvent.SmartWeakEvent<EventHandler>();
        // Starts with no queued events.
        PendingEvents = new Queue<SmartWeakEvent.SmartWeakEvent<EventHandler>>();
        CloseConfirmed = false;
        IsReadOnly = false;
        IsDesktopPersistenceEnabled = false;
        // These reference members start as null, so any code reading them must allow for that
        // before they are assigned.
        CustomSetupWindow = null;
        CurrentElementType = default(AGInterfaces.ElementType);
        TranslatorWindow = null;
        NodesByGuid = null;
        // Runs once here, so ConfigText is a fixed value from then on.
        ConfigText = StringDecoder.DecodeString("", 63618);
        Layouts = new List<AutoGRAPHShell.Layout>();
        TrustedCertHashes = new HashSet<string>();
        BlockedNames = new HashSet<string>();
    }

    /// <summary>
    /// Returns the caption the user entered when the dialog closes with OK, and null on any other
    /// result, such as cancel.
    /// </summary>
    private static string PromptSchemeName(string name)
    {
        var dialog = new SchemeRenameForm(name, SchemeRenameFormTypeEnum.SaveAs);

        // Translates the form before it is shown, so the user sees its localized captions.
        AutoGRAPHShell.UI.Extenders.TranslateExtendersUi.TranslateForm(dialog);

        // ShowDialog must run on the thread that owns MainWindow; when called from another thread,
        // the call is sent there instead.
        if (MainWindow.InvokeRequired == false)
            dialog.ShowDialog(MainWindow);
        else
        {
            // Invoke is synchronous, so DialogResult is only read below after the dialog has
            // closed.
            MainWindow.Invoke(new Action(() =>
            {
                dialog.ShowDialog(MainWindow);
            }));
        }

        if (dialog.DialogResult == System.Windows.Forms.DialogResult.OK)
            return dialog.Caption;
        else
            return null;
    }

    /// <summary>
    /// Returns TrySaveScheme's result for the current scheme's GUID.
    /// </summary>
    private static bool SaveCurrentScheme()
    {
        var GlobalSettings = AppSettings;
        var currentScheme = GlobalSettings.CurrentScheme;

        AutoGRAPHShell.Classes.GlobalSettings.LogInfo("Пользовательская схема [{0}] ({1}) с {2} елементами успешно сохранена", currentScheme.Name, currentScheme.GUID, GlobalSettings.GetElementsCountsForLogger());

        var schemeStore = StoreBuilderExtensions.CreateSchemeStore(AppSettings, MainWindow, FullScreenWindow);
        var securityStore = StoreBuilderExtensions.CreateSecurityStore(AppSettings);

        // Both stores and the settings feed CreateOpeningResult, and its result is what
        // TrySaveScheme saves.
        var result = CreateOpeningResult(schemeStore, securityStore, GlobalSettings);

        return TrySaveScheme(currentScheme.GUID, result);
    }

    /// <summary>
    /// Checks the thresholds from highest to lowest and returns the first match. For example,
    /// 461500 fails the 528040 and 461808 checks and passes 461308, so the third text is returned.
    /// Any release below 378389, including zero or a negative value, gets the last text. The checks
    /// must stay in descending order, or a lower threshold would catch higher releases first.
    /// </summary>
    internal static string GetBuildDescription(int release)
    {
        if (release >= 528040)
            return StringDecoder.DecodeString("", 58855);
        if (release >= 461808)
            return StringDecoder.DecodeString("", 61352);
        if (release >= 461308)
            return StringDecoder.DecodeString("", 62829);
        if (release >= 460798)
            return StringDecoder.DecodeString("", 58180);
        if (release >= 394802)
            return StringDecoder.DecodeString("", 58014);
        if (release >= 394254)
            return StringDecoder.DecodeString("", 60554);
        if (release >= 393295)
            return StringDecoder.DecodeString("", 58504);
        if (release >= 379893)
            return StringDecoder.DecodeString("", 60167);
        if (release >= 378675)
            return StringDecoder.DecodeString("", 59815);
        if (release >= 378389)
            return StringDecoder.DecodeString("", 60704);
        return StringDecoder.DecodeString("", 58841);
    }

    [Serializable]
    private sealed partial class DelegateCache
    {
        /// <summary>
        /// Each Func&lt;IResolverContext, T&gt; field below has the same signature as the matching
        /// Create method on Instance.
        /// </summary>
        public static Func<Rules, Rules> RulesFactory;
        public static AutoGRAPHShell.FastReportsExtFunctions.GetSerialNumber SerialNumberGetter;
        public static Func<IResolverContext, ILocale> LocaleFactory;
        public static Func<IResolverContext, IDataViewerFormatters> DataViewerFormattersFactory;
        public static Func<IResolverContext, IStageHintRenderer> StageHintRendererFactory;
        public static Func<IResolverContext, AutoGRAPHShell.Classes.BaseMemberStorage> MemberStorageFactory;
        public static Func<IResolverContext, AGInterfaces.Classes.ITimeZoneProvider> TimeZoneProviderFactory;
        public static Func<IResolverContext, ISchemeItemsStorage> SchemeItemsStorageFactory;
        public static Func<IResolverContext, MessagePackSerializer<AutoGRAPHSettings[]>> SettingsSerializerFactory;
        public static Func<IResolverContext, AutoGRAPHShell.SchemeStorage.ISchemeSerializer> SchemeSerializerFactory;
        public static Func<IResolverContext, NLog.ILogger> LoggerFactory;
        /// <summary>The key RegisterServices registers the scheme storage's logger under (LoggerFactory), which CreateSchemeStorage resolves.</summary>
        internal const string SchemeStorageLoggerKey = "catchLogger";
        public static Func<IResolverContext, AutoGRAPHShell.SchemeStorage.ISchemeStorage> SchemeStorageFactory;
        public static Func<string, bool> EndsWithPredicate;
        public static Action CloseAction;
        public static Func<AutoGRAPHShell.InstalledModule, bool> ModuleFilter;
        public static Func<ModuleCaption, bool> ItemFilter;
        public static Func<ModuleCaption, bool> ItemPredicate;
        public static Func<DevExpress.XtraBars.Docking.DockPanel, bool> PanelFilter;
        public static Func<DevExpress.XtraBars.Docking.DockPanel, bool> PanelPredicate;
        public static Func<ModuleCaption, bool> ItemCondition;
        public static Func<AutoGRAPHShell.InstalledModule, AutoGRAPHShell.UI.ISettingsEventRaiser> SettingsRaiserFactory;
        public static Func<AutoGRAPHShell.UI.ISettingsEventRaiser, bool> RaiserFilter;
        public static Action RefreshAction;
        /// <summary>
        /// Created when the class is first used; the instance methods read only AppState's static
        /// members and the resolver context they are given.
        /// </summary>
        public static readonly DelegateCache Instance = new DelegateCache();

        /// <summary>
        /// Returns the rules as given, unchanged.
        /// </summary>
        internal Rules ConfigureRules(Rules rules)
        {
            return rules;
        }

        /// <summary>
        /// A null result is passed through from AppSettings as is.
        /// </summary>
        internal int? GetSerialNumber(Guid id, AGInterfaces.ElementType type)
        {
            return AppSettings.GetSerialNumber(id, type);
        }

        /// <summary>
        /// The context is not used. The locale is built from MainWindow and the available modules
        /// as they are when the container calls this method.
        /// </summary>
        internal ILocale CreateLocale(IResolverContext context)
        {
            return new LocaleImpl(null, MainWindow, AutoGRAPHShell.Classes.GlobalSettingsConstructor.availableModules);
        }

        /// <summary>
        /// Resolves ILocale first, so ILocale must be registered before this service can be built.
        /// CreateStageHintRenderer depends on this method in turn.
        /// </summary>
        internal IDataViewerFormatters CreateDataViewerFormatters(IResolverContext context)
        {
            return new DataViewerFormatters(context.Resolve<ILocale>().LocalizationStorage.CommonFields, new AddressBaseProvider());
        }

        internal IStageHintRenderer CreateStageHintRenderer(IResolverContext context)
        {
            return new AutoGRAPHShell.Classes.StageHintRenderer(context.Resolve<IDataViewerFormatters>());
        }

        internal AutoGRAPHShell.Classes.BaseMemberStorage CreateMemberStorage(IResolverContext context)
        {
            // Needs both an unkeyed NLog.ILogger and an ILocale to be registered.
            return new AutoGRAPHShell.Classes.BaseMemberStorage(context.Resolve<NLog.ILogger>(), context.Resolve<ILocale>().LocalizationStorage);
        }

        internal AGInterfaces.Classes.ITimeZoneProvider CreateTimeZoneProvider(IResolverContext context)
        {
            // TimeZoneInfo.Local is read when this method runs, so later changes to the system
            // time zone do not reach the provider.
            return new AutoGRAPHShell.Classes.FixedTimeZoneProvider(TimeZoneInfo.Local);
        }

        internal ISchemeItemsStorage CreateSchemeItemsStorage(IResolverContext context)
        {
            var logger = context.Resolve<NLog.ILogger>();
            var fileNameGenerator = context.Resolve<FullSchemeFileNameGenerator>();

            // Both content storages share one logger. The second wraps the base file name
            // generator in SyncFullSchemeFileNameGenerator, so the two storages name their files
            // differently.
            return new SchemeItemsStorage(
                new FilesSchemeContentStorage(logger, fileNameGenerator),
                new FilesSchemeContentStorage(logger, new SyncFullSchemeFileNameGenerator(fileNameGenerator)));
        }

        internal MessagePackSerializer<AutoGRAPHSettings[]> CreateSettingsSerializer(IResolverContext context)
        {
            // The serializer comes from the resolved SerializationContext, so that context's
            // settings apply to it.
            return MessagePackSerializer.Get<AutoGRAPHSettings[]>(context.Resolve<SerializationContext>());
        }

        internal AutoGRAPHShell.SchemeStorage.ISchemeSerializer CreateSchemeSerializer(IResolverContext context)
        {
            return new AutoGRAPHShell.SchemeStorage.SharpSchemeSerializer(AutoGRAPHShell.Classes.GlobalSettings.serializerXmlSettings);
        }

        internal NLog.ILogger CreateLogger(IResolverContext context)
        {
            // Wraps the unkeyed logger so that each message it writes carries a constant prefix.
            return new AGInterfaces.Logger.ConstPrefixLogger(context.Resolve<NLog.ILogger>(), StringDecoder.DecodeString("", 61760));
        }

        /// <summary>
        /// Every logger here is resolved with the key, not the unkeyed logger, and a single file
        /// name generator is shared by all the layers. The backup storage gets two content storages
        /// that differ only in their file name generator.
        /// </summary>
        internal AutoGRAPHShell.SchemeStorage.ISchemeStorage CreateSchemeStorage(IResolverContext context)
        {
            var fileNameGenerator = context.Resolve<FullSchemeFileNameGenerator>();
            var loggerKey = SchemeStorageLoggerKey;

            var oldStorage = new AutoGRAPHShell.UI.SchemeStorage.OldSchemeStorage(
                context.Resolve<NLog.ILogger>(loggerKey),
                context.Resolve<AGInterfaces.IStorage>(),
                fileNameGenerator);

            var backUpStorage = new AutoGRAPHShell.UI.SchemeStorage.BackUpQuantSchemeStorage(
                context.Resolve<NLog.ILogger>(loggerKey),
                fileNameGenerator,
                new FilesSchemeContentStorage(context.Resolve<NLog.ILogger>(loggerKey), fileNameGenerator),
                new FilesSchemeContentStorage(context.Resolve<NLog.ILogger>(loggerKey), new SyncFullSchemeFileNameGenerator(fileNameGenerator)),
                context.Resolve<AutoGRAPHShell.SchemeStorage.ISchemeSerializer>(),
                context.Resolve<AutoGRAPHShell.SchemeStorage.IElementSerializer>());

            // The array puts the backup storage ahead of the old storage, and
            // CombinedSchemeStorage gets them in that order. LogTimeSchemeStorage wraps the
            // combination as the outer layer.
            return new AutoGRAPHShell.SchemeStorage.LogTimeSchemeStorage(
                context.Resolve<NLog.ILogger>(loggerKey),
                new AutoGRAPHShell.UI.SchemeStorage.CombinedSchemeStorage(
                    context.Resolve<NLog.ILogger>(loggerKey),
                    new AutoGRAPHShell.SchemeStorage.ISchemeStorage[] { backUpStorage, oldStorage }));
        }

        /// <summary>
        /// A null value throws, because EndsWith is called on it. The string overload of EndsWith
        /// compares using the current culture.
        /// </summary>
        internal bool MatchesSuffix(string value)
        {
            return value.EndsWith(StringDecoder.DecodeString("", 62489));
        }
    }
}
