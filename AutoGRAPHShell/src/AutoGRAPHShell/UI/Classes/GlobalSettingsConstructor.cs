/*
 * Builds the desktop side of a loaded scheme. It finds module types in assemblies, creates them,
 * and places each module's panels into dock panels, a given parent control or the classic
 * container. It also attaches device and geofence selector modules automatically, builds toolbar
 * bars, applies XML translations and sends the change notifications that follow loading. Most
 * methods share the main window (its dock manager, bar manager and classic control) through
 * AppState. SomeAction_Panels uses the ViewSettings that LoadViewSettings fills and the control
 * array that GetPanels returns. Per-module failures go into an exceptions dictionary keyed by
 * module, so loading continues instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;

using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;

using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using AutoGRAPHShell.Modules.ElementSelector;
using AutoGRAPHShell.Modules.ProcessedAreaCalculation;
using AutoGRAPHShell.Modules.PropertiesRegistry;
using AutoGRAPHShell.UI.Extenders;
using KML;
using IDeviceDataHandler = AGInterfaces.UI.IDeviceDataHandler;
using IDeviceSelector = AGInterfaces.IDeviceSelector;
using IGeoFenceSelector = AGInterfaces.IGeoFenceSelector;

namespace AutoGRAPHShell.UI.Classes
{
  public partial class GlobalSettingsConstructor : AutoGRAPHShell.Classes.GlobalSettingsConstructor
  {
    /// <summary>
    /// Returns the assembly that holds this class. GetAvailableModulesFromAssembly compares against
    /// the same assembly to tell built-in modules from external ones.
    /// </summary>
    public override Assembly GetCurrentExecutingAssembly()
    {
      return Assembly.GetExecutingAssembly();
    }

    public GlobalSettingsConstructor()
    {
    }

    /// <summary>
    /// Scans every type in the assembly that is assignable to the UI IAutoGRAPHModule interface and
    /// turns the valid ones into ModuleClassInfo entries. A type is skipped with a logged error
    /// when it lacks ModuleInfoAttribute, has a blank ModuleName, or has a null GroupName or
    /// Description. Types from an external assembly are also skipped when GroupName is blank. Only
    /// a known set of built-in types gets a ModuleType flag; every other accepted type gets zero.
    /// </summary>
    public override List<ModuleClassInfo> GetAvailableModulesFromAssembly(Assembly assembly)
    {
      List<ModuleClassInfo> result = new List<ModuleClassInfo>();
      // True for any assembly other than this one. It is used only in the GroupName check below.
      bool isExternalAssembly = assembly != Assembly.GetExecutingAssembly();

      GlobalSettings.LogDebug(nameof (GetAvailableModulesFromAssembly) + assembly.FullName);

      foreach (Type type in assembly.GetTypes().Where<Type>((Func<Type, bool>) (e => typeof (AGInterfaces.UI.IAutoGRAPHModule).IsAssignableFrom(e))))
      {
        try
        {
          // The attribute is read from the type itself. A type without it is logged and skipped,
          // and the scan continues.
          if (!(Attribute.GetCustomAttribute((MemberInfo) type, typeof (ModuleInfoAttribute)) is ModuleInfoAttribute customAttribute))
          {
            GlobalSettings.LogError(type.FullName + " doesn't contain ModuleInfoAttribute");
            continue;
          }
          // For built-in types, GroupName and Description may be empty strings as long as they are
          // not null. ModuleName must contain at least one non-whitespace character.
          if (string.IsNullOrWhiteSpace(customAttribute.ModuleName) || customAttribute.GroupName == null || customAttribute.Description == null)
          {
            GlobalSettings.LogError(type.FullName + " doesn't correct set  ModuleInfoAttribute");
            continue;
          }
          // A blank GroupName is accepted only for built-in types. For example, an external type
          // with GroupName "" passes the check above but is dropped here.
          if (isExternalAssembly && string.IsNullOrWhiteSpace(customAttribute.GroupName))
          {
            GlobalSettings.LogError(type.FullName + " try add IAutoGRAPHModule that alredy in executing assebly");
            continue;
          }
          // Each test is exact type equality, so a subclass of a listed module gets no flag, and a
          // type matches at most one line. For example, SettingsLogger gets only
          // SettingsLoggerModule, while any external module keeps the value 0.
          ModuleType moduleType = 0;
          if (type == typeof (AutoGRAPHShell.UI.Modules.MainImageSelector.MainImageSelector))
            moduleType |= ModuleType.MainImageSelectorModule;
          if (type == typeof (AutoGRAPHShell.UI.Modules.SerialNumberSelector.SerialNumberSelector))
            moduleType |= ModuleType.SerialNumberSelectorModule;
          if (type == typeof (AutoGRAPHShell.UI.Modules.TimeZoneSelector.TimeZoneSelector))
            moduleType |= ModuleType.TimeZoneSelectorModule;
          if (type == typeof (AutoGRAPHShell.UI.Modules.PropertiesRegistry.PropertiesRegistry))
            moduleType |= ModuleType.PropertiesRegistryModule;
          if (type == typeof (AutoGRAPHShell.UI.Modules.SettingsLogger.SettingsLogger))
            moduleType |= ModuleType.SettingsLoggerModule;
          if (type == typeof (AutoGRAPHShell.UI.Modules.OLEServer.OLEServer))
            moduleType |= ModuleType.OleServerModule;
          if (type == typeof (AutoGRAPHShell.UI.Modules.ProcessedAreaCalculation.ProcessedAreaCalculationModule))
            moduleType |= ModuleType.ProcessedAreaCalculationModule;
          if (type == typeof (AutoGRAPHShell.UI.Modules.Informer.InformerModule))
            moduleType |= ModuleType.InformerModule;
          if (type == typeof (AutoGRAPHShell.UI.Modules.TechControl.TechControlModule))
            moduleType |= ModuleType.TechControlModule;
          if (type == typeof (AutoGRAPHShell.UI.Modules.DeviceDataHandler.DeviceDataHandler))
            moduleType |= ModuleType.DeviceDataHandlerModule;
          // Both the assembly that defines the type and this executing assembly are stored with
          // the entry.
          result.Add(new ModuleClassInfo(customAttribute, moduleType, type, assembly, Assembly.GetExecutingAssembly()));
        }
        catch (Exception ex)
        {
          // The error is logged with the type and assembly names and then rethrown. One failing
          // type therefore ends the whole scan, and no partial list is returned.
          GlobalSettings.LogError(nameof (GetAvailableModulesFromAssembly) + type.FullName + "\n" + assembly.FullName + "\n" + ex.Message, ex, (AutoGRAPHShell.InstalledModule) null);
          throw;
        }
      }
      return result;
    }

    /// <summary>
    /// Creates the module through its parameterless constructor via Activator.CreateInstance, then
    /// wraps it in the UI InstalledModule. SomeAction_Panels and CreateBarItems later cast back to
    /// this UI type.
    /// </summary>
    protected override AutoGRAPHShell.InstalledModule CreateInstanceModule(
      string name,
      Guid moduleGuid,
      ModuleClassInfo moduleInfo,
      AutoGRAPHShell.InstalledModule parentModule,
      CustomSecurityStoreModule? securityStore,
      AutoGRAPHShell.Classes.GlobalSettings globalSettings)
    {
      AGInterfaces.UI.IAutoGRAPHModule module = (AGInterfaces.UI.IAutoGRAPHModule) Activator.CreateInstance(moduleInfo.Type);
      return new InstalledModule(name, moduleGuid, module, moduleInfo, parentModule, securityStore, globalSettings);
    }

    /// <summary>
    /// Asks the module for its controls under four settings kinds in a fixed order: Common, Server,
    /// Maps, Running. The first non-null answer wins. An empty array also counts as an answer and
    /// stops the fallbacks; only null moves on. A later call runs only when every earlier one
    /// returned null, so an exception always leaves the result null. The failure is recorded in
    /// exceptions rather than thrown.
    /// </summary>
    protected override object[] GetPanels(AutoGRAPHShell.InstalledModule iModule, Dictionary<AutoGRAPHShell.InstalledModule, string> exceptions)
    {
      ModuleControl[] moduleControls = (ModuleControl[]) null;
      try
      {
        moduleControls = ((AGInterfaces.UI.IAutoGRAPHModule) iModule.Module).GetModuleControls((AGInterfaces.UI.IAutoGRAPHShell) iModule.ShellProvider, SettingsType.Common, ElementType.CommonSetts, GlobalSettings.moduleControlsFlags, (object) iModule.CommonSettings, (object) iModule.IndividualSettings, (object) null, (object) null);
        // a server module (the user manager) gives its panel as the server settings'
        moduleControls = moduleControls ?? ((AGInterfaces.UI.IAutoGRAPHModule) iModule.Module).GetModuleControls((AGInterfaces.UI.IAutoGRAPHShell) iModule.ShellProvider, SettingsType.Server, ElementType.CommonSetts, GlobalSettings.moduleControlsFlags, (object) iModule.CommonSettings, (object) iModule.IndividualSettings, (object) null, (object) null);
        // the maps module gives its panel as the maps' settings
        moduleControls = moduleControls ?? ((AGInterfaces.UI.IAutoGRAPHModule) iModule.Module).GetModuleControls((AGInterfaces.UI.IAutoGRAPHShell) iModule.ShellProvider, SettingsType.Maps, ElementType.CommonSetts, GlobalSettings.moduleControlsFlags, (object) iModule.CommonSettings, (object) iModule.IndividualSettings, (object) null, (object) null);
        // the vehicle card gives its card as the running one's
        moduleControls = moduleControls ?? ((AGInterfaces.UI.IAutoGRAPHModule) iModule.Module).GetModuleControls((AGInterfaces.UI.IAutoGRAPHShell) iModule.ShellProvider, SettingsType.Running, ElementType.CommonSetts, GlobalSettings.moduleControlsFlags, (object) iModule.CommonSettings, (object) iModule.IndividualSettings, (object) null, (object) null);
      }
      catch (Exception ex)
      {
        GlobalSettings.LogFatal(nameof (GetPanels), ex, iModule);
        // A second failure for the same module is appended on a new line rather than replacing the
        // first message. The same merge is used in every catch block of this class.
        if (exceptions.ContainsKey(iModule))
          exceptions[iModule] = exceptions[iModule] + Environment.NewLine + ex.getExMessage();
        else
          exceptions.Add(iModule, ex.getExMessage());
      }
      return (object[]) moduleControls;
    }

    /// <summary>
    /// Installs the controls obtained for one module. Each control first receives its settings and
    /// the module's first view settings object as data source. Each one is then placed by
    /// installModule, and the resulting caption is stored at the control's index. Next the module
    /// is told about Filter changes. A DeviceSelector and then a GeoFenceSelector module is
    /// installed as an auto-link child when the module allows it and has the matching selector
    /// control. The auto-link array is built at the end.
    /// </summary>
    protected override async Task SomeAction_Panels(
      AutoGRAPHShell.Classes.GlobalSettings globalSettings,
      Dictionary<AutoGRAPHShell.InstalledModule, string> exceptions,
      SchemeStoreModule? schemeStoreModule,
      CustomStoreModuleClass[] schemeSchemeStoreClasses,
      CustomStoreModule[] desktopDesktopIDStore,
      CustomStoreModule[] desktopDesktopViewStore,
      object parentControl,
      CustomStoreModule[] schemeStoreModulesForAutoAdded,
      AutoGRAPHShell.InstalledModule iModuleCore,
      object[] panelsObj,
      CustomStoreModule? desktopModuleIDStore,
      IAutoGRAPHSettings[] prevCommonSettings,
      SchemeLoadingResult loadingResult)
    {
      // The cast relies on CreateInstanceModule having produced the UI InstalledModule.
      InstalledModule iModuleCur = (InstalledModule) iModuleCore;
      // Entries that are not ModuleControl become null instead of being removed. This keeps each
      // control at its original index, which is needed to match stored panel IDs and captions by
      // position.
      ModuleControl[] moduleControls = panelsObj.Select<object, ModuleControl>((Func<object, ModuleControl>) (e => e as ModuleControl)).ToArray<ModuleControl>();
      // Only the first view settings object is used. It is null when there are none.
      object viewSettings = iModuleCur.ViewSettings != null && iModuleCur.ViewSettings.Length >= 1 ? (object) iModuleCur.ViewSettings[0] : (object) null;
      iModuleCur.ModuleCaptions = new ModuleCaption[moduleControls.Length];
      foreach (ModuleControl current in moduleControls.Where<ModuleControl>((Func<ModuleControl, bool>) (e => e != null)))
        current.GetSettings(iModuleCur.ShellProvider, viewSettings, ElementType.Common, Guid.Empty, (object) null);
      // Stored captions and panel IDs are optional. A missing store gives null arrays, and
      // installModule then falls back to Guid.Empty and default captions.
      StoreMultiCaption[] panelCaptions = schemeStoreModule != null ? schemeStoreModule.ModuleControlsCaption : (StoreMultiCaption[]) null;
      Guid[] modControlsIds = desktopModuleIDStore != null ? desktopModuleIDStore.ModuleControlsID : (Guid[]) null;
      Guid[] fsModControlsIds = desktopModuleIDStore != null ? desktopModuleIDStore.FSModuleControlsID : (Guid[]) null;
      // In the classic layout the stored IDs are kept on the main window per module.
      // findModuleControl places controls into the classic container there and does not use these
      // IDs.
      if (AppState.MainWindow.classicControl != null)
      {
        if (modControlsIds != null)
          AppState.MainWindow.storeModuleForId[iModuleCur] = modControlsIds;
        if (fsModControlsIds != null)
          AppState.MainWindow.storeModuleForFSId[iModuleCur] = fsModControlsIds;
      }
      // The loop index is passed to installModule so that it picks the same position in the ID,
      // full-screen ID and caption arrays. Null slots get no caption.
      for (int index = 0; index < moduleControls.Length; ++index)
      {
        ModuleControl newControl = moduleControls[index];
        if (newControl != null)
        {
          // Binds the control to the same view settings object passed to GetSettings above.
          newControl.bs.DataSource = viewSettings;
          ModuleCaption caption = this.installModule(index, parentControl as Control, iModuleCur, newControl, modControlsIds, fsModControlsIds, panelCaptions, loadingResult);
          iModuleCur.ModuleCaptions[index] = caption;
        }
      }
      try
      {
        // A failure here is recorded, but the selector auto-linking below still runs.
        PrevSettingsDelegatesShell settingsDelegates = new PrevSettingsDelegatesShell(iModuleCur, prevCommonSettings, (IAutoGRAPHSettings[]) null, globalSettings);
        iModuleCur.Module.FireChanges(iModuleCur.ShellProvider, SettingsType.Filter, ElementType.CommonSetts, (PrevSettingsDelegates) settingsDelegates, Guid.Empty);
      }
      catch (Exception ex)
      {
        GlobalSettings.LogFatal("FireChanges", ex, iModuleCur);
        if (exceptions.ContainsKey(iModuleCur))
          exceptions[iModuleCur] = exceptions[iModuleCur] + Environment.NewLine + ex.getExMessage();
        else
          exceptions.Add(iModuleCur, ex.getExMessage());
      }
      // A DeviceSelector module is added only when this module can link to IDeviceSelector, has at
      // least one DeviceSelectorControl container, and a DeviceSelector type is among the
      // available modules. Only the first container is used.
      if (iModuleCur.CanLinkTo(typeof (IDeviceSelector)))
      {
        Control[] deviceSelectors = AutoGRAPHShell.UI.Extenders.OtherExtenders.getModuleContainers<DeviceSelectorControl>(iModuleCur);
        DeviceSelectorControl deviceSelector = deviceSelectors != null && deviceSelectors.Length != 0 ? deviceSelectors[0] as DeviceSelectorControl : (DeviceSelectorControl) null;
        if (deviceSelector != null)
        {
          ModuleClassInfo moduleInfo = availableModules.FirstOrDefault<ModuleClassInfo>((Func<ModuleClassInfo, bool>) (a => a.Type == typeof (AutoGRAPHShell.UI.Modules.ElementSelector.DeviceSelector)));
          if (moduleInfo != null)
          {
            // Stored settings for the auto-added selector are looked up under the module's name
            // joined to the selector type name with "@". For example, a module named Map1 matches
            // a stored module named "Map1@" followed by the type name.
            string settsTypeName = iModuleCur.Name + "@" + moduleInfo.TypeName;
            CustomStoreModule desktopDevSelectorStore = schemeStoreModulesForAutoAdded == null ? (CustomStoreModule) null : ((IEnumerable<CustomStoreModule>) schemeStoreModulesForAutoAdded).FirstOrDefault<CustomStoreModule>((Func<CustomStoreModule, bool>) (e => e.ModuleName == settsTypeName));
            IAutoGRAPHSettings[] viewOptions = desktopDevSelectorStore == null || desktopDevSelectorStore.NewSettings == null ? (IAutoGRAPHSettings[]) null : ((IEnumerable<AGInterfaces.AutoGRAPHSettings>) desktopDevSelectorStore.NewSettings).Select<AGInterfaces.AutoGRAPHSettings, IAutoGRAPHSettings>((Func<AGInterfaces.AutoGRAPHSettings, IAutoGRAPHSettings>) (e => e.Settings)).ToArray<IAutoGRAPHSettings>();
            // When nothing was stored, the defaults are taken from the control's current view
            // options.
            if (viewOptions == null)
              viewOptions = new IAutoGRAPHSettings[1]
              {
                (IAutoGRAPHSettings) new ModDevIndSettings(deviceSelector.ViewOptions.Root, deviceSelector.ViewOptions.CheckBoxes, deviceSelector.ViewOptions.Number, deviceSelector.ViewOptions.SerialNo, deviceSelector.ViewOptions.Receiving, deviceSelector.ViewOptions.Message, deviceSelector.ViewOptions.OnlineIndicator, deviceSelector.ViewOptions.InaccessibleDevices, deviceSelector.ViewOptions.DataSources, deviceSelector.ViewOptions.Identifier)
              };
            // In both cases the first entry, when it is ModDevIndSettings, gets the control's
            // current view options applied. An empty stored array skips this step and is passed on
            // as is.
            if (viewOptions.Length != 0)
            {
              if (viewOptions[0] is ModDevIndSettings)
                ((ModDevIndSettings) viewOptions[0]).applyViewOptions(deviceSelector.ViewOptions.Root, deviceSelector.ViewOptions.CheckBoxes, deviceSelector.ViewOptions.Number, deviceSelector.ViewOptions.SerialNo, deviceSelector.ViewOptions.Receiving, deviceSelector.ViewOptions.Message, deviceSelector.ViewOptions.OnlineIndicator, deviceSelector.ViewOptions.InaccessibleDevices, deviceSelector.ViewOptions.DataSources, deviceSelector.ViewOptions.Identifier);
            }
            // The selector control is passed as the parent control. installModule therefore
            // returns it directly from findModuleControl, and the selector's panels go into this
            // module's control. Only a non-null result becomes an auto-link.
            InstalledModule installedModule = (InstalledModule) await this.installModuleAsync(globalSettings, moduleInfo, exceptions, schemeSchemeStoreClasses, desktopDesktopIDStore, desktopDesktopViewStore, (CustomSecurityStoreModule[]) null, iModuleCur, (object) deviceSelector, viewOptions);
            if (installedModule != null)
              iModuleCur.AddAutoLink(installedModule);
          }
        }
      }
      // The geofence branch does not look up stored settings. It always builds new ModIndSettings
      // from the control's current view options.
      if (iModuleCur.CanLinkTo(typeof (IGeoFenceSelector)))
      {
        Control[] geoFenceSelectors = AutoGRAPHShell.UI.Extenders.OtherExtenders.getModuleContainers<GeoFenceSelectorControl>(iModuleCur);
        GeoFenceSelectorControl geoFenceSelector = geoFenceSelectors != null && geoFenceSelectors.Length != 0 ? geoFenceSelectors[0] as GeoFenceSelectorControl : (GeoFenceSelectorControl) null;
        if (geoFenceSelector != null)
        {
          ModuleClassInfo moduleMinfo = availableModules.FirstOrDefault<ModuleClassInfo>((Func<ModuleClassInfo, bool>) (a => a.Type == typeof (AutoGRAPHShell.UI.Modules.ElementSelector.GeoFenceSelector)));
          if (moduleMinfo != null)
          {
            InstalledModule installedModule = (InstalledModule) await this.installModuleAsync(globalSettings, moduleMinfo, exceptions, schemeSchemeStoreClasses, desktopDesktopIDStore, desktopDesktopViewStore, (CustomSecurityStoreModule[]) null, iModuleCur, (object) geoFenceSelector, new IAutoGRAPHSettings[1]
            {
              (IAutoGRAPHSettings) new ModIndSettings(geoFenceSelector.ViewOptions.Root, geoFenceSelector.ViewOptions.CheckBoxes, geoFenceSelector.ViewOptions.Identifier, geoFenceSelector.ViewOptions.Square, geoFenceSelector.ViewOptions.Perimeter)
            });
            if (installedModule != null)
              iModuleCur.AddAutoLink(installedModule);
          }
        }
      }
      // Runs even when neither selector was added, so the auto-link array is always built once
      // here.
      iModuleCur.CreateAutoLinkedModulesArray();
    }

    /// <summary>
    /// Finds the container for one control and a matching full-screen panel, then creates the
    /// caption and applies any stored caption. It attaches the control when a container exists. A
    /// dock panel container also gets its options, tabs, full-screen component and paint handler.
    /// The caption is returned even when no container was found.
    /// </summary>
    private ModuleCaption installModule(
      int index,
      Control parentControl,
      InstalledModule iModule,
      ModuleControl newControl,
      Guid[] moduleIDs,
      Guid[] fsModuleIDs,
      StoreMultiCaption[] panelCaptions,
      SchemeLoadingResult loadingResult)
    {
      // The stored ID is taken by position. It becomes Guid.Empty when the array is missing or
      // shorter than the index, and findModuleControl then creates a new floating panel.
      Control container = findModuleControl(parentControl, iModule, newControl, moduleIDs != null && index < moduleIDs.Length ? moduleIDs[index] : Guid.Empty, loadingResult);
      Control fsContainer = FindPanel(fsModuleIDs != null && index < fsModuleIDs.Length ? fsModuleIDs[index] : Guid.Empty);
      ModuleCaption moduleCaption = new ModuleCaption(iModule, newControl, container, fsContainer, index);
      if (panelCaptions != null && index < panelCaptions.Length)
      {
        moduleCaption.LoadMultiCaption(panelCaptions[index]);
        // Full-screen display is enabled only when the stored caption is a StorePanel with the
        // flag set. Any other stored caption turns it off.
        moduleCaption.ContentControl.ShowInFullScreen = panelCaptions[index] is StorePanel && ((StorePanel) panelCaptions[index]).ShowInFullScreen;
      }
      // A null container occurs only when the dock manager failed to add a panel. The caption is
      // then returned without the control being placed anywhere.
      if (container == null)
        return moduleCaption;
      newControl.Dock = DockStyle.Fill;
      newControl.RightToLeft = ((Control) AppState.MainWindow).RightToLeft;
      if (container is DockPanel)
      {
        DockPanel panel = (DockPanel) container;
        // A floating panel that is not docked as a tabbed document is disabled.
        if (panel.Dock == DockingStyle.Float && !panel.DockedAsTabbedDocument)
          container.Enabled = false;
        // While a constructor form is open, the panel title gets a dot and the module name
        // appended, for example "Map.Map1".
        container.Text = AppState.ActiveConstructorForm == null ? moduleCaption.Caption : moduleCaption.Caption + "." + iModule.Name;
      }
      container.Controls.Add((Control) newControl);
      newControl.BringToFront();
      newControl.Refresh();
      // A parent control or classic container stops here; the settings below apply only to dock
      // panels.
      if (!(container is DockPanel))
        return moduleCaption;
      DockPanel dockPanel = (DockPanel) container;
      ((BaseDockOptions) dockPanel.Options).FloatOnDblClick = false;
      ((BaseDockOptions) dockPanel.Options).ShowMaximizeButton = false;
      dockPanel.TabsPosition = TabsPosition.Top;
      moduleCaption.ExtraComponent = AppState.MainWindow.CreateFullScreenComponent(moduleCaption, 0);
      container.Paint += new PaintEventHandler(AppState.PaintModulePanel);
      return moduleCaption;
    }

    /// <summary>
    /// Chooses the container in a fixed priority. An explicit parent control comes first, then the
    /// classic container when the classic layout is active. Next comes an empty saved dock panel
    /// with the stored ID, and last a newly added floating panel. The ID is used only in the dock
    /// layout.
    /// </summary>
    private static Control findModuleControl(
      Control parentControl,
      InstalledModule iModule,
      ModuleControl moduleControl,
      Guid iD,
      SchemeLoadingResult loadingResult)
    {
      Control moduleContainer = (Control) null;
      if (parentControl != null)
        return parentControl;
      if (AppState.MainWindow.classicControl != null)
        return AppState.MainWindow.classicControl.GetModuleContainer(iModule);
      if (iD != Guid.Empty)
      {
        // Only panels with no child controls match. This stops a second control from being placed
        // into a panel that is already filled.
        DockPanel savedPanel = AppState.MainWindow.dockManager.Panels.FirstOrDefault<DockPanel>((Func<DockPanel, bool>) (e => e.Count == 0 && e.ID == iD));
        if (savedPanel != null)
          moduleContainer = (Control) savedPanel;
        else
          GlobalSettings.LogInfo(string.Format("For iModule : {0} & module : {1} dockPanel {2} not found", (object) iModule.Name, (object) ((object) moduleControl).GetType()?.Name, (object) iD));
      }
      if (moduleContainer != null)
        return moduleContainer;
      GlobalSettings.LogInfo(" For iModule : " + iModule.Name + " & module : " + ((object) moduleControl).GetType()?.Name + " adding new control");
      moduleContainer = (Control) AppState.MainWindow.dockManager.AddPanel(DockingStyle.Float);
      if (moduleContainer == null)
      {
        // A failed panel creation marks the whole opening as aborted and returns null to
        // installModule.
        loadingResult.OpeningAborted = true;
        return moduleContainer;
      }
      DockPanel dockPanel = (DockPanel) moduleContainer;
      // A new panel takes over the stored ID, so the saved layout can find it on the next load.
      if (iD != Guid.Empty)
        dockPanel.ID = iD;
      // The float size is the control's size plus the panel's frame, which is the panel size minus
      // its inner container size. For example, a 400x300 control in a 220x210 panel with a 200x180
      // container gives 420x330.
      dockPanel.FloatSize = moduleControl.Size + moduleContainer.Size - dockPanel.ControlContainer.Size;
      dockPanel.FloatLocation = DockingExtensions.GetFloatingPosition(dockPanel);
      dockPanel.Visible = moduleControl.DefaultVisible;
      // Tells the caller that at least one panel had to be created rather than restored.
      loadingResult.AnyPanelAdded = true;
      return moduleContainer;
    }

    /// <summary>
    /// Looks up an empty panel with the given ID in the full-screen window's dock manager. An empty
    /// ID gives null without any search.
    /// </summary>
    private static Control FindPanel(Guid moduleId)
    {
      if (moduleId == Guid.Empty)
        return (Control) null;
      return (Control) AppState.FullScreenWindow.dockManager.Panels.FirstOrDefault<DockPanel>((Func<DockPanel, bool>) (e => e.Count == 0 && e.ID == moduleId));
    }

    /// <summary>
    /// Translates each ModuleControl among the panels using the child element named after the
    /// control's runtime type name. Null entries and other objects are skipped, and a null element
    /// or empty array does nothing.
    /// </summary>
    protected override void TranslatePanels(XmlElement xmlElement, object[] panels)
    {
      if (xmlElement == null || panels == null || !((IEnumerable<object>) panels).Any<object>())
        return;
      foreach (object panel in panels.Where<object>((Func<object, bool>) (e => e != null)))
      {
        ModuleControl moduleControl = panel as ModuleControl;
        if (moduleControl != null)
        {
          // The type name is used as a relative XPath, so only a direct child element with that
          // name is found. When there is none, the result is null and is passed on as null.
          XmlElement control = xmlElement.SelectSingleNode(((object) moduleControl).GetType().Name) as XmlElement;
          TranslateExtendersUi.ApplyFormTranslation((ContainerControl) moduleControl, control, false);
        }
      }
    }

    /// <summary>
    /// Translates the module's members from the XML element, using the "ModuleSettings" name. A
    /// null element does nothing.
    /// </summary>
    protected override void TranslateFields(XmlElement xmlElement, AGInterfaces.IAutoGRAPHModule module)
    {
      if (xmlElement == null)
        return;
      TranslateExtendersUi.TranslateMembers(xmlElement, (object) module, "ModuleSettings");
    }

    /// <summary>
    /// Builds a toolbar bar for a top-level module that implements IBarItems. Child modules and
    /// other modules get none. The bar is placed from the module's stored bar layout, or from the
    /// main window's default layout when none is stored. The bar items are translated before they
    /// are built into the bar and the bar is added to the bar manager. Failures from the module are
    /// recorded in exceptions and end the method without a bar.
    /// </summary>
    protected override void CreateBarItems(
      AutoGRAPHShell.InstalledModule iModuleCore,
      ref Dictionary<AutoGRAPHShell.InstalledModule, string> exceptions,
      CustomStoreModule? moduleDesktopStore)
    {
      InstalledModule shellModule = (InstalledModule) iModuleCore;
      if (shellModule.parentModule != null)
        return;
      if (!(shellModule.Module is IBarItems module))
        return;
      BarManager barManager = AppState.MainWindow.barManager;
      AGInterfaces.UI.AGBarItem[] moduleBarItems = (AGInterfaces.UI.AGBarItem[]) null;
      try
      {
        // The highest GroupIndex among the existing button items is passed to the module, which
        // gives it the current top group index when choosing its own.
        moduleBarItems = module.GetModuleBarItems((AGInterfaces.UI.IAutoGRAPHShell) shellModule.ShellProvider, GlobalSettings.moduleControlsFlags, barManager.Items.OfType<BarBaseButtonItem>().Max<BarBaseButtonItem>((Func<BarBaseButtonItem, int>) (e => e.GroupIndex)));
        // The handler is attached only after GetModuleBarItems returned without throwing.
        module.BarItemsChanged += new EventHandler(this.CreateBarItems_BarItemsChanged);
      }
      catch (Exception ex)
      {
        GlobalSettings.LogFatal("GetModuleBarItems", ex, shellModule);
        if (exceptions.ContainsKey(shellModule))
          exceptions[shellModule] = exceptions[shellModule] + Environment.NewLine + ex.getExMessage();
        else
          exceptions.Add(shellModule, ex.getExMessage());
      }
      if (moduleBarItems == null)
        return;
      Bar bar = AppState.MainWindow.controlBar;
      BarStore barStore = moduleDesktopStore != null ? moduleDesktopStore.Bar : (BarStore) null;
      // With no stored layout, the main window's default layout is used, and the main control bar
      // moves one column further.
      if (barStore == null)
      {
        barStore = AppState.MainWindow.BarLayout;
        ++bar.DockCol;
      }
      // Bar changes are batched between BeginUpdate and EndUpdate, so the layout is redone once.
      barManager.BeginUpdate();
      // The Tag links the bar back to its module.
      shellModule.ShellBar = new Bar()
      {
        BarName = shellModule.Name,
        Text = ((MultiCaption) shellModule).Caption,
        CanDockStyle = bar.CanDockStyle,
        DockStyle = barStore.DockStyle,
        DockCol = barStore.DockCol,
        DockRow = barStore.DockRow,
        Offset = barStore.Offset,
        Visible = AppState.MainWindow.startStore.showControlBars,
        Tag = (object) shellModule
      };
      shellModule.ShellBar.OptionsBar.AllowQuickCustomization = false;
      shellModule.ShellBar.OptionsBar.DrawDragBorder = AppState.MainWindow.startStore.dragControlBars;
      if (shellModule.ModuleInfo.xmlElement != null)
        TranslateExtendersUi.TranslateBarItemArray(shellModule.ModuleInfo.xmlElement, moduleBarItems);
      AppState.MainWindow.BuildBarItems(shellModule, moduleBarItems, null, null);
      barManager.Bars.Add(shellModule.ShellBar);
      barManager.EndUpdate();
    }

    /// <summary>
    /// Moves the groups lists from the individual settings of all DeviceSelector modules into the
    /// common settings of the first one. It clears each individual list, refreshes grouping in
    /// every selector and marks the scheme modified. Groups are joined in module order without
    /// removing duplicates. With no selector, or when the first one's first common settings entry
    /// is not ModDevComSettings, nothing changes.
    /// </summary>
    private void MoveGroupsListFromIndividualToCommonSettings(GlobalSettings user)
    {
      List<AutoGRAPHShell.InstalledModule> selectorModules = user.installedModules.Where<AutoGRAPHShell.InstalledModule>((Func<AutoGRAPHShell.InstalledModule, bool>) (m => m.Module is AutoGRAPHShell.UI.Modules.ElementSelector.DeviceSelector)).ToList<AutoGRAPHShell.InstalledModule>();
      if (selectorModules.Count == 0)
        return;
      ModDevComSettings comSettings = selectorModules[0].CommonSettings[0] as ModDevComSettings;
      if (comSettings == null)
        return;
      List<GroupItem> groupItems = new List<GroupItem>();
      bool groupsMoved = false;
      foreach (AutoGRAPHShell.InstalledModule installedModule in selectorModules)
      {
        if (installedModule.IndividualSettings?[0] is ModDevIndSettings individualSetting && individualSetting.groupsList != null)
        {
          groupItems.AddRange((IEnumerable<GroupItem>) individualSetting.groupsList);
          individualSetting.groupsList = (List<GroupItem>) null;
          groupsMoved = true;
        }
      }
      // When no individual list existed, the common settings and the scheme stay as they were.
      if (!groupsMoved)
        return;
      comSettings.groupsList = groupItems;
      foreach (AutoGRAPHShell.InstalledModule installedModule in selectorModules)
        ((AutoGRAPHShell.UI.Modules.ElementSelector.DeviceSelector) installedModule.Module).UpdateGrouping(installedModule.ShellProvider);
      user.CurrentScheme.WasModified = true;
    }

    /// <summary>
    /// For each module named "AutoLinkedModule" that has individual settings, moves those settings
    /// to the root device group. It updates the group's entry when one exists for the module and
    /// adds one otherwise. It then clears the module's individual settings, marks the scheme
    /// modified and records the group GUID as changed. A failure is logged and only that module is
    /// left as it was.
    /// </summary>
    private void MoveIndSettingsFromDevsToGroupsForAutoLinked(
      GlobalSettings user,
      HashSet<Guid> changedElementsContainer)
    {
      foreach (AutoGRAPHShell.InstalledModule iModule in user.installedModules.Where<AutoGRAPHShell.InstalledModule>((Func<AutoGRAPHShell.InstalledModule, bool>) (e => e.Name == "AutoLinkedModule")))
      {
        if (iModule.IndividualSettings != null)
        {
          IAutoGRAPHSettings[] individualSettings = iModule.IndividualSettings;
          // The root is the first device node without a parent. With no such node, the module is
          // left unchanged.
          ElementNode elementNode = ((ElementsContainerBase) user).Devices.Nodes.FirstOrDefault<ElementNode>((Func<ElementNode, bool>) (e => e.Parent == null));
          if (elementNode != null)
          {
            try
            {
              if (elementNode.GrpIndSettings.Settings != null && elementNode.GrpIndSettings.Settings.ContainsKey(iModule.ModuleInfo))
                elementNode.GrpIndSettings.updateSettings(iModule, individualSettings);
              else
                elementNode.GrpIndSettings.addSettings(iModule, individualSettings, -1);
              // The settings are cleared only after the group update or add returned without
              // throwing.
              iModule.IndividualSettings = (IAutoGRAPHSettings[]) null;
              user.CurrentScheme.WasModified = true;
              changedElementsContainer.Add(elementNode.GUID);
              GlobalSettings.LogInfo("Individual settings were moved from devices to the root group");
            }
            catch (Exception ex)
            {
              GlobalSettings.LogError("Error while moving AutoGRAPHSettings from device DevSelected to GrpIndSettings for AutoLinked module", ex, (AutoGRAPHShell.InstalledModule) null);
            }
          }
        }
      }
    }

    /// <summary>
    /// Moves non-empty unit arrays from the first IFieldsProcessing module to the processed area
    /// calculation module, once per implement GUID, and clears them at the source. Nothing happens
    /// when either module is missing.
    /// </summary>
    private void MoveGroupUnitsFromDevicesToGroups(
      GlobalSettings newGlobalSettings)
    {
      IFieldsProcessing fieldsProcessing = newGlobalSettings.installedModules.Select<AutoGRAPHShell.InstalledModule, AGInterfaces.IAutoGRAPHModule>((Func<AutoGRAPHShell.InstalledModule, AGInterfaces.IAutoGRAPHModule>) (e => e.Module)).FirstOrDefault<AGInterfaces.IAutoGRAPHModule>((Func<AGInterfaces.IAutoGRAPHModule, bool>) (e => e is IFieldsProcessing)) as IFieldsProcessing;
      if (fieldsProcessing == null)
        return;
      IProcessedAreaCalculation module = newGlobalSettings.processedAreaCalculationModule.Module as IProcessedAreaCalculation;
      if (module == null)
        return;
      foreach (KeyValuePair<Guid, GroupOrElementInfo> elementGuid in ((ElementsContainerBase) newGlobalSettings).Implements.ElementGuids)
      {
        Guid implementGuid = elementGuid.Key;
        Unit[] implementUnits = fieldsProcessing.GetUnits(implementGuid);
        if (implementUnits != null && implementUnits.Any<Unit>())
        {
          module.SetUnits(implementGuid, implementUnits);
          fieldsProcessing.SetUnits(implementGuid, (Unit[]) null);
        }
      }
    }

    /// <summary>
    /// Runs two conversions over all geofences. Fixing settings stored under the device data
    /// handler become the LastFix and LastFixTime registry properties. Geofences with cached
    /// geometry get area and perimeter properties unless the registry already holds them. Each
    /// conversion marks the scheme modified, records the geofence GUID and logs its warning once
    /// per call.
    /// </summary>
    private void MoveGeoFenceFixingSettingsFromGeoFenceToGroups(
      GlobalSettings user,
      HashSet<Guid> changedElementsContainer)
    {
      InstalledModule handlerModule = (InstalledModule) AppState.AppSettings.installedModules.FirstOrDefault<AutoGRAPHShell.InstalledModule>((Func<AutoGRAPHShell.InstalledModule, bool>) (e => e.Module is IDeviceDataHandler));
      InstalledModule propertiesRegistryModule = (InstalledModule) AppState.AppSettings.propertiesRegistryModule;
      bool fixingWarned = false;
      bool perimeterWarned = false;
      // Without a device data handler module, the whole method returns, including the area and
      // perimeter part.
      if (handlerModule == null)
        return;
      foreach (ElementNode geoFence in ((ElementsContainerBase) user).GeoFences.Nodes)
      {
        IAutoGRAPHSettings[] handlerSettings = (IAutoGRAPHSettings[]) geoFence.GrpComSettings.getSettings(handlerModule);
        if (handlerSettings != null)
        {
          GFFixingSettings gfFixingSettings = ((IEnumerable<IAutoGRAPHSettings>) handlerSettings).FirstOrDefault<IAutoGRAPHSettings>((Func<IAutoGRAPHSettings, bool>) (e => e is GFFixingSettings)) as GFFixingSettings;
          // The value -666 is written back at the end of this branch. Settings converted once are
          // therefore not converted again on the next load.
          if (gfFixingSettings != null && gfFixingSettings.fixationTime != -666)
          {
            RegistryProperty property = new RegistryProperty("LastFix");
            property.type = PropType.DateTime;
            property.value = (object) gfFixingSettings.checkDays;
            AppState.AppSettings.SetProps(ElementType.GeoFence, geoFence.GUID, ElementType.Common, property, true, new DateTime());
            RegistryProperty prop = new RegistryProperty("LastFixTime");
            prop.type = PropType.Int;
            prop.value = (object) gfFixingSettings.fixationTime;
            AppState.AppSettings.SetProps(ElementType.GeoFence, geoFence.GUID, ElementType.Common, prop, true, new DateTime());
            gfFixingSettings.fixationTime = -666;
            user.CurrentScheme.WasModified = true;
            changedElementsContainer.Add(geoFence.GUID);
            if (!fixingWarned)
            {
              fixingWarned = true;
              GlobalSettings.LogWarn("Найдена информация о скоростях пересечения границ в проекте. Сконвертируйте её с помощью Configurator\\CommandLineConverter");
            }
          }
        }
        // Geofences without cached geometry get no area or perimeter.
        if (geoFence.geoCache == null)
          continue;
        IAutoGRAPHSettings[] registrySettings = (IAutoGRAPHSettings[]) geoFence.GrpComSettings.getSettings(propertiesRegistryModule);
        // Calculation is skipped when the first registry settings entry already has the read-only
        // Square and Perimeter entries that PropHv11PresenceCheck looks for.
        if (registrySettings != null && registrySettings.Length >= 1 && this.PropHv11PresenceCheck(registrySettings))
          continue;
        Tuple<double, double> perimeter = ProcessedAreaCalculationHybrid.CalculateSquarePerimeter(geoFence.geoCache.GetKMLObject(geoFence.Name, (KMLStyle) null, geoFence.GUID));
        // A result where both values are zero is not stored.
        if (perimeter.Item1 != 0.0 || perimeter.Item2 != 0.0)
        {
          AppState.AppSettings.SetAreaProps(ElementType.GeoFence, geoFence.GUID, ElementType.Common, perimeter, true, new DateTime());
          user.CurrentScheme.WasModified = true;
          changedElementsContainer.Add(geoFence.GUID);
          if (!perimeterWarned)
          {
            perimeterWarned = true;
            GlobalSettings.LogWarn("Рассчитаны периметр и площадь для геозон (оценочно)");
          }
        }
      }
    }

    /// <summary>
    /// Returns true only when the first entry's properties contain a read-only directory named
    /// "Hv[11]", and exactly two read-only properties named Square or Perimeter have that directory
    /// as parent. For example, Square and Perimeter under it give true, and Square alone gives
    /// false. Null properties give false.
    /// </summary>
    private bool PropHv11PresenceCheck(IAutoGRAPHSettings[] array)
    {
      GrpComSettings grpComSettings = (GrpComSettings) array[0];
      RegistryProperty[] properties = grpComSettings != null ? grpComSettings.properties : (RegistryProperty[]) null;
      if (properties == null)
        return false;
      RegistryProperty hv11Container = ((IEnumerable<RegistryProperty>) properties).FirstOrDefault<RegistryProperty>((Func<RegistryProperty, bool>) (e => e.name == "Hv[11]" && e.IsReadOnly && e.IsDirectory));
      return hv11Container != null && ((IEnumerable<RegistryProperty>) properties).Count<RegistryProperty>((Func<RegistryProperty, bool>) (e => (e.name == "Square" || e.name == "Perimeter") && e.IsReadOnly && e.ParentID == hv11Container.ID)) == 2;
    }

    /// <summary>
    /// Fills the module's ViewSettings from the stored view settings. A stored array is passed
    /// through the module's validation and replaced by the validated array. A validation that
    /// reports a needed recompile sets Recompiling. Without stored settings, the module is asked
    /// for its default Common settings object. Failures in either branch are recorded in
    /// exceptions.
    /// </summary>
    protected override void LoadViewSettings(
      AutoGRAPHShell.InstalledModule iModule,
      string name,
      SchemeLoadingResult loadingResult,
      CustomStoreModule? moduleDesktopViewStore,
      Dictionary<AutoGRAPHShell.InstalledModule, string> exceptions,
      bool outToLog)
    {
      iModule.ViewSettings = moduleDesktopViewStore == null || moduleDesktopViewStore.NewSettings == null ? (IAutoGRAPHSettings[]) null : ((IEnumerable<AGInterfaces.AutoGRAPHSettings>) moduleDesktopViewStore.NewSettings).Select<AGInterfaces.AutoGRAPHSettings, IAutoGRAPHSettings>((Func<AGInterfaces.AutoGRAPHSettings, IAutoGRAPHSettings>) (e => e.Settings)).ToArray<IAutoGRAPHSettings>();
      if (iModule.ViewSettings != null && iModule.ViewSettings.GetType() != typeof (object))
      {
        try
        {
          // Validation messages are written as warnings only when outToLog is set.
          List<string> outLog = outToLog ? new List<string>() : (List<string>) null;
          SettingsValidateResult settingsValidateResult = iModule.Module.SettingsObjectValidate(iModule.ShellProvider, (object) iModule.ViewSettings, outLog, Guid.Empty);
          if (outLog != null)
          {
            foreach (string logLine in outLog)
              AutoGRAPHShell.Classes.GlobalSettings.LogWarn(logLine);
          }
          // The validated array replaces the loaded one. When validation throws, ViewSettings
          // keeps the unvalidated array read above.
          iModule.ViewSettings = (IAutoGRAPHSettings[]) settingsValidateResult.settingsArray;
          if (settingsValidateResult.needRecompile)
          {
            loadingResult.Recompiling = true;
            AutoGRAPHShell.Classes.GlobalSettings.LogWarn("Settings of " + name + " changed after system update");
          }
        }
        catch (Exception ex)
        {
          AutoGRAPHShell.Classes.GlobalSettings.LogFatal("SettingsObjectValidate", ex, iModule);
          if (exceptions.ContainsKey(iModule))
            exceptions[iModule] = exceptions[iModule] + Environment.NewLine + ex.getExMessage();
          else
            exceptions.Add(iModule, ex.getExMessage());
        }
      }
      else
      {
        try
        {
          iModule.ViewSettings = iModule.Module.GetSettingsObject(iModule.ShellProvider, SettingsType.Common, ElementType.CommonSetts);
        }
        catch (Exception ex)
        {
          AutoGRAPHShell.Classes.GlobalSettings.LogFatal("GetSettingsObject", ex, iModule);
          if (exceptions.ContainsKey(iModule))
            exceptions[iModule] = exceptions[iModule] + Environment.NewLine + ex.getExMessage();
          else
            exceptions.Add(iModule, ex.getExMessage());
        }
      }
    }

    /// <summary>
    /// Shows the message in an error message box with an OK button, titled with the localized
    /// application name.
    /// </summary>
    protected override void HandleException(string str)
    {
      XtraMessageBox.Show(str, AppState.AppSettings.GetLocalizedApplicationName(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
    }

    /// <summary>
    /// The closing flag is set before pending events are raised, so handlers run from
    /// RaisePendingEvents already see it as true.
    /// </summary>
    protected override void OleInitialization()
    {
      AppState.IsClosing = true;
      AppState.RaisePendingEvents();
    }

    /// <summary>
    /// Does nothing outside the classic layout. There the main menu is built first and then
    /// restored.
    /// </summary>
    protected override void RestoreClassicMenu()
    {
      if (AppState.MainWindow.classicControl == null)
        return;
      AppState.MainWindow.constructMainMenu();
      AppState.MainWindow.restoreClassicMenu();
    }

    /// <summary>
    /// Runs after a scheme is loaded. It updates the Recompiling flag and sends AddInfo
    /// notifications to every module, auto-added ones included, for the common settings and each
    /// element type. A second pass sends Statistics to every module. It then subscribes to tech
    /// control mileage updates and processes the changed dynamic properties. A failing module is
    /// recorded in exceptions and the loop moves on.
    /// </summary>
    protected override void ExtraPartLoadScheme(
      AutoGRAPHShell.Classes.GlobalSettings newGlobalSettings,
      SchemeLoadingResult loadingResult,
      Dictionary<AutoGRAPHShell.InstalledModule, string> exceptions,
      List<AutoGRAPHShell.InstalledModule> linkFiredModules,
      ChangedElementsContainer changedElementsContainer)
    {
      SchemeLoadingResult schemeLoadingResult = loadingResult;
      // The result is combined with OR, so a flag already set by LoadViewSettings is never cleared
      // here.
      bool needsRecompiling = loadingResult.Recompiling | this.MoveSpeedOnBorderSettingsToGroups(newGlobalSettings, changedElementsContainer.ChangedGeoFences);
      schemeLoadingResult.Recompiling = needsRecompiling;
      foreach (InstalledModule installedModule in newGlobalSettings.GetModulesIncludesAutoAdded())
      {
        InstalledModule iModule = installedModule;
        try
        {
          // The common-settings notification flags are built per module. For example, a module in
          // linkFiredModules while a main image selector exists gets AddInfo, SelectedDevices and
          // MainImageElements together.
          SettingsType EID = SettingsType.AddInfo;
          if (linkFiredModules.Contains(iModule))
            EID |= SettingsType.SelectedDevices;
          if (newGlobalSettings.mainImageSelectorModule != null)
            EID |= SettingsType.MainImageElements;
          iModule.FireChanges(EID, ElementType.CommonSetts);
          // An exception from any of these calls skips the remaining notifications for that module
          // in this pass.
          iModule.FireChanges(SettingsType.AddInfo, ElementType.Device);
          iModule.FireChanges(SettingsType.AddInfo, ElementType.GeoFence);
          iModule.FireChanges(SettingsType.AddInfo, ElementType.SubDevice);
          iModule.FireChanges(SettingsType.AddInfo, ElementType.MainImage);
          iModule.FireChanges(SettingsType.AddInfo, ElementType.User);
        }
        catch (Exception ex)
        {
          GlobalSettings.LogFatal("FIRE", ex, iModule);
          if (exceptions.ContainsKey(iModule))
            exceptions[iModule] = exceptions[iModule] + Environment.NewLine + ex.getExMessage();
          else
            exceptions.Add(iModule, ex.getExMessage());
        }
      }
      // Statistics is a separate loop, so it reaches each module only after every module has
      // received its AddInfo notifications.
      foreach (InstalledModule installedModule in newGlobalSettings.GetModulesIncludesAutoAdded())
      {
        InstalledModule iModule = installedModule;
        try
        {
          iModule.FireChanges(SettingsType.Statistics, ElementType.CommonSetts);
        }
        catch (Exception ex)
        {
          GlobalSettings.LogFatal("FIRE", ex, iModule);
          if (exceptions.ContainsKey(iModule))
            exceptions[iModule] = exceptions[iModule] + Environment.NewLine + ex.getExMessage();
          else
            exceptions.Add(iModule, ex.getExMessage());
        }
      }
      if (newGlobalSettings.techControlModule != null)
        ((ITechControl) newGlobalSettings.techControlModule.Module).MileagesUpdated += new EventHandler(((GlobalSettings) newGlobalSettings).GlobalSettings_MileagesUpdated);
      this.AfterDynamicPropertiesChanged((GlobalSettings) newGlobalSettings, changedElementsContainer);
    }

    private bool MoveSpeedOnBorderSettingsToGroups(
      AutoGRAPHShell.Classes.GlobalSettings user,
      HashSet<Guid> changedElementsContainer)
    {
      _ = user.mainImageSelectorModule;
      return false;
    }

    /// <summary>
    /// Resolves the file name against the shell folder and writes the result into fullName in every
    /// case. An existing file is loaded into asm and the method returns false. A missing file is
    /// traced as a warning and the method returns true, so true means the file is missing.
    /// </summary>
    protected override bool FileModuleNotExist(
      string fileName,
      CustomStoreModule? desktopStoreModule,
      ref Assembly asm,
      ref string fullName)
    {
      string absoluteFileName = fileName.getAbsoluteFileName(GlobalSettings.shellFolder, false);
      if (File.Exists(fullName = absoluteFileName))
      {
        // Assembly.LoadFile loads from this exact path.
        asm = Assembly.LoadFile(fullName);
        return false;
      }
      Trace.WriteLine("Module using file " + desktopStoreModule.ModuleName + " not exist: " + fullName, "WARN");
      return true;
    }

    /// <summary>
    /// Creates the photo storage from the new settings, cast to the UI GlobalSettings type.
    /// </summary>
    protected override void SetPhotoStorage(AutoGRAPHShell.Classes.GlobalSettings newGlobalSettings) => newGlobalSettings.PhotoStorage = new PhotoStorage((GlobalSettings) newGlobalSettings);
  }
}
