/*
 * Adapts the shared scheme-loading hooks of the base settings constructor to the WinForms and
 * DevExpress shell. It finds module types in an assembly and creates instances of them. It gets
 * each module's panels and bar items and hosts them in a given parent, the classic control, or
 * dock panels matched by saved GUIDs, and it applies XML translations. Failures in module code are
 * logged and appended to a shared dictionary keyed by module, so loading goes on; the assembly
 * scan is the exception and rethrows. After a scheme loads, every module is notified in two
 * passes, then one-shot migrations move settings between modules and mark the scheme as modified.
 */
using AGInterfaces.UI;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.UI.Extenders;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI.Classes
{
  public partial class GlobalSettingsConstructor : AutoGRAPHShell.Classes.GlobalSettingsConstructor
  {
    /// <summary>
    /// Returns the shell UI assembly itself; the scan below compares other assemblies against it.
    /// </summary>
    public override Assembly GetCurrentExecutingAssembly()
    {
      return Assembly.GetExecutingAssembly();
    }
    public GlobalSettingsConstructor() { }

    /// <summary>
    /// Поулчить список доступных моуделей из сборки
    /// </summary>
    /// <param name="assembly"></param>
    /// <returns>Список доступных моделей из сборки</returns>
    public override List<ModuleClassInfo> GetAvailableModulesFromAssembly(Assembly assembly)
    {
      // Filled with one entry per type that passes every attribute check; types that fail a check
      // are logged and skipped, so the result can be empty.
      List<ModuleClassInfo> availableModules = new List<ModuleClassInfo>();

      // Types from other assemblies get one extra check below: a non-blank GroupName.
      bool isExternalAssembly = assembly != Assembly.GetExecutingAssembly();
      GlobalSettings.LogDebug("Поиск автозагружаемых модулей в сборке " + assembly.FullName);

      // Перебираем типы, реализующие интерфейс IAutoGRAPHModule
      foreach (Type type in assembly.GetTypes().Where(t => typeof(AGInterfaces.UI.IAutoGRAPHModule).IsAssignableFrom(t)))
      {
        // Any exception while one type is inspected is logged with the type and assembly names and
        // then rethrown, so one bad type ends the scan of the whole assembly and no partial list
        // is returned.
        try
        {
          // Получаем аттрибуты модуля
          AGInterfaces.ModuleInfoAttribute moduleInfoAttribute;

          // A module type without the attribute cannot be described to the shell, so it is skipped
          // rather than treated as an error that stops the scan.
          if ((moduleInfoAttribute = System.Attribute.GetCustomAttribute(type, typeof(AGInterfaces.ModuleInfoAttribute)) as AGInterfaces.ModuleInfoAttribute) == null)
          {
            GlobalSettings.LogError($"{type.FullName} не содержит аттрибутов ModuleInfo");
            continue;
          }
          // ModuleName must be non-blank, while GroupName and Description only need to be non-null
          // here, so empty strings pass for shell-internal types.
          if (string.IsNullOrWhiteSpace(moduleInfoAttribute.ModuleName) || moduleInfoAttribute.GroupName == null || moduleInfoAttribute.Description == null)
          {
            GlobalSettings.LogError($"{type.FullName} содержит неполные аттрибуты ModuleInfo");
            continue;
          }

          // A type from an external assembly whose GroupName is empty or whitespace is skipped,
          // even though it passed the null check above; the log text speaks of a PublicModule
          // flag, but the test is on GroupName.
          if (isExternalAssembly &&
              string.IsNullOrWhiteSpace(moduleInfoAttribute.GroupName))
          {
            GlobalSettings.LogError($"{type.FullName} не имеет флага PublicModule");
            continue;
          }

          // Starts from no flags and compares the type against a fixed set of built-in shell
          // modules. Each test is an exact type equality, so at most one flag is ever set, and any
          // other or external module keeps the value 0.
          ModuleType moduleTypeIdentifier = 0;
          if (type == typeof(AutoGRAPHShell.UI.Modules.MainImageSelector.MainImageSelector))
            moduleTypeIdentifier |= ModuleType.MainImageSelector;
          if (type == typeof(AutoGRAPHShell.UI.Modules.SerialNumberSelector.SerialNumberSelector))
            moduleTypeIdentifier |= ModuleType.SerialNumberSelector;
          if (type == typeof(AutoGRAPHShell.UI.Modules.TimeZoneSelector.TimeZoneSelector))
            moduleTypeIdentifier |= ModuleType.TimezoneSelector;
          if (type == typeof(AutoGRAPHShell.UI.Modules.PropertiesRegistry.PropertiesRegistry))
            moduleTypeIdentifier |= ModuleType.PropertiesRegistryModule;
          if (type == typeof(AutoGRAPHShell.UI.Modules.SettingsLogger.SettingsLogger))
            moduleTypeIdentifier |= ModuleType.SettingsLogger;
          if (type == typeof(AutoGRAPHShell.UI.Modules.OLEServer.OLEServer))
            moduleTypeIdentifier |= ModuleType.OLEServer;
          if (type == typeof(AutoGRAPHShell.UI.Modules.ProcessedAreaCalculation.ProcessedAreaCalculationModule))
            moduleTypeIdentifier |= ModuleType.ProcessedAreaCalculation;
          if (type == typeof(AutoGRAPHShell.UI.Modules.Informer.InformerModule))
            moduleTypeIdentifier |= ModuleType.Informer;
          if (type == typeof(AutoGRAPHShell.UI.Modules.TechControl.TechControlModule))
            moduleTypeIdentifier |= ModuleType.TechControl;
          if (type == typeof(AutoGRAPHShell.UI.Modules.DeviceDataHandler.DeviceDataHandler))
            moduleTypeIdentifier |= ModuleType.DeviceDataHandler;

          // Both the assembly the type came from and this shell UI assembly are stored with the
          // type info.
          availableModules.Add(
            new ModuleClassInfo(
              moduleInfoAttribute,
              moduleTypeIdentifier,
              type,
              assembly,
              Assembly.GetExecutingAssembly())
          );
        }
        catch (Exception ex)
        {
          // Logged here so the failing type is named before the exception is passed up to the
          // caller.
          GlobalSettings.LogError("Ошибка в модуле " + type.FullName + " из сборки " + assembly.FullName + ": " + ex.Message, ex, null);
          throw;
        }
      }

      return availableModules;
    }

    /// <summary>
    /// Создать экземпляр автозагружаемого модуля
    /// </summary>
    /// <param name="name">Имя модуля</param>
    /// <param name="moduleGuid">Идентификатор модуля</param>
    /// <param name="moduleInfo">Информация о классе модуля</param>
    /// <param name="parentModule">Родительский автозагружаемый модуль</param>
    /// <param name="securityStore">Адрес класса модуля</param>
    /// <param name="globalSettings">Глобальные настройки</param>
    /// <returns>Экземпляр автозагружаемого модуля</returns>
    protected override AutoGRAPHShell.InstalledModule CreateInstanceModule(
      string name, Guid moduleGuid, ModuleClassInfo moduleInfo, AutoGRAPHShell.InstalledModule parentModule, CustomSecurityStoreModule securityStore, AutoGRAPHShell.Classes.GlobalSettings globalSettings)
    {
      // Activator.CreateInstance needs a public parameterless constructor; any exception it throws
      // is not caught here and goes to the caller. The new object is then wrapped with its name,
      // GUID, parent, security store and settings in the UI-specific InstalledModule.
      IAutoGRAPHModule module = ((IAutoGRAPHModule)Activator.CreateInstance(moduleInfo.Type));
      return new AutoGRAPHShell.UI.Classes.InstalledModule(name,
                                                  moduleGuid,
                                                  module,
                                                  moduleInfo,
                                                  parentModule,
                                                  securityStore,
                                                  globalSettings);
    }

    /// <summary>
    /// Получить панели для элемента загрузки
    /// </summary>
    /// <param name="iModule">Элемент загрузки</param>
    /// <param name="exceptions">Контейнер для ошибок</param>
    /// <returns>Элементы управления модуля</returns>
    protected override object[] GetPanels(AutoGRAPHShell.InstalledModule iModule, Dictionary<AutoGRAPHShell.InstalledModule, string> exceptions)
    {
      // Stays null when the module throws, so callers get null both for a failure and for a module
      // that returns no controls.
      ModuleControl[] retVal = null;
      try
      {
        // Asks for the module's controls using its current common and individual settings and the
        // shell-wide control flags.
        retVal =
          ((IAutoGRAPHModule)iModule.Module).GetModuleControls((IAutoGRAPHShell)iModule.ShellProvider,
                                                               AGInterfaces.SettingsType.All,
                                                               AGInterfaces.ElementType.SelectedElement,
                                                               GlobalSettings.moduleControlsFlags,
                                                               iModule.CommonSettings,
                                                               iModule.IndividualSettings, null, null);
      }
      catch (Exception ex)
      {
        GlobalSettings.LogFatal("Модуль выбора управляемых объектов завершился с ошибкой: ",
          ex,
          iModule);
        // The same module can fail in several loading steps. The first error adds a key and later
        // errors are appended on a new line, so the dictionary holds one combined message per
        // module.
        if (exceptions.ContainsKey(iModule))
        {
          exceptions[iModule] += Environment.NewLine + ex.getExMessage();
        }
        else
        {
          exceptions.Add(iModule, ex.getExMessage());
        }
      }
      return retVal;
    }

    /// <summary>
    /// Действия с панелями, реализованные в наследнике
    /// </summary>
    protected override async Task SomeAction_Panels(
      AutoGRAPHShell.Classes.GlobalSettings globalSettings,
      Dictionary<AutoGRAPHShell.InstalledModule, string> exceptions,
      SchemeStoreModule               schemeStoreModule,
      CustomStoreModuleClass[]        schemeSchemeStoreClasses,
      CustomStoreModule[]             desktopDesktopIDStore,
      CustomStoreModule[]             desktopDesktopViewStore,
      Object                          parentControl,
      CustomStoreModule[]             schemeStoreModulesForAutoAdded,
      AutoGRAPHShell.InstalledModule  iModuleCore,
      Object[]                        panelsObj,
      CustomStoreModule               desktopModuleIDStore,
      AGInterfaces.IAutoGRAPHSettings[] prevCommonSettings,
      SchemeLoadingResult             loadingResult)
    {
      // Puts the module's controls into host panels, then fires its common-settings change and
      // auto-links device and geofence selector modules. The cast requires every module passed
      // here to be the UI-specific InstalledModule.
      var iModule = (InstalledModule)iModuleCore;
      // Entries that are not ModuleControl become null but keep their position, so panel index i
      // still matches index i of the saved GUID arrays and stored captions.
      ModuleControl[] panels = panelsObj.Select(e => e as ModuleControl).ToArray();

      // Only the first saved view-settings object is used for every panel of the module; with none
      // saved, controls get null.
      object viewSettings = iModule.ViewSettings != null && iModule.ViewSettings.Length >= 1 ? iModule.ViewSettings[0] : null;
      // Sized to all slots, including null ones, whose entries stay null.
      iModule.ModuleCaptions = new ModuleCaption[panels.Length];

      // Each control loads its settings before it is bound and placed in a panel below.
      foreach (var control in panels.Where(e => e != null))
        control.GetSettings(iModule.ShellProvider, viewSettings, AGInterfaces.ElementType.SingleElement, Guid.Empty, null);

      var captions = schemeStoreModule?.ModuleControlsCaption;
      var savedGuids = desktopModuleIDStore?.ModuleControlsID;
      var fullScreenGuids = desktopModuleIDStore?.FSModuleControlsID;

      // In classic-menu mode the saved panel GUIDs are kept on the main window per module instead
      // of being matched to dock panels here.
      if (AppStartup.MainWindow.classicControl != null)
      {
        if (savedGuids != null)
          AppStartup.MainWindow.desktopModuleIDstore.Add(iModule, savedGuids);
        if (fullScreenGuids != null)
          AppStartup.MainWindow.desktopModuleFSIDstore.Add(iModule, fullScreenGuids);
      }

      for (int panelIndex = 0; panelIndex < panels.Length; panelIndex++)
      {
        var control = panels[panelIndex];
        if (control == null) continue;

        // Binds the control to the same view-settings object it was just given.
        control.bs.DataSource = viewSettings;
        // Returns a caption even when no host panel could be found or created, so every non-null
        // control gets an entry in ModuleCaptions.
        var caption = AddContrl(panelIndex
          , parentControl as Control
          , iModule
          , control
          , savedGuids
          , fullScreenGuids
          , captions
          , loadingResult
          );
        iModule.ModuleCaptions[panelIndex] = caption;
      }

      try
      {
        // The previous common settings are wrapped so the module can compare old and new values
        // during the change notification.
        PrevSettingsDelegatesShell prev = new PrevSettingsDelegatesShell(
            iModule,
            prevCommonSettings,
            null,
            globalSettings);

        iModule.Module.FireChanges(
          iModule.ShellProvider,
          AGInterfaces.SettingsType.CommonSettings,
          AGInterfaces.ElementType.SelectedElement,
          prev,
          Guid.Empty);
      }
      catch (Exception ex)
      {
        // A failure here is recorded, but the auto-linking below still runs.
        GlobalSettings.LogFatal("Ошибка во время OnAfterLinkedModuleActivated метода в модуле ", ex, iModule);
        if (exceptions.ContainsKey(iModule))
        {
          exceptions[iModule] += Environment.NewLine + ex.getExMessage();
        }
        else
        {
          exceptions.Add(iModule, ex.getExMessage());
        }
      }

      // Создание и Инициализация модуля выбора устройства в связке с модулями-получателями координат
      if (iModule.CanLinkTo(typeof(AGInterfaces.IDeviceSelector)))
      {
        // Takes the first device-selector container found among the module's controls; with none,
        // no device selector is linked.
        DeviceSelectorControl devSel = AutoGRAPHShell.UI.Extenders.OtherExtenders.getModuleContainers<DeviceSelectorControl>(iModule)?.FirstOrDefault();

        if (devSel != null)
        {
          ModuleClassInfo mci = availableModules.FirstOrDefault(e => e.Type == typeof(AutoGRAPHShell.UI.Modules.ElementSelector.DeviceSelector));

          if (mci != null)
          {
            // The auto-added module is stored under the host name joined to the selector type
            // name, for example host "A" and type name "B" give "A->B", which is how its saved
            // settings are found again.
            string depConName = iModule.Name + "->" + mci.TypeName;

            CustomStoreModule csm = schemeStoreModulesForAutoAdded?.FirstOrDefault(e => e.ModuleName == depConName);

            // Null when there is no store entry with that name or it has no saved settings, in
            // which case default settings are built from the container's view options.
            var modDevIndSetings = csm?.NewSettings?.Select(e => e.Settings).ToArray();

            if (modDevIndSetings == null)
            {
              modDevIndSetings =
              new AGInterfaces.IAutoGRAPHSettings[]
              {
                new AutoGRAPHShell.Modules.ElementSelector.ModDevIndSettings(devSel.ViewOptions.Root,
                                                    devSel.ViewOptions.CheckBoxes,
                                                    devSel.ViewOptions.Number,
                                                    devSel.ViewOptions.SerialNo,
                                                    devSel.ViewOptions.Receiving,
                                                    devSel.ViewOptions.Message,
                                                    devSel.ViewOptions.OnlineIndicator,
                                                    devSel.ViewOptions.InaccessibleDevices,
                                                    devSel.ViewOptions.DataSources,
                                                    devSel.ViewOptions.Identifier)
              };
            }
            // Saved settings are overwritten with the container's current view options, so options
            // set on the container win over stored ones; settings that were just built get the
            // same values again.
            if (modDevIndSetings.Length > 0 && modDevIndSetings[0] is AutoGRAPHShell.Modules.ElementSelector.ModDevIndSettings)
            {
              ((AutoGRAPHShell.Modules.ElementSelector.ModDevIndSettings)modDevIndSetings[0])
                                              .applyViewOptions(devSel.ViewOptions.Root,
                                                    devSel.ViewOptions.CheckBoxes,
                                                    devSel.ViewOptions.Number,
                                                    devSel.ViewOptions.SerialNo,
                                                    devSel.ViewOptions.Receiving,
                                                    devSel.ViewOptions.Message,
                                                    devSel.ViewOptions.OnlineIndicator,
                                                    devSel.ViewOptions.InaccessibleDevices,
                                                    devSel.ViewOptions.DataSources,
                                                    devSel.ViewOptions.Identifier);
            }

            // Installs the selector module as a child of this module and hosts it in the
            // container, with the chosen individual settings.
            var moduleDev = await installModuleAsync(globalSettings,
                                               mci,
                                               exceptions,
                                               schemeSchemeStoreClasses,
                                               desktopDesktopIDStore,
                                               desktopDesktopViewStore,
                                               null,
                                               iModule,
                                               devSel,
                                               modDevIndSetings);

            // A null result, for example after a failed install, adds no link.
            if (moduleDev != null) iModule.AddAutoLink(moduleDev);
          }
        }
      }

      if (iModule.CanLinkTo(typeof(AGInterfaces.IGeoFenceSelector)))
      {
        // Linking is the same as for devices, except the geofence selector always gets freshly
        // built settings from the container, and no saved settings are looked up.
        GeoFenceSelectorControl geoFence = AutoGRAPHShell.UI.Extenders.OtherExtenders.getModuleContainers<GeoFenceSelectorControl>(iModule)?.FirstOrDefault();

        if (geoFence != null)
        {
          var mci = availableModules.FirstOrDefault(e => e.Type == typeof(AutoGRAPHShell.UI.Modules.ElementSelector.GeoFenceSelector));

          if (mci != null)
          {
            var moduleGeof = await installModuleAsync(globalSettings,
                                               mci,
                                               exceptions,
                                               schemeSchemeStoreClasses,
                                               desktopDesktopIDStore,
                                               desktopDesktopViewStore,
                                               null,
                                               iModule,
                                               geoFence,
                                               new AGInterfaces.IAutoGRAPHSettings[]
                                               {
                                                new AutoGRAPHShell.Modules.ElementSelector.ModIndSettings(geoFence.ViewOptions.Root,
                            geoFence.ViewOptions.CheckBoxes,
                            geoFence.ViewOptions.Identifier,
                            geoFence.ViewOptions.Square,
                            geoFence.ViewOptions.Perimeter)
                                               });

            if (moduleGeof != null) iModule.AddAutoLink(moduleGeof);
          }
        }
      }

      // Must run after every AddAutoLink call above, so the links added in this method are
      // included.
      iModule.CreateAutoLinkedModulesArray();
    }

    private ModuleCaption AddContrl(int      moduleIndex
                             ,Control  parentGC
                             ,InstalledModule iModuleCore
                             ,ModuleControl moduleControlCore
                             ,Guid[]   savedGuids
                             ,Guid[]   fullScreenGuids
                             ,AGInterfaces.StoreMultiCaption[] captions
                             ,SchemeLoadingResult loadingResult
                            )
    {
      // The saved panel GUID is picked by the control's index; a missing array or a shorter one
      // gives Guid.Empty, which makes AddPanelControl create a new panel.
      var panel =
        AddPanelControl(parentGC,
                        iModuleCore,
                        moduleControlCore,
                        savedGuids != null && moduleIndex < savedGuids.Length ? savedGuids[moduleIndex] : Guid.Empty
                        , loadingResult
                        );

      // The full-screen panel is matched the same way, by index into its own GUID array.
      var mySavedGuid = fullScreenGuids != null && moduleIndex < fullScreenGuids.Length ? fullScreenGuids[moduleIndex] : Guid.Empty;

      var fullScreenPanel = FindDockPanel(mySavedGuid);
      var caption = new ModuleCaption(iModuleCore,
                                      moduleControlCore,
                                      panel,
                                      fullScreenPanel,
                                      moduleIndex);

      // Stored captions only apply when one exists at this index; full-screen display is on only
      // when the stored item is a StorePanel with its flag set.
      if (captions != null && moduleIndex < captions.Length)
      {
        caption.LoadMultiCaption(captions[moduleIndex]);
        caption.HostedControl.ShowInFullScreen = captions[moduleIndex] is AGInterfaces.StorePanel && ((AGInterfaces.StorePanel)captions[moduleIndex]).ShowInFullScreen;
      }

      // With no host panel the control is not placed anywhere, but its caption is still returned.
      if (panel != null)
      {
        moduleControlCore.Dock = DockStyle.Fill;
        moduleControlCore.RightToLeft = AppStartup.MainWindow.RightToLeft;
        if (panel is DockPanel)
        {
          // A panel that floats and is not docked as a tabbed document is disabled here.
          if (((DockPanel)panel).Dock == DockingStyle.Float && !((DockPanel)panel).DockedAsTabbedDocument)
            panel.Enabled = false;

          // While the debug console exists, the module name is appended to the title so the panel
          // can be traced to its module.
          panel.Text = (AppStartup.DebugConsole == null) ? caption.Caption : caption.Caption + " (Ref: " + iModuleCore.Name;
        }
        panel.Controls.Add(moduleControlCore);
        moduleControlCore.BringToFront();
        moduleControlCore.Refresh();
        if (panel is DockPanel)
        {
          DockPanel panDockPanD = (DockPanel)panel;
          panDockPanD.Options.FloatOnDblClick = false;
          panDockPanD.Options.ShowMaximizeButton = false;
          panDockPanD.TabsPosition = TabsPosition.Top;

          // Only dock panels get a main-window menu item; panels from a parent or the classic
          // control do not.
          caption.SiteComponent = AppStartup.MainWindow.createToolStripMenuItem(caption, 0);

          panel.Paint += new PaintEventHandler(AppStartup.PaintPanelTag);
        }
      }
      return caption;
    }

    /// <summary>
    /// Добавить панель
    /// </summary>
    /// <param name="parent">Родительский элемент; если задан, он и возвращается</param>
    /// <param name="iModule">Элемент загрузки</param>
    /// <param name="moduleControl">Элемент управления</param>
    /// <param name="savedGuid">Сохраненный GUID панели из параметров</param>
    /// <param name="loadingResult">Результат загрузки схемы</param>
    /// <returns>Панель или null, если панель не удалось создать</returns>
    private static Control AddPanelControl(
      Control parent, InstalledModule iModule, ModuleControl moduleControl,
      Guid savedGuid, SchemeLoadingResult loadingResult)
    {
      // The panel is chosen in a fixed order: the explicit parent, then the classic control in
      // classic mode, then an existing dock panel with the saved GUID, then a new floating panel.
      Control res = null;
      if (parent != null)
        return parent;

      if (AppStartup.MainWindow.classicControl != null)
        return AppStartup.MainWindow.classicControl.GetModulePanel(iModule);

      if (savedGuid != Guid.Empty)
      {
        // Only panels whose Count is zero can match, and the first one with that ID is used.
        var found = AppStartup.MainWindow.dockManager.Panels.FirstOrDefault(p => p.Count == 0 && p.ID == savedGuid);
        if (found != null)
        {
          res = found;
        }
        else
        {
          AutoGRAPHShell.Classes.GlobalSettings.LogInfo(string.Format("Функция AddPanelControl не нашла панель к модулю {0}, тип {1} mySavedGuid {2}",
                                                                      iModule.Name, moduleControl.GetType()?.Name, savedGuid));
        }
      }

      if (res == null)
      {
        AutoGRAPHShell.Classes.GlobalSettings.LogInfo("Функция AddPanelControl создает панель к модулю " + iModule.Name
                                                               + ", тип " + moduleControl.GetType()?.Name);
        // A new floating dock panel is created when no GUID was saved or no panel matched it.
        res = AppStartup.MainWindow.dockManager.AddPanel(DockingStyle.Float);
        if (res != null)
        {
          DockPanel panD = (DockPanel)res;
          // Reusing the saved GUID lets this panel be matched again the next time the layout is
          // loaded.
          if (savedGuid != Guid.Empty)
            panD.ID = savedGuid;
          // Adds the panel's frame to the control's size. For example, a 400x300 control in a
          // 420x340 panel whose container is 400x300 gives a 420x340 float size.
          panD.FloatSize = moduleControl.Size + res.Size - panD.ControlContainer.Size;
          panD.FloatLocation = DockPanelExtensions.GetFloatingPanelLocation(panD);
          panD.Visible = moduleControl.DefaultVisible;
          // These flags tell the caller that a panel had to be added, or that one could not be
          // created.
          loadingResult.AnyPanelAdded = true;
        }
        else
        {
          loadingResult.OpeningAborted = true;
        }
      }
      return res;
    }

    /// <summary>
    /// Найти панель полноэкранного режима по GUID
    /// </summary>
    /// <param name="id">GUID панели</param>
    /// <returns>null, если панель не найдена</returns>
    private static Control FindDockPanel(Guid id)
    {
      // Guid.Empty means nothing was saved, so no search is done. Otherwise only panels of the
      // full-screen window with a Count of zero are searched.
      if (id == Guid.Empty) return null;
      var dockManager = AppStartup.FullScreenWindow.dockManager;
      var panel = dockManager.Panels.FirstOrDefault(p => p.Count == 0 && p.ID == id);
      return panel;
    }

    /// <summary>
    /// Обработать контэйнеры, содержащие панельки модулей
    /// </summary>
    /// <param name="xmlElement">Секция XML, выбранная для модуля</param>
    /// <param name="panels">Элементы управления модуля</param>
    protected override void TranslatePanels(System.Xml.XmlElement xmlElement, object[] panels)
    {
      // With no XML section, or no controls, nothing is translated.
      if (xmlElement == null) { return; }

      if (panels == null || !panels.Any()) return;

      foreach (var item in panels.Where(e => e != null))
      {
        var control = item as ModuleControl;
        if (control != null)
        {
          // Each control's texts come from the child node named after its type name; when no such
          // node exists, null is passed on.
          System.Xml.XmlElement xmlControl = xmlElement.SelectSingleNode(control.GetType().Name) as System.Xml.XmlElement;
          TranslateExtendersUi.ApplyFormTranslation(control, xmlControl, false);
        }
      }
    }

    /// <summary>
    /// Обработать контэйнеры, содержащие надписи модулей
    /// </summary>
    /// <param name="xmlElement"></param>
    /// <param name="module">Модуль</param>
    protected override void TranslateFields(System.Xml.XmlElement xmlElement, AGInterfaces.IAutoGRAPHModule module)
    {
      // Applies the XML section to the module's fields through reflection, using the
      // "ID_ModuleInfo_" prefix.
      if (xmlElement != null)
        TranslateExtendersUi.ApplyReflectedFields(xmlElement, module, "ID_ModuleInfo_");
    }

    /// <summary>
    /// Создать элементы меню модуля и добавить в бар
    /// </summary>
    /// <param name="iModuleCore">Загружаемый модуль</param>
    /// <param name="exceptions">Список ошибок</param>
    /// <param name="moduleDesktopStore">Хранилище модуля схемы</param>
    protected override void CreateBarItems(AutoGRAPHShell.InstalledModule iModuleCore, ref Dictionary<AutoGRAPHShell.InstalledModule, string> exceptions, CustomStoreModule moduleDesktopStore)
    {
      var iModule = (InstalledModule)iModuleCore;
      // Only top-level modules get a toolbar; modules installed under a parent, such as
      // auto-linked selectors, are skipped.
      if (iModule.parentModule != null) return;

      var barMenus = iModule.Module as IBarItems;
      if (barMenus == null) return;

      BarManager barManager = AppStartup.MainWindow.barManager;

      AGBarItem[] barItems = null;
      try
      {
        // Passes the highest GroupIndex already in the bar manager. If there is no
        // BarBaseButtonItem, Max throws, and that error is recorded like any other, so no bar is
        // built.
        barItems = barMenus.GetModuleBarItems((IAutoGRAPHShell)iModule.ShellProvider, GlobalSettings.moduleControlsFlags,
          barManager.Items.OfType<BarBaseButtonItem>().Max(e => e.GroupIndex));
        // The handler is subscribed only after the module has returned its items without throwing.
        barMenus.BarItemsChanged += OnBarItemsChanged;
      }
      catch (Exception ex)
      {
        GlobalSettings.LogFatal("Модуль генерации элементов меню завершился с ошибкой: ", ex, iModule);
        if (exceptions.ContainsKey(iModule))
        {
          exceptions[iModule] += Environment.NewLine + ex.getExMessage();
        }
        else
        {
          exceptions.Add(iModule, ex.getExMessage());
        }
      }

      // With no items, either from an error or from the module, no bar is built.
      if (barItems == null) return;
      var controlBar = AppStartup.MainWindow.controlBar;
      var savedBar = moduleDesktopStore != null ? moduleDesktopStore.Bar : null;
      // A module with no saved bar position uses the default bar position and moves the control
      // bar one column on.
      if (savedBar == null)
      {
        savedBar = AppStartup.MainWindow.defaultBarStore;
        controlBar.DockCol++;
      }
      // BeginUpdate and EndUpdate bracket the whole bar setup, so the manager applies it in one
      // step.
      barManager.BeginUpdate();
      iModule.ShellBar = new Bar
      {
        BarName = iModule.Name,
        Text = iModule.Caption,
        CanDockStyle = controlBar.CanDockStyle,
        DockStyle = savedBar.DockStyle,
        DockCol = savedBar.DockCol,
        DockRow = savedBar.DockRow,
        Offset = savedBar.Offset,
        Visible = AppStartup.MainWindow.barSettings.showControlBars,
        Tag = iModule
      };
      // The bar is tagged with its module and shown or made draggable according to the main
      // window's bar settings.
      iModule.ShellBar.OptionsBar.AllowQuickCustomization = false;
      iModule.ShellBar.OptionsBar.DrawDragBorder = AppStartup.MainWindow.barSettings.dragControlBars;
      // Item texts are translated before the main window prepares the items and the bar is added.
      if (iModule.ModuleInfo.xmlElement != null)
        TranslateExtendersUi.ApplyBarItems(iModule.ModuleInfo.xmlElement, barItems);

      AppStartup.MainWindow.prepareBarsAndItems(iModule, barItems, null, null);
      barManager.Bars.Add(iModule.ShellBar);
      barManager.EndUpdate();
    }

    /// <summary>
    /// Обработать изменившиеся элементы схемы
    /// </summary>
    /// <param name="globalSettings">Глобальные настройки</param>
    /// <param name="changedElementsContainer">Контэйнер изменившихся устройств и геозон</param>
    private void ProcessChangedElements(GlobalSettings globalSettings, AutoGRAPHShell.Classes.ChangedElementsContainer changedElementsContainer)
    {
      // Runs the one-shot migrations in a fixed order. Each changes data only when old-format
      // settings are still present, so running it again on migrated data changes nothing. Changed
      // device and geofence GUIDs are added to the container's sets.
      MoveFieldsProcessingUnits(globalSettings);
      ProcessGeoFenceSettings(globalSettings, changedElementsContainer.ChangedGeoFences);
      MoveNamedModuleSettings(globalSettings, changedElementsContainer.ChangedDevices);
      ProcessDeviceSelectorGrouping(globalSettings);
    }

    /// <summary>
    /// Перенести группировку устройств из ModDevIndSettings в ModDevComSettings
    /// </summary>
    /// <param name="globalSettings">Глобальные настройки</param>
    private void ProcessDeviceSelectorGrouping(GlobalSettings globalSettings)
    {
      // Uses the first device selector's first common settings as the single place for groups; if
      // there is no selector, or that object has a different type, nothing moves.
      var deviceSelectorModules = globalSettings.installedModules.Where(e => e.Module is AutoGRAPHShell.UI.Modules.ElementSelector.DeviceSelector).ToList();
      if (deviceSelectorModules.Count == 0)
        return;

      var deviceSelector = deviceSelectorModules[0].CommonSettings[0] as AutoGRAPHShell.Modules.ElementSelector.ModDevComSettings;
      if (deviceSelector == null)
        return;

      var groupsList = new List<AutoGRAPHShell.Modules.ElementSelector.GroupItem>();
      bool anyIndSettings = false;
      // Groups from all device selectors are merged in order, and each source list is cleared so
      // later runs find nothing to move.
      foreach (var module in deviceSelectorModules)
      {
        var settings = module.IndividualSettings?[0] as AutoGRAPHShell.Modules.ElementSelector.ModDevIndSettings;
        if (settings != null && settings.groupsList != null)
        {
          groupsList.AddRange(settings.groupsList);
          settings.groupsList = null;
          anyIndSettings = true;
        }
      }
      // Existing common groups are replaced only when at least one selector still had individual
      // groups.
      if (!anyIndSettings)
        return;

      deviceSelector.groupsList = groupsList;

      // Each selector rebuilds its grouping from the merged list before the scheme is marked as
      // modified.
      foreach (var module in deviceSelectorModules)
        (module.Module as AutoGRAPHShell.UI.Modules.ElementSelector.DeviceSelector).UpdateGrouping(module.ShellProvider);

      globalSettings.CurrentScheme.WasModified = true;
    }

    /// <summary>
    /// Перенести индивидуальные настройки модулей "КУГ" в корневую группу устройств
    /// </summary>
    /// <param name="globalSettings">Глобальные настройки</param>
    /// <param name="deviceIds">Изменившиеся элементы</param>
    private void MoveNamedModuleSettings(GlobalSettings globalSettings, HashSet<Guid> deviceIds)
    {
      // Each module named "КУГ" that still has individual settings moves them into the group
      // settings of the root device node, the first node whose Parent is null.
      foreach (var module in globalSettings.installedModules.Where(e => e.Name == "КУГ"))
      {
        if (module.IndividualSettings == null) continue;
        var moduleSettings = module.IndividualSettings;

        var devSel = globalSettings.Devices.Nodes.FirstOrDefault(e => e.Parent == null);
        if (devSel == null) continue;
        try
        {
          var groupSettings = devSel.GrpIndSettings.Settings;
          // Existing settings for the module in that group are updated; otherwise they are added
          // with -1 passed as the last argument.
          if (groupSettings != null &&
              groupSettings.ContainsKey(module))
            devSel.GrpIndSettings.updateSettings(module, moduleSettings);
          else
            devSel.GrpIndSettings.addSettings(module, moduleSettings, -1);

          // Cleared so the move happens once, and the root node's GUID is recorded as changed.
          module.IndividualSettings = null;

          globalSettings.CurrentScheme.WasModified = true;
          deviceIds.Add(devSel.GUID);
          AutoGRAPHShell.Classes.GlobalSettings.LogInfo("Обновлен ModuleIndSettings");
        }
        catch (Exception ex)
        {
          GlobalSettings.LogError("Модуль выбора group infos завершился с ошибкой: ", ex, null);
        }
      }
    }

    /// <summary>
    /// Перенести единицы измерения из модуля обработки полей в модуль расчета обработанной площади
    /// </summary>
    /// <param name="globalSettings">Глобальные настройки</param>
    private void MoveFieldsProcessingUnits(GlobalSettings globalSettings)
    {
      // Uses the first installed module that implements IFieldsProcessing; without one, or without
      // an area-calculation module, nothing moves.
      var fieldsProcessing = globalSettings.installedModules
        .Select(e => e.Module)
        .FirstOrDefault(e => e is AGInterfaces.IFieldsProcessing) as AGInterfaces.IFieldsProcessing;
      if (fieldsProcessing == null) return;

      var areaCalculation = globalSettings.processedAreaCalculationModule.Module as AGInterfaces.IProcessedAreaCalculation;
      if (areaCalculation == null) return;

      // For each element key, non-empty units move to the area module and the source is set to
      // null, so a second run finds nothing to move.
      foreach (var element in globalSettings.Implements.ElementGuids)
      {
        var elementId = element.Key;
        var units = fieldsProcessing.GetUnits(elementId);
        if (units != null && units.Any())
        {
          areaCalculation.SetUnits(elementId, units);
          fieldsProcessing.SetUnits(elementId, null);
        }
      }
    }

    /// <summary>
    /// Перенести настройки фиксации геозон в реестр свойств и рассчитать площадь и периметр геозон
    /// </summary>
    /// <param name="globalSettings">Глобальные настройки</param>
    /// <param name="geoFenceIds">Изменившиеся геозоны</param>
    private void ProcessGeoFenceSettings(GlobalSettings globalSettings, HashSet<Guid> geoFenceIds)
    {
      // The device-data-handler and properties-registry modules are found through the application
      // settings, while the geofence nodes come from the settings passed in.
      var deviceDataHandlerModule = (InstalledModule)AppStartup.AppSettings.installedModules
        .FirstOrDefault(module => module.Module is AGInterfaces.IDeviceDataHandler);
      var propertiesRegistryModule = (InstalledModule)AppStartup.AppSettings.propertiesRegistryModule;
      // These flags make each warning appear at most once per call, however many geofences are
      // migrated.
      var fixingLogged = false;
      var areaLogged = false;

      if (deviceDataHandlerModule == null) return;

      foreach (var geoNode in globalSettings.GeoFences.Nodes)
      {
        // Fixing settings are read from the node's group common settings for the
        // device-data-handler module.
        var settings = (AGInterfaces.IAutoGRAPHSettings[])geoNode.GrpComSettings.getSettings(deviceDataHandlerModule);
        if (settings != null)
        {
          var geofCache = settings.FirstOrDefault(e => e is AutoGRAPHShell.Modules.DeviceDataHandler.GFFixingSettings) as AutoGRAPHShell.Modules.DeviceDataHandler.GFFixingSettings;
          // A fixation time of -666 marks a node whose values were already moved, so it is
          // skipped; after the move the same value is written back.
          if (geofCache != null && geofCache.fixationTime != -666)
          {
            // The check days and the fixation time become two geofence registry properties,
            // "ГРУПП" of group type and "ФИКСАЦИЯ" of integer type.
            var propGRUP = new AGInterfaces.RegistryProperty("ГРУПП");
            propGRUP.type = AGInterfaces.PropType.group;
            propGRUP.value = geofCache.checkDays;
            AppStartup.AppSettings.SetProps(
              AGInterfaces.ElementType.GeoFence,
              geoNode.GUID,
              AGInterfaces.ElementType.SingleElement,
              propGRUP,
              true,
              default(DateTime));
            var propFIJO = new AGInterfaces.RegistryProperty("ФИКСАЦИЯ");
            propFIJO.type = AGInterfaces.PropType.integer;
            propFIJO.value = geofCache.fixationTime;
            AppStartup.AppSettings.SetProps(
              AGInterfaces.ElementType.GeoFence,
              geoNode.GUID,
              AGInterfaces.ElementType.SingleElement,
              propFIJO,
              true,
              default(DateTime));
            geofCache.fixationTime = -666;
            globalSettings.CurrentScheme.WasModified = true;
            geoFenceIds.Add(geoNode.GUID);
            if (!fixingLogged)
            {
              fixingLogged = true;
              AutoGRAPHShell.Classes.GlobalSettings.LogWarn("Удаление геозон из настроек автоматы");
            }
          }
        }
        // Area and perimeter are only calculated for geofences that have cached geometry.
        if (geoNode.geoCache == null) continue;

        var moduleIndk = (AGInterfaces.IAutoGRAPHSettings[])geoNode.GrpComSettings.getSettings(propertiesRegistryModule);
        // Nodes whose registry settings already have both read-only geometry properties are
        // skipped, so existing values are kept.
        if (moduleIndk != null && moduleIndk.Length >= 1 && HasAreaProperties(moduleIndk))
          continue;

        var calc = AutoGRAPHShell.Modules.ProcessedAreaCalculation.ProcessedAreaCalculationHybrid.CalculateSquarePerimeter(
          geoNode.geoCache.GetKMLObject(geoNode.Name, null, geoNode.GUID));
        // A result of zero area and zero perimeter is not stored, and the node is not marked as
        // changed.
        if (calc.Item1 == 0 && calc.Item2 == 0) continue;
        AppStartup.AppSettings.SetAreaProps(
          AGInterfaces.ElementType.GeoFence,
          geoNode.GUID,
          AGInterfaces.ElementType.SingleElement,
          calc,
          true,
          default(DateTime));
        globalSettings.CurrentScheme.WasModified = true;
        geoFenceIds.Add(geoNode.GUID);
        if (!areaLogged)
        {
          areaLogged = true;
          AutoGRAPHShell.Classes.GlobalSettings.LogWarn("Обновлен degfContentGeof");
        }
      }
    }

    /// <summary>
    /// Проверить, заданы ли в реестре свойств площадь и периметр геозоны
    /// </summary>
    /// <param name="settings">Настройки реестра свойств геозоны</param>
    /// <returns>true, если оба свойства заданы</returns>
    private bool HasAreaProperties(AGInterfaces.IAutoGRAPHSettings[] settings)
    {
      // The first settings object must be the properties-registry GrpComSettings, or the cast
      // throws.
      var comSettings = (AutoGRAPHShell.Modules.PropertiesRegistry.GrpComSettings)settings[0];
      var properties = comSettings != null ? comSettings.properties : null;
      if (properties == null) return false;

      // A read-only "Геометрия" directory must exist, and exactly two read-only children named
      // "Площадь" or "Периметр" must sit under it for the result to be true.
      var parentProperty = properties.FirstOrDefault(p => p.name == "Геометрия" && p.IsReadOnly && p.IsDirectory);
      if (parentProperty == null) return false;

      return properties.Count(p => (p.name == "Площадь" || p.name == "Периметр")
                                   && p.IsReadOnly
                                   && p.ParentID == parentProperty.ID) == 2;
    }

    /// <summary>
    /// Загрузить настройки вида отображения элемента
    /// </summary>
    /// <param name="iModule">Модуль</param>
    /// <param name="name">Имя модуля</param>
    /// <param name="loadingResult"></param>
    /// <param name="moduleDesktopViewStore">Сохранненые настройки</param>
    /// <param name="exceptions">Список ошибок</param>
    /// <param name="outToLog">Вывести отладочную информацию в лог</param>
    protected override void LoadViewSettings(AutoGRAPHShell.InstalledModule iModule, string name, SchemeLoadingResult loadingResult, CustomStoreModule moduleDesktopViewStore, Dictionary<AutoGRAPHShell.InstalledModule, string> exceptions, bool outToLog)
    {
      // Null when there is no view store or no saved settings, which leads to the default-settings
      // branch.
      iModule.ViewSettings =
        moduleDesktopViewStore?.NewSettings?.Select(e => e.Settings).ToArray();
      if (iModule.ViewSettings != null && iModule.ViewSettings.GetType() != typeof(object))
      {
        try
        {
          // Validation messages are only collected when logging was asked for; each one is then
          // written as a warning.
          var infoInTheLog = outToLog ? new List<string>() : null;
          var info =
            iModule.Module.SettingsObjectValidate(
              iModule.ShellProvider,
              iModule.ViewSettings,
              infoInTheLog,
              Guid.Empty);

          if (infoInTheLog != null)
            foreach (var item in infoInTheLog)
              GlobalSettings.LogWarn(item);

          // The module's validated array replaces the loaded one. If validation throws, the loaded
          // array is kept and the error is recorded.
          iModule.ViewSettings = info.settingsArray;
          // A module that needs recompiling for compatibility sets the flag on the whole loading
          // result.
          if (info.needRecompile)
          {
            loadingResult.Recompiling = true;
            GlobalSettings.LogWarn("Зарегистрирована рекомпиляция модуля " + name + " (совместимость)");
          }
        }
        catch (Exception ex)
        {
          GlobalSettings.LogFatal("Ошибка во время проверки настроек", ex, iModule);
          if (exceptions.ContainsKey(iModule))
          {
            exceptions[iModule] += Environment.NewLine + ex.getExMessage();
          }
          else
          {
            exceptions.Add(iModule, ex.getExMessage());
          }
        }
      }
      else
      {
        try
        {
          // Without saved settings, the module's own defaults are used; an error here leaves
          // ViewSettings null.
          iModule.ViewSettings =
            iModule.Module.GetSettingsObject(
              iModule.ShellProvider,
              AGInterfaces.SettingsType.All,
              AGInterfaces.ElementType.SelectedElement);
        }
        catch (Exception ex)
        {
          GlobalSettings.LogFatal("Ошибка во время попытки загрузить дефолтные настрйки", ex, iModule);
          if (exceptions.ContainsKey(iModule))
          {
            exceptions[iModule] += Environment.NewLine + ex.getExMessage();
          }
          else
          {
            exceptions.Add(iModule, ex.getExMessage());
          }
        }
      }
    }

    /// <summary>
    /// Вывод сообщения об ошибке
    /// </summary>
    /// <param name="str"></param>
    protected override void HandleException(string str)
    {
      // Shows the text in an error message box titled with the localized application name.
      XtraMessageBox.Show(str, AppStartup.AppSettings.GetLocalizedApplicationName(), MessageBoxButtons.OK, MessageBoxIcon.Error);
    }

    /// <summary>
    /// OLE инициализация
    /// </summary>
    protected override void OleInitialization()
    {
      // The pending flag is set before deferred events are raised.
      AppStartup.RaisePending = true;
      AppStartup.RaiseDeferredEvents();
    }

    /// <summary>
    /// Вывод классических меню 
    /// </summary>
    protected override void RestoreClassicMenu()
    {
      // Classic menus are reset and then restored, only when the main window uses the classic
      // control.
      if (AppStartup.MainWindow.classicControl != null)
      {
        AppStartup.MainWindow.resetClassicMenu();
        AppStartup.MainWindow.restoreClassicMenu();
      }
    }

    protected override void ExtraPartLoadScheme(
      AutoGRAPHShell.Classes.GlobalSettings   newGlobalSettings,
      SchemeLoadingResult                     loadingResult,
      Dictionary<AutoGRAPHShell.InstalledModule, string> exceptions,
      List<AutoGRAPHShell.InstalledModule>    linkFiredModules,
      AutoGRAPHShell.Classes.ChangedElementsContainer changedElementsContainer)
    {
      // OR keeps a recompile already requested during loading.
      loadingResult.Recompiling = loadingResult.Recompiling | ProcessMainImageModule(newGlobalSettings, changedElementsContainer.ChangedGeoFences);

      // The first pass sends scheme-settings changes to every module, including auto-added ones.
      // Each module gets one call per element type, so it can refresh selected elements, devices,
      // geofences, both group kinds and units.
      foreach (var module in newGlobalSettings.GetModulesIncludesAutoAdded())
      {
        var iModule = (InstalledModule)module;
        try
        {
          AGInterfaces.SettingsType settingsTypes = AGInterfaces.SettingsType.SchemeSettings;

          // For example, a link-fired module in a scheme with a main image selector gets
          // SchemeSettings, SelectedElementSettings and MainImageSelected together.
          if (linkFiredModules.Contains(iModule))
            settingsTypes |= AGInterfaces.SettingsType.SelectedElementSettings;

          if (newGlobalSettings.mainImageSelectorModule != null)
            settingsTypes |= AGInterfaces.SettingsType.MainImageSelected;

          iModule.FireChanges(settingsTypes, AGInterfaces.ElementType.SelectedElement);
          iModule.FireChanges(AGInterfaces.SettingsType.SchemeSettings, AGInterfaces.ElementType.Device);
          iModule.FireChanges(AGInterfaces.SettingsType.SchemeSettings, AGInterfaces.ElementType.GeoFence);
          iModule.FireChanges(AGInterfaces.SettingsType.SchemeSettings, AGInterfaces.ElementType.DevGroup);
          iModule.FireChanges(AGInterfaces.SettingsType.SchemeSettings, AGInterfaces.ElementType.GeoGroup);
          iModule.FireChanges(AGInterfaces.SettingsType.SchemeSettings, AGInterfaces.ElementType.Unit);
        }
        catch (Exception ex)
        {
          GlobalSettings.LogFatal("Ошибка во время FireChanges метода в модуле ", ex, iModule);
          if (exceptions.ContainsKey(iModule))
          {
            exceptions[iModule] += Environment.NewLine + ex.getExMessage();
          }
          else
          {
            exceptions.Add(iModule, ex.getExMessage());
          }
        }
      }

      // SchemeLoaded is sent in a separate pass, so every module has had its settings changes
      // before any module hears that the scheme is loaded.
      foreach (var module in newGlobalSettings.GetModulesIncludesAutoAdded())
      {
        var iModule = (InstalledModule)module;
        try
        {
          iModule.FireChanges(AGInterfaces.SettingsType.SchemeLoaded, AGInterfaces.ElementType.SelectedElement);
        }
        catch (Exception ex)
        {
          GlobalSettings.LogFatal("Ошибка во время FireChanges метода в модуле ", ex, iModule);
          if (exceptions.ContainsKey(iModule))
          {
            exceptions[iModule] += Environment.NewLine + ex.getExMessage();
          }
          else
          {
            exceptions.Add(iModule, ex.getExMessage());
          }
        }
      }

      // Mileage updates from the tech-control module are forwarded to the new global settings.
      if (newGlobalSettings.techControlModule != null)
        ((AGInterfaces.ITechControl)newGlobalSettings.techControlModule.Module).MileagesUpdated += ((GlobalSettings)newGlobalSettings).GlobalSettings_MileagesUpdated;

      // The migrations run last, after all modules have been notified.
      ProcessChangedElements((GlobalSettings)newGlobalSettings, changedElementsContainer);
    }

    private bool ProcessMainImageModule(AutoGRAPHShell.Classes.GlobalSettings newGlobalSettings, HashSet<Guid> geoFenceIds)
    {
      return false;
    }

    /// <summary>
    /// Проверка отсутвия файла модуля
    /// </summary>
    /// <param name="fileName">Сохраненное имя файла сборки</param>
    /// <param name="desktopStoreModule">Сохраненное хранилище</param>
    /// <param name="asm">Загружаемая сборка</param>
    /// <param name="fullName">Полное имя файла сборки</param>
    /// <returns>true, если файл сборки не найден</returns>
    protected override bool FileModuleNotExist(string fileName, CustomStoreModule desktopStoreModule, ref Assembly asm, ref string fullName)
    {
      // The saved name is resolved against the shell folder, and fullName gets that path whether
      // the file exists or not.
      fullName = AutoGRAPHShell.Extenders.OtherExtenders.getAbsoluteFileName(fileName, AutoGRAPHShell.Classes.GlobalSettings.shellFolder, false);

      if (System.IO.File.Exists(fullName))
      {
        // The assembly is loaded only when the file exists; otherwise asm is left unchanged and
        // true is returned after a trace message.
        asm = Assembly.LoadFile(fullName);
      }
      else
      {
        Trace.WriteLine("Файл не найден: " + desktopStoreModule.ModuleName + " Адрес, сохраненный в настройках: " + fullName, "Существующие модули");
        return true;
      }
      return false;
    }

    /// <summary>
    /// Конструктор хранилища изображений
    /// </summary>
    /// <param name="newGlobalSettings">Глобальные настройки</param>
    protected override void SetPhotoStorage(AutoGRAPHShell.Classes.GlobalSettings newGlobalSettings)
    {
      // Each new global settings object gets its own photo storage, built from that object.
      newGlobalSettings.PhotoStorage = new PhotoStorage(newGlobalSettings);
    }
  }
}
