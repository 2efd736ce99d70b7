/*
 * Loads a scheme into the shell. It puts a new storage instance in the container, asks whether to
 * save the open scheme, then clears the shell's modules, docking and scheme state before the host
 * loads the new scheme. If the host throws a WrappedException, the load is retried once with an
 * empty Guid and default mode off. The host's opening result and view options are applied and the
 * caption is refreshed before the final LoadSchemeAsync step.
 */
using System;
using System.Threading.Tasks;

using AGInterfaces;
using AutoGRAPHShell;
using AutoGRAPHShell.Classes;
using DryIoc;

internal static partial class AppState
{
    #region Methods

    /// <summary>
    /// Загрузка схемы
    /// </summary>
    /// <param name="schemeId">Guid схемы</param>
    /// <param name="mode">Режим открытия схемы</param>
    /// <param name="settingsStore">Хранилище настроек оболочки</param>
    /// <returns></returns>
    public static async Task ImportSchemeAsync(
        Guid schemeId,
        SchemeOpenMode mode,
        ShellSettingsStore settingsStore)
    {
        AutoGRAPHShell.UI.Classes.GlobalSettings.InitializeDirectories();

        // регистрация provider-а для работы с хранилищем в Container-е
        DryIoc.Registrator.RegisterInstance(
            GlobalSettings.Container,
            typeof(IStorage),
            CreateStorage(),
            IfAlreadyRegistered.Replace);

        bool isDefaultMode = mode == SchemeOpenMode.Default;

        // This returns before any teardown, so declining keeps the current scheme loaded, but the
        // storage registration above has already been replaced.
        if (!ConfirmSchemeSaveOnClose(AppSettings, mode))
            return;

        // запомнить guid новой схемы в качестве последней открытой
        if (mode == SchemeOpenMode.Normal)
            MainWindow.AddSchemeToRecentlyUsedSchemes(schemeId);

        try
        {
            MainWindow.ShowSchemeChooseControlWithDockingManager();
            ActiveConstructorForm?.ShowWaitCursor();

            await InitializeShellAsync();
            ClearElementContainers();

            // This is recorded before loading, so the old desktop name is kept whatever the new
            // scheme sets.
            MainWindow.PreviousDesktopName = MainWindow.CurrentDesktopName;

            GlobalSettings.LogInfo(AGLangConst.SHELL_LOADING_SCHEME, schemeId.ToString());

            SchemeLoadingResult loadResult;
            try
            {
                loadResult = await Host.LoadSchemeAsync(schemeId, isDefaultMode);
            }
            catch (WrappedException ex)
            {
                GlobalSettings.LogFatal(SchemeLoadMessages.UNABLE_LOAD_SCHEME, ex, null);

                // The fallback values also reach LoadSchemeAsync below, so the later stage sees
                // Guid.Empty and non-default mode. A second failure is not caught here and leaves
                // the method after the finally block runs.
                schemeId = Guid.Empty;
                isDefaultMode = false;
                loadResult = await Host.LoadSchemeAsync(schemeId, isDefaultMode);
            }

            ApplyOpeningResult(Host.OpeningResult, Host.OptionsViewSettings);
            MainWindow.UpdateSchemeCaption();

            await LoadSchemeAsync(schemeId, settingsStore, isDefaultMode, loadResult);
        }
        finally
        {
            // This runs after success or after an exception from the try block, but not after the
            // early return above.
            MainWindow.AfterLoadSchemeAsync();
            ActiveConstructorForm?.HideWaitCursor();
        }
    }

    /// <summary>
    /// Очистка оболочки перед загрузкой схемы - здесь закрываем все модули
    /// </summary>
    private static async Task InitializeShellAsync()
    {
        // Синхронно чистится основная графическая область окна
        MainWindow.ActiveControl = null;
        MainWindow.Clear();

        // Сбрасываем схему
        AppSettings.includedSchemes.Clear();
        AppSettings.CurrentScheme = null;

        // The handler is detached before the modules close and before techControlModule is set to
        // null below, which would leave no reference to detach from.
        if (AppSettings.techControlModule != null)
            ((AGInterfaces.ITechControl)AppSettings.techControlModule.Module).MileagesUpdated -= new EventHandler(AppSettings.GlobalSettings_MileagesUpdated);

        CloseAllInstalledModules();
        ReloadModuleDocking();

        await AppSettings.ModifySchemeAsync(() =>
        {
            foreach (AutoGRAPHShell.UI.Classes.InstalledModule module in AppSettings.installedModules)
                module.ClearReferences();

            // IsReady is dropped before the module list is emptied, and IsClosing is reset at the
            // end of the same block.
            IsReady = false;
            AppSettings.installedModules.Clear();

            AppSettings.deviceDataHandlerModule = null;
            AppSettings.activeModule =
                AppSettings.mainImageSelectorModule =
                AppSettings.serialNumberSelectorModule =
                AppSettings.timeZoneSelectorModule =
                AppSettings.propertiesRegistryModule =
                AppSettings.settingsLoggerModule =
                AppSettings.oleServerModule =
                AppSettings.processedAreaCalculationModule =
                AppSettings.informerModule =
                AppSettings.techControlModule = null;

            IsClosing = false;
        });

        AppSettings.progressBar.OLEText = MainWindow.BuildClientCountText(MainWindow.ActivationCounter);

        MainWindow.oleServerDockPanel = null;
        MainWindow.oleServerDocument = null;
        MainWindow.dockedBars.Clear();
        MainWindow.dockedChildBars.Clear();
        MainWindow.CloseActiveControl();

        // The dock manager is emptied and then initialized again so that the next scheme can dock
        // into it.
        MainWindow.dockManager.Clear();
        MainWindow.dockManager.ForceInitialize();

        // A collection runs only after the module, docking and scheme references above have been
        // released.
        GC.Collect();
    }

    #endregion
}
