/*
 * Exposes shell services to one loaded module. Each instance is tied to an installed module
 * (iModule) and works against the shared application state in AppState and the global settings.
 * Many requests are answered by finding installed modules that implement a given interface, such
 * as a map, time-span, trips or geofence selector, and calling them inside InCrossWorking with a
 * shell provider created for that module. UI work goes through the main window, and apply and
 * InvokeMethod move work onto its thread. ApplyNodeChanges merges KML geofence edits into a copy
 * of the geofence tree and commits it through applyChanges.
 */
using DevExpress.XtraEditors;
using NLog;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Xml;
using AGInterfaces;
using AGInterfaces.Classes;
using AGInterfaces.Extenders;
using AGInterfaces.UI;
using AGInterfaces.UI.ModuleProviders;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.Modules.ProcessedAreaCalculation;
using AutoGRAPHShell.UI;
using AutoGRAPHShell.UI.Classes.ModuleProviders;
using AutoGRAPHShell.UI.Extenders;
using AutoGRAPHShell.UI.Modules.MainImageSelector;
using AutoGRAPHShell.UI.Modules.PropertiesRegistry;
using DryIoc;
using KML;
using Polenter.Serialization;
using AutoGRAPHShell.Modules.PropertiesRegistry;
using IDeviceDataHandler = AGInterfaces.UI.IDeviceDataHandler;
using IDeviceDataBase = AGInterfaces.UI.IDeviceDataBase;
using ITripsSelector = AGInterfaces.UI.ITripsSelector;
using IGeoFenceSelector = AGInterfaces.UI.IGeoFenceSelector;


namespace AutoGRAPHShell.UI.Classes
{
  public sealed partial class ShellProvider : AutoGRAPHShell.ShellProvider, AGInterfaces.UI.IAutoGRAPHShell, AGInterfaces.IAutoGRAPHShell, AGInterfaces.UI.ISettingsEventNotifier, ISettingsEventRaiser
  {
    /// <summary>
    /// Created in every constructor with the shell's Logger, so ProxyProvider is never null once an
    /// instance exists.
    /// </summary>
    private readonly IProxyProvider m_proxyProvider;

    // Gets the proxy provider.
    public IProxyProvider ProxyProvider
    {
      get
      {
        return m_proxyProvider;
      }
    }

    #region Реализация IAutoGRAPHShell
    // Gets or sets the context menu item provider.
    public IContextMenuItemProvider DeviceContextMenu { get; set; }

    // Gets or sets the device database provider.
    public IDeviceDataBaseProvider DeviceDataBase { get; set; }

    // Gets or sets the devices provider.
    public IDevicesProvider DevicesProvider { get; set; }

    // Gets or sets the geofence selector provider.
    public IGeofenceSelectorProvider GeofenceSelector { get; set; }

    // Gets or sets the OLE server provider.
    public IOleServerProvider OleServer { get; set; }

    // Gets or sets the time span selector provider.
    public ITimeSpanSelectorProvider TimeSpanSelector { get; set; }

    // Gets or sets the viewers player provider.
    public IViewersPlayerProvider Viewers { get; set; }

    public event EventHandler SettingsApplied;

    public event EventHandler SettingsSaved;
    #endregion

    // Gets the GUID of the current scheme.
    public override Guid SchemeGuid
    {
      get
      {
        // With no scheme loaded, callers get Guid.Empty rather than an exception.
        if (AppState.AppSettings.CurrentScheme == null)
          return Guid.Empty;
        return AppState.AppSettings.CurrentScheme.GUID;
      }
    }

    // Gets the file name of the current scheme.
    public override string SchemeFileName
    {
      get
      {
        // With no scheme loaded, callers get an empty string; otherwise the scheme's Name is
        // returned as the file name.
        if (AppState.AppSettings.CurrentScheme == null)
          return string.Empty;
        return AppState.AppSettings.CurrentScheme.Name;
      }
    }

    #region Конструкторы
    /// <summary>
    /// Every constructor differs only in what it passes to the base class; all of them create the
    /// proxy provider the same way.
    /// </summary>
    public ShellProvider()
    {
      this.m_proxyProvider = new ProxyProvider(Logger);
    }

    public ShellProvider(AutoGRAPHShell.InstalledModule iModule)
        : base(iModule)
    {
      this.m_proxyProvider = new ProxyProvider(Logger);
    }

    public ShellProvider(AutoGRAPHShell.InstalledModule iModule, ElementType setupMode)
        : base(iModule, setupMode)
    {
      this.m_proxyProvider = new ProxyProvider(Logger);
    }

    public ShellProvider(AutoGRAPHShell.InstalledModule iModule, AutoGRAPHShell.ShellProvider parent)
        : base(iModule, parent)
    {
      this.m_proxyProvider = new ProxyProvider(Logger);
    }
    #endregion

    // Gets whether the main form of the shell is positioned full screen.
    public bool FullScreen
    {
      get { return AppState.MainWindow.FullScreen; }
      set { AppState.MainWindow.FullScreen = value; }
    }

    // Shows a popup message
    public void ShowPopup(string caption, string message, bool IsAlert)
    {
      // Does nothing when the main window does not exist yet. IsAlert selects the Error popup
      // type, otherwise Info.
      if (AppState.MainWindow != null)
      {
        AppState.MainWindow.ShowPopup(caption, message + Environment.NewLine + "Роман2", IsAlert ? PopupType.Error : PopupType.Info);
      }
    }

    // Translates the form using the multilanguage support form of the shell.
    public ContainerControl TranslateForm(ContainerControl form)
    {
      // Returns the same instance it was given, so the call can be chained.
      TranslateExtendersUi.TranslateForm(form);
      return form;
    }

    // Translates the given control using the multilanguage support form of the shell.
    public ContainerControl TranslateContainerControl(ContainerControl form)
    {
      // Localization comes from the calling module's own ModuleInfo XML. Without module info or
      // XML the form is returned untranslated.
      var g = iModule.ModuleInfo;
      XmlElement localization = g != null ? g.xmlElement : null;

      if (localization == null)
      {
        return form;
      }

      // The translation node is the child element named after the form's runtime type name, for
      // example "MyForm" for a form of class MyForm. If no such child exists, rootNode is null and
      // is still passed on.
      var rootNode = localization.SelectSingleNode(form.GetType().Name) as XmlElement;

      TranslateExtendersUi.ApplyFormTranslation(form, rootNode, false);

      return form;
    }

    // Invokes the specified delegate on the apropriate thread of the main form of the shell.
    public override object InvokeMethod(Delegate method)
    {
      try
      {
        // A window that is being or has been disposed cannot run Invoke, so null is returned
        // instead of calling it.
        if (AppState.MainWindow.Disposing || AppState.MainWindow.IsDisposed)
          return null;
        // Control.Invoke runs the delegate synchronously on the window's thread and returns its
        // result.
        return AppState.MainWindow.Invoke(method);
      }
      catch (Exception e)
      {
        // Any failure, including a null main window, is logged through the container's NLog logger
        // and turns into a null result.
        GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<NLog.ILogger>()
                            .Error(e.Message);
      }

      return null;
    }

    // Invokes the specified delegate on the main form of the shell using the specified arguments.
    public override object InvokeMethod(Delegate method, params object[] args)
    {
      try
      {
        // Same guard and error handling as the overload without arguments; args are passed to the
        // delegate unchanged.
        if (AppState.MainWindow.Disposing || AppState.MainWindow.IsDisposed)
          return null;
        return AppState.MainWindow.Invoke(method, args);
      }
      catch (Exception e)
      {
        GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<NLog.ILogger>()
                            .Error(e.Message);
      }
      return null;
    }

    public DialogResult ShowDialog(Form form)
    {
      // The main window is the dialog owner, so the dialog is modal to the shell.
      return form.ShowDialog(AppState.MainWindow);
    }

    public void SetProgress(int position, int max)
    {
      // A max of zero or less keeps the previous maximum. For example, SetProgress(5, 0) only
      // moves the value to 5.
      if (max > 0)
      {
        AppState.AppSettings.progressBar.Max = max;
      }
      AppState.AppSettings.progressBar.Value = position;
    }

    public void SetOnlineText(string text, string hint)
    {
      AppState.AppSettings.progressBar.OnlineText = text;
      // A null hint keeps the previous hint; the text is always replaced.
      if (hint != null)
      {
        AppState.AppSettings.progressBar.OnlineHint = hint;
      }
    }

    public void SetOnlineVisible(bool visible)
    {
      AppState.AppSettings.progressBar.OnlineVisible = visible;
    }

    public void SetOnlinePosition(int pos)
    {
      AppState.AppSettings.progressBar.OnlinePosition = pos;
    }


    public GroupOrElementInfo[] GetDevPrmsTaskInfoArray(Guid guid)
    {
      // Uses only the first installed module implementing IDeviceDataHandler and gives it a shell
      // provider created for that module. Returns null when there is none.
      return InCrossWorking(() => settings.installedModules
                                     .Where(e => e.Module is IDeviceDataHandler)
                                     .FirstOrDefault() is InstalledModule iModule
        ? ((IDeviceDataHandler)iModule.Module).GetDevPrmsTaskInfoArray(iModule.CreateShellProvider(this), guid)
        : null);
    }
    public void ShowSetupForm(ElementType element, Guid guid)
    {
      // Opens the setup form only when no custom setup window is open yet; otherwise the call is
      // ignored.
      if (AppState.CustomSetupWindow == null)
      {
        AppState.MainWindow.ShowCustomSetupForm(AppState.MainWindow, element, guid, null);
      }
    }
    #region Панели
    // Gets all the panels of the calling module.
    public ModuleControl[] GetMyPanels()
    {
      // The panels are looked up by this provider's own installed module.
      return ((GlobalSettings)settings).GetMyPanels((InstalledModule)this.iModule);
    }
    #endregion

    public override Dictionary<ModuleInfo, DevPrmsGroupInfo[]> GetDeviceDataHandlersDevPrmInfo(Guid guid, DevPrmsType type, ImagesSize imagesSize)
    {
      // Without module info no dictionary keys can be built, so null is returned.
      if (iModule.ModuleInfo == null)
      {
        return null;
      }

      // Asks every IDeviceDataHandler module for its group info and drops null answers. Every key
      // is a new ModuleInfo filled from this provider's own module (iModule), not from the handler
      // that answered.
      var infos = InCrossWorking(() => settings.installedModules
        .Where(module => module.Module is IDeviceDataHandler)
        .Select(module => ((IDeviceDataHandler)module.Module).GetDevPrmsGroupInfoArray(((InstalledModule)module).GetShellProvider(AppState.CurrentElementType), guid, type, imagesSize))
        .Where(e => e != null)
        .ToDictionary(e => new ModuleInfo
        {
          ModuleName = iModule.ModuleInfo.ModuleName,
          GroupName = iModule.ModuleInfo.GroupName,
          Description = iModule.ModuleInfo.Description,
          Name = iModule.Name,
          Caption = ((MultiCaption)iModule).Caption,
          shellProvider = iModule.ShellProvider
        }, e => e));

      // An empty result is reported as null, so callers only need a null check.
      return infos.Any() 
        ? infos
        : null;

    }
    
    public bool GetPanelVisibility(int index, bool trueForAutoHide)
    {
      var panels = ((InstalledModule)iModule).ModuleCaptions;
      // ModuleCaptions index the module's dock panels. A null array, an index out of range or a
      // null entry counts as hidden.
      if (panels == null || index < 0 || index >= panels.Length || panels[index] == null)
        return false;
      return AppState.MainWindow.IsDockPanelVisible(panels[index], trueForAutoHide);
    }

    public void SetPanelVisibility(int index, bool visibility)
    {
      var panels = ((InstalledModule)iModule).ModuleCaptions;
      // The same bounds checks as GetPanelVisibility; an invalid index is ignored silently.
      if (panels == null || index < 0 || index >= panels.Length || panels[index] == null)
        return;
      AppState.MainWindow.SetDockPanelVisibility(panels[index], visibility);
    }

    public void ActivatePage(int index, object parameters)
    {
      // While a custom setup window is open, the page request goes to it with the parameters.
      if (AppState.CustomSetupWindow != null)
      {
        AppState.CustomSetupWindow.activatePage(index, parameters);
      }
      else
      {
        // Otherwise the index selects a dock panel, which is only made visible; parameters are not
        // used in this branch.
        var panels = ((InstalledModule)iModule).ModuleCaptions;
        if (panels == null || index < 0 || index >= panels.Length || panels[index] == null)
          return;
        AppState.MainWindow.SetDockPanelVisibility(panels[index], true);
      }
    }

    public IAsyncProgressPopup CreateAsyncPopup()
    {
      return new AsyncProgressPopup();
    }

    // Applies the changes of the given elements in the settings to the rest of the system.
    public override void apply(ElementType elementType, SettingsType modifiedTypes, List<ElementNode> newNodes)
    {
      // Settings changes touch UI state, so a call from another thread is marshalled to the main
      // window and runs synchronously there.
      if (AppState.MainWindow.InvokeRequired)
      {
        this.InvokeMethod(new Action(() => this.applyMethod(elementType, modifiedTypes, newNodes)));
      }
      else
      {
        this.applyMethod(elementType, modifiedTypes, newNodes);
      }
    }

    #region Методы ISettingsManager

    // Applies the changes of the given KML objects to the geofences below the given parent.
    public override void ApplyNodeChanges(Guid parentGuid, List<KMLBaseObject> kmlObjects, Dictionary<string, KMLStyle> kmlStyles)
    {
      // The base class handles the change first; the rest only merges the KML objects into the
      // geofence tree.
      base.ApplyNodeChanges(parentGuid, kmlObjects, kmlStyles);
      // The scheme's own provider (no setup of the elements window) has the default setup mode, ElementType's zero value,
      // as the shell's current element type has outside a setup (RootSettings is a kind of its own here).
      if (setupMode != default(ElementType) || parentGuid == Guid.Empty)
        return;

      // All edits are made on a full copy of the geofence nodes, whose parent links point into the
      // copy. The live tree changes only when the copy is committed through applyChanges.
      var container = CreateFullCopyList(settings.GeoFences.Nodes);
      var parent = container.FirstOrDefault(e => ((GroupOrElementInfo)e).GUID == parentGuid);
      var newItems = new List<ElementNode>();
      // An unknown parent guid means there is nothing to merge into.
      if (parent == null)
        return;

      bool changedInfo = false;
      bool changedObject = false;
      bool changedStructure = false;

      if (parent.Children != null)
      {
        // Only direct element children of the parent are compared. Each one is matched to a KML
        // object by ID, since child.GUID and kmlObject.ID share the same identity.
        foreach (var child in parent.Children.Where(child => child.Type == GroupNodeType.Element))
        {
          var kmlObject = kmlObjects.FirstOrDefault(kmlObj => kmlObj.ID == child.GUID);
          // A child with no KML object of the same ID was deleted on the KML side, so it is
          // removed from the copy and the structure counts as changed.
          if (kmlObject == null)
          {
            // Такой элемент удалился. Удаляемся и мы
            container.Remove((ElementNode)child);
            changedStructure = true;
            continue;
          }
          if (child.Name != kmlObject.Name)
          {
            child.Name = kmlObject.Name;
            changedInfo = true;
          }
          var element = child as ElementNode;
          if (element == null)
            continue;

          // kmlObjects must be KMLGeoObject instances, because their StyleID is read here. An
          // unknown StyleID gives a null style.
          var style = kmlStyles.ContainsKey(((KMLGeoObject)kmlObject).StyleID) ? kmlStyles[((KMLGeoObject)kmlObject).StyleID] : null;

          // A changed geometry recalculates the area and perimeter before the new object is
          // stored. A result of (0, 0) leaves the stored area properties untouched.
          if (!element.geoCache.GeoFence.IsEquals(kmlObject))
          {
            var fs = ProcessedAreaCalculationHybrid.CalculateSquarePerimeter(kmlObject);
            if (fs.Item1 != 0 || fs.Item2 != 0)
            {
              AppState.AppSettings.SetAreaProps(ElementType.GeoFence, child.GUID, ElementType.RootSettings, fs, true, default(DateTime));
            }
            element.SetKMLObject(kmlObject, style, settings, ElementType.RootSettings);
            changedObject = true;
            if (changedObject)
              continue;
          }

          // The style is compared only when the geometry is unchanged, because SetKMLObject above
          // already stores the new style together with the object.
          if (element.GetKMLStyle((GlobalSettings)settings, ElementType.RootSettings).IsEqual(style))
            continue;

          element.SetKMLStyle(style, settings, ElementType.RootSettings);
          changedObject = true;
          if (changedObject)
            continue;
        }
      }

      var elementType = ElementType.GeoFence;

      //Новые объекты
      var availableModules = GlobalSettingsConstructor.availableModules;
      var modules = settings.GetModulesIncludesAutoAdded().Cast<InstalledModule>().ToArray();
      var installedModules = settings.installedModules;
      var current = Assembly.GetExecutingAssembly();

      // New objects are those whose ID is found nowhere in the geofence tree. An object that
      // already exists under another parent is therefore not added here.
      foreach (var kmlObject in kmlObjects.Where(obj => !settings.GeoFences.ElementGuids.ContainsKey(obj.ID)))
      {
        GroupSettingsStore searchObjectsSettings = null;
        // Settings attached to the KML object are deep-copied so that the new node does not share
        // them with the source. A failed copy is traced, and the node is created without settings.
        if (kmlObject.AgSettings != null)
        {
          try
          {
            searchObjectsSettings = (GroupSettingsStore)kmlObject.AgSettings.CloneObject<object>();
          }
          catch (Exception e7)
          {
            Trace.WriteLine("Ошибка копирования настроек: " + e7.Message, "ShellProvider2");
          }
        }

        var style = kmlStyles.ContainsKey(((KMLGeoObject)kmlObject).StyleID) ? kmlStyles[((KMLGeoObject)kmlObject).StyleID] : null;
        // The new node is created under the parent with the module lists it needs to build its own
        // settings, then gets its KML object and style. AddMissingSettingsElement is called before
        // it joins the copy.
        var elementNode = new ElementNode(kmlObject, style, elementType, searchObjectsSettings, parent, availableModules, modules, installedModules, current);
        elementNode.SetKMLObject(kmlObject, style, settings, ElementType.RootSettings);
        AddMissingSettingsElement(elementNode);  
        newItems.Add(elementNode);
        container.Add(elementNode);
        changedStructure = true;
      }

      var modifiedModules = new Dictionary<AutoGRAPHShell.InstalledModule, string>();
      // Viewer is set by InitializeModuleProviders, which must run before this method. Its
      // installed module's GUID and caption identify the sender in notifications and in the error
      // box.
      var thisModule = ((AutoGRAPHShell.Classes.ModuleProviders.ModuleProvider)Viewer).InstalledModule;

      // With nothing changed, the tree is not committed. Every viewer module is only told that the
      // geofence sources are invalid.
      if (!changedInfo && !changedObject && !changedStructure)
      {
        var obj = settings.GetModulesIncludesAutoAdded().Where(module => module.Module is IViewer);
        foreach (InstalledModule installedModule in obj)
        {
          try
          {
            ((IViewer)installedModule.Module).InvalidSources(installedModule.ShellProvider, SourceChangeType.GEOFENCES, thisModule.GUID);
          }
          catch (Exception ex)
          {
            GlobalSettings.LogFatal("ApplyNodeChanges", ex, installedModule);
            // A viewer that throws is logged and collected with its message. The other viewers are
            // still notified, and the collected errors are shown together at the end.
            modifiedModules.Add(installedModule, ex.getExMessage());
          }
        }
        AppState.RefreshSchemeState();
      }
      else
      {
        if (changedStructure)
        {
          // After removals or additions, the parent's Children are rebuilt from the copy. No
          // remaining children gives null rather than an empty array.
          IEnumerable<GroupOrElementInfo> children = container.Where(e => ((GroupOrElementInfo)e).Parent == parent);
          parent.Children = children.Any() ? children.ToArray() : null;
        }

        AppState.AppSettings.progressBar.Text = GlobalSettings.CommonFields.str_ApplySettings;
        // FrameMap is always part of the flags. A name change adds GeoFenceTree, a geometry or
        // style change adds GeoFenceObjects, and a structure change adds GeoFenceStyles.
        var settingsModified = SettingsType.FrameMap;
        if (changedInfo)
          settingsModified |= SettingsType.GeoFenceTree;
        if (changedObject)
          settingsModified |= SettingsType.GeoFenceObjects;
        if (changedStructure)
          settingsModified |= SettingsType.GeoFenceStyles;

        // The callback commits the copy to the live geofence list. Areas of new nodes are
        // calculated only after that commit, from their stored KML objects; a (0, 0) result is
        // skipped.
        applyChanges(elementType, settingsModified, () =>
        {
          settings.GeoFences.Set(container.ToArray());
          foreach (var newItem in newItems)
          {
            var area = ProcessedAreaCalculationHybrid.CalculateSquarePerimeter(newItem.GetKMLObjectWithOutStyle(ElementType.RootSettings));
            if (area.Item1 != 0 || area.Item2 != 0)
            {
              AppState.AppSettings.SetAreaProps(ElementType.GeoFence, ((GroupOrElementInfo)newItem).GUID, ElementType.RootSettings, area, true, default(DateTime));
            }
          }
        }, modifiedModules);
        AppState.RefreshSchemeState();

        AppState.AppSettings.progressBar.Text = GlobalSettings.CommonFields.str_Ready;
      }

      // With no module errors the method ends here; otherwise one message box lists each module's
      // caption and error.
      if (modifiedModules.Count <= 0)
        return;

      var msg = GlobalSettings.CommonFields.str_ThereAreExceptions;
      foreach (var exceptPerModule in modifiedModules)
      {
        // Each collected error adds a line of the form "Caption: message" below the common header
        // text.
        msg = msg + Environment.NewLine + ((MultiCaption)exceptPerModule.Key).Caption + ": " + exceptPerModule.Value;
      }
      XtraMessageBox.Show(msg, ((MultiCaption)thisModule).Caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
    }

    // Returns the currently displayed reporting period of a ITimeSpanSelector (if any) .
    public ReportTimeSpan GetTimeSpan()
    {
      // Asks the first ITimeSpanSelector module for its period. Returns ReportTimeSpan.Empty when
      // there is none.
      return InCrossWorking(() => settings.installedModules.FirstOrDefault(e => e.Module is ITimeSpanSelector) is AutoGRAPHShell.InstalledModule installedModule
        ? ((ITimeSpanSelector)installedModule.Module).GetTimeSpan((AGInterfaces.UI.IAutoGRAPHShell)installedModule.CreateShellProvider(this))
        : ReportTimeSpan.Empty);
    }

    // Returns the data folder of a IDeviceDataBase (if any) .
    public string GetDataFolder()
    {
      // The first IDeviceDataBase module answers; null means no such module is installed.
      return InCrossWorking(() => settings.installedModules.FirstOrDefault(e => e.Module is AGInterfaces.UI.IDeviceDataBase) is AutoGRAPHShell.InstalledModule installedModule
                  ? ((AGInterfaces.IDeviceDataBase)installedModule.Module).GetDataFolder((AGInterfaces.IAutoGRAPHShell)installedModule.CreateShellProvider(this))
                  : null);
    }

    // Returns a deep copy of the given object.
    public object CloneObject(object settings)
    {
      // The parameter hides the settings field of the class; the copy is made of the argument.
      return settings.CloneObject();
    }

    // Returns the minimum security level for performing the specified operation on the given element.
    public SecurityLevel GetMinimumSecurityLevel(ElementType elementType, SettingsType settingsType, Type sheetType)
    {
      // Both overloads delegate to this provider's installed module.
      return ((InstalledModule)iModule).GetMinimumSecurityLevel(elementType, settingsType, sheetType);
    }

    // Returns the minimum security level for performing the specified operation on the given element.
    public SecurityLevel GetMinimumSecurityLevel(string[] roles, ElementType elementType, SettingsType settingsType, Type sheetType)
    {
      return ((InstalledModule)iModule).GetMinimumSecurityLevel(roles, elementType, settingsType, sheetType);
    }


    public bool OpenPropertiesRegistryTableForm(Guid elementGuid, Guid deviceGuid, PropertyTable propertyTable, string propertyName)
    {
      // The dialog is opened with a size saved in the properties registry module's settings. The
      // first returned settings entry is used if it is a ViewSettings; otherwise new defaults are
      // used.
      var @object = new PropertiesRegistryTableForm(this, elementGuid, deviceGuid, propertyTable, propertyName);
      var settings = AppState.AppSettings.propertiesRegistryModule.ShellProvider.GetMySettings(SettingsType.Module, ElementType.ModuleSettings, Guid.Empty, InheritType.Inherited);
      AutoGRAPHShell.Modules.PropertiesRegistry.ViewSettings viewSettings = null;
      if (settings != null && settings.Length >= 1)
        viewSettings = settings[0] as AutoGRAPHShell.Modules.PropertiesRegistry.ViewSettings;
      if (viewSettings == null)
        viewSettings = new AutoGRAPHShell.Modules.PropertiesRegistry.ViewSettings();
      var defaultSettings = viewSettings;
      // An empty saved size keeps the form's own size.
      if (defaultSettings.propertyTableFormSize != Size.Empty)
        @object.Size = defaultSettings.propertyTableFormSize;
      TranslateExtendersUi.TranslateForm(@object);
      var result = @object.ShowDialog();
      // The final size is written back into the same ViewSettings object, whether the dialog ended
      // with OK or not. The form is then disposed, and only DialogResult.OK gives true.
      defaultSettings.propertyTableFormSize = @object.Size;
      @object.Dispose();
      if (result == DialogResult.OK)
        return true;
      return false;
    }
    #endregion

    // Creates the module providers of the shell.
    public override void InitializeModuleProviders()
    {
      // The base providers are created first. Each provider below receives this shell and the
      // calling module.
      base.InitializeModuleProviders();
      Viewer = new ViewerProvider(this, iModule);
      GeofenceSelector = new GeofenceSelectorProvider(this, iModule);
      PropertiesRegistry = new PropertiesRegistryProvider(this, iModule);
      DeviceDataHandler = new DeviceDataHandlerProvider(this, iModule);
      DevicesProvider = new DevicesProvider(this, iModule);
      TimeSpanSelector = new TimeSpanSelectorProvider(this, iModule);
      TechControl = new TechControlProvider(this, iModule);
      OleServer = new OleServerProvider(this, iModule);
      DeviceContextMenu = new DeviceContextMenuItemProvider(this, iModule);
      TripsSelector = new TripsSelectorProvider(this, iModule);
      DeviceSelector = new DeviceSelectorProvider(this, iModule);
      DeviceDataBase = new DeviceDataBaseProvider(this, iModule);
      Viewers = new ViewersPlayerProvider(this, iModule);
    }

    // Adds the default images and the images of the given folder and its subfolders to the collection.
    public void addImages(AGInterfaces.Extenders.ImageCollection images, string imagesFolder, Dictionary<string, Image> defaultImages = null)
    {
      // Every image is scaled to the collection's ImageSize, so all entries have the same
      // dimensions.
      int width = images.ImageSize.Width;
      int height = images.ImageSize.Height;

      if (defaultImages != null)
      {
        // When default images are given, a cleared image is added first under an empty key, then
        // each default under its dictionary key.
        images.AddImage(ImageExtenders.Resize(MainImageSelectorResource.ClearImage, width, height), string.Empty);
        foreach (var defaultImage in defaultImages)
        {
          images.AddImage(ImageExtenders.Resize(defaultImage.Value, width, height), defaultImage.Key);
        }
      }

      // An empty or blank folder adds only the defaults.
      if (string.IsNullOrWhiteSpace(imagesFolder))
        return;

      try
      {
        var directory = new DirectoryInfo(imagesFolder);
        if (!directory.Exists)
          return;

        var comparer = new FileNamesComparer();
        // Top-level files are added in FileNamesComparer order, keyed by their file name.
        foreach (var file in directory.GetFiles("*.*").OrderBy(file => file.FullName, comparer))
        {
          try
          {
            // A file that cannot be loaded as a Bitmap is traced and skipped; the other files
            // still load.
            images.AddImage(ImageExtenders.Resize(new Bitmap(file.FullName), width, height), file.Name);
          }
          catch (Exception ex)
          {
            Trace.WriteLine("Ошибка загрузки изображения " + file.FullName + ": " + ex.Message, "ShellProvider");
          }
        }

        // Only direct subfolders are scanned; deeper folders are not visited.
        foreach (var subDirectory in directory.GetDirectories().OrderBy(dir => dir.FullName, comparer))
        {
          foreach (var file in subDirectory.GetFiles("*.*").OrderBy(file => file.FullName, comparer))
          {
            try
            {
              // Subfolder files are keyed by subfolder and file name. For example, file a.png in
              // folder Cars becomes "Cars\a.png".
              images.AddImage(ImageExtenders.Resize(new Bitmap(file.FullName), width, height), subDirectory.Name + "\\" + file.Name);
            }
            catch (Exception ex)
            {
              Trace.WriteLine("Ошибка загрузки изображения " + file.FullName + ": " + ex.Message, "ShellProvider");
            }
          }
        }
      }
      catch (Exception ex)
      {
        // Directory access failures end the scan silently after tracing. Images added before the
        // failure stay in the collection.
        Trace.WriteLine(ex.Message, "ShellProvider");
      }
    }

    // Returns a full copy of the given nodes with the parent links pointing into the copy.
    public override List<ElementNode> CreateFullCopyList(ElementNode[] srcNodes)
    {
      // A null source gives null, not an empty list.
      if (srcNodes == null)
        return null;

      var result = new List<ElementNode>(srcNodes.Length);
      foreach (var node in srcNodes)
      {
        // The copies keep the source order, so result[i] is the copy of srcNodes[i].
        result.Add(new ElementNode(node));
      }

      // Parent links are redirected by index. For example, with srcNodes [A, B] where B's parent
      // is A, IndexOf finds A at 0 and B's copy gets result[0], the copy of A. Every parent must
      // be inside srcNodes; otherwise IndexOf returns -1 and the indexer throws.
      for (int i = 0; i < srcNodes.Length; i++)
      {
        var source = srcNodes[i];
        if (((GroupOrElementInfo)source).Parent != null)
        {
          ((GroupOrElementInfo)result[i]).Parent = result[Array.IndexOf<GroupOrElementInfo>(srcNodes, ((GroupOrElementInfo)source).Parent)];
        }
      }

      // Children arrays are rebuilt from the new parent links, so they also point into the copy.
      GroupOrElementInfoExtenders.FillChildrens(result);
      return result;
    }

    #region Реализация IAsyncShell

    // Logs the given message on the server.
    public void ServerLog(ServerLog serverLog, HostSetting hostSetting)
    {
      // A missing host setting fails before any module is called.
      if (hostSetting == null)
      {
        throw new ArgumentNullException("Не задан объект настроек.");
      }
      InCrossWorking(() =>
      {
        // Every installed module receives the log with its own shell provider and the calling
        // module's GUID.
        foreach (InstalledModule installedModule in settings.installedModules)
        {
          try
          {
            ((AGInterfaces.UI.IAutoGRAPHModule)installedModule.Module).ServerLog((AGInterfaces.UI.IAutoGRAPHShell)installedModule.CreateShellProvider(this), serverLog, hostSetting, iModule.GUID);
          }
          catch (Exception ex)
          {
            // A module that fails is logged with its name, and the stack trace at debug level. The
            // loop then goes on with the next module.
            Logger.LogError("Ошибка отправки сгустка на сервер в модуле: " + installedModule.Name, ex);
            Logger.LogDebug("Ошибка отправки сгустка на сервер в модуле: " + ex.StackTrace);
          }
        }
      });
    }

    // Gets the current device's information
    public string GetCurrentDeviceInfo(Guid currDeviceGuid)
    {
      // The call goes through the AGInterfaces.IAutoGRAPHShell interface, and an unknown device
      // gives null.
      var shell = (AGInterfaces.IAutoGRAPHShell)this;
      var devNode = shell.GetElementNodeInfo(ElementType.TrackerSettings, currDeviceGuid);
      if (devNode == null)
        return null;

      var request = new RegistryProperty("SerialNumber");

      // GetProps receives the request object; request.value is read afterwards for the name part.
      shell.PropertiesRegistry.GetProps(ElementType.TrackerSettings, currDeviceGuid, false, new RegistryProperty[] { request });
      var serialInt = shell.GetSerialNumber(currDeviceGuid);

      // A missing or zero serial number is shown as "-".
      var serialValue = serialInt.HasValue ? serialInt.Value : 0;
      var serialNum = serialValue != 0 ? serialValue.ToString() : "-";
      // The result has the form "serial: name: value". For example, serial 123, name Truck and
      // value X give "123: Truck: X".
      var devName = string.Format("{0}: {1}", devNode.Name, request.value);
      return serialNum + ": " + devName;
    }

    // Returns the coordinates of the center of the screen. This method should only be effectual if done by an ISignalModuleMap.
    public Coordinates GetGeoLocationCenterScreen()
    {
      // Only the first ISignalModuleMap module is asked. With none, the coordinates (-777, -777,
      // -777) are returned.
      return InCrossWorking(() => settings.installedModules
                  .FirstOrDefault(module => module.Module is ISignalModuleMap) is AutoGRAPHShell.InstalledModule iModule
        ? ((ISignalModuleMap)iModule.Module).GetGeoLocationCenterScreen((AGInterfaces.UI.IAutoGRAPHShell)iModule.CreateShellProvider(this))
        : new Coordinates(-777, -777, -777));
    }

    // Returns the coordinates of the center of the given address. This method should only be effectual if done by an ISignalModuleMap.
    public Coordinates GetGeoLocationFromAddress(string address)
    {
      // Same module lookup and fallback coordinates as GetGeoLocationCenterScreen, with the
      // address passed through.
      return InCrossWorking(() => settings.installedModules
                  .FirstOrDefault(e => e.Module is ISignalModuleMap) is AutoGRAPHShell.InstalledModule iModule
        ? ((ISignalModuleMap)iModule.Module).GetGeoLocationFromAddress((AGInterfaces.UI.IAutoGRAPHShell)iModule.CreateShellProvider(this), address)
        : new Coordinates(-777, -777, -777));
    }

    public Guid GetCurrentGSGroupOrGeoFence()
    {
      // Only the first IGeoFenceSelector module answers. With none, Guid.Empty is returned.
      return InCrossWorking(() => settings.installedModules
                  .FirstOrDefault(e => e.Module is IGeoFenceSelector) is AutoGRAPHShell.InstalledModule iModule
        ? ((IGeoFenceSelector)iModule.Module).GetCurrentGroupOrGeoFence((AGInterfaces.UI.IAutoGRAPHShell)iModule.CreateShellProvider(this))
        : Guid.Empty);
    }

    public bool SetCurrentGSGroupOrGeoFence(Guid guid)
    {
      return InCrossWorking(() =>
      {
        bool result = false;
        // Every geofence selector is called, even after one has succeeded. The result is true if
        // at least one of them accepted the guid.
        settings.installedModules.Where(e => e.Module is IGeoFenceSelector).ToList().ForEach(iModule =>
        {
          if (((IGeoFenceSelector)iModule.Module).SetCurrentGroupOrGeoFence((AGInterfaces.UI.IAutoGRAPHShell)((InstalledModule)iModule).CreateShellProvider(this), guid))
          {
            result = true;
          }
        });
        return result;
      });
    }

    public Dictionary<Guid, string[]> GetTripsSelectorFileNames()
    {
      // One entry per ITripsSelector module, keyed by that module's GUID. Two modules with the
      // same GUID would make ToDictionary throw.
      return InCrossWorking(() => settings.installedModules.Where(e => e.Module is ITripsSelector).ToDictionary(e => e.GUID, SourceInfoArray));
    }

    string[] SourceInfoArray(AutoGRAPHShell.InstalledModule r)
    {
      // Only the full file names are taken from the first item of the tuple the selector returns.
      return ((ITripsSelector)r.Module).GetSourceInfoArray((AGInterfaces.UI.IAutoGRAPHShell)r.CreateShellProvider(this)).Item1.Select(e => e.fullFileName).ToArray();
    }

    ExternalMapOptions[] AGInterfaces.UI.IAutoGRAPHShell.GetArrayExternalMapOptions()
    {
      // Returns null when no ISignalModuleMap module is installed.
      return InCrossWorking(() => settings.installedModules
                  .FirstOrDefault(module => module.Module is ISignalModuleMap) is AutoGRAPHShell.InstalledModule iModule
        ? ((ISignalModuleMap)iModule.Module).GetArrayExternalMapOptions((AGInterfaces.UI.IAutoGRAPHShell)iModule.CreateShellProvider(this))
        : null);
    }

    System.Drawing.Bitmap AGInterfaces.UI.IAutoGRAPHShell.GetFrameMap(ExternalMapOptions mapOptions, int width, int height, SettingsFrameMap frameSettings)
    {
      // The first map module renders the frame at the requested size. Returns null when no map
      // module is installed.
      return InCrossWorking(() => settings.installedModules
                  .FirstOrDefault(e => e.Module is ISignalModuleMap) is AutoGRAPHShell.InstalledModule iModule
        ? ((ISignalModuleMap)iModule.Module).GetFrameMap((AGInterfaces.UI.IAutoGRAPHShell)iModule.CreateShellProvider(this), mapOptions, width, height, frameSettings)
        : null);
    }


    #endregion

    #region Реализация IElementsManager
    public KMLBaseObject GetKMLObjectWithStyle(GroupOrElementInfo elementInfo, ElementType setupMode = ElementType.RootSettings)
      => (elementInfo as ElementNode)?.GetKMLObjectWithStyle(settings, null, setupMode); 

    public KMLBaseObject GetKMLObjectWithStyleAndSettings(GroupOrElementInfo elementInfo, ElementType setupMode = ElementType.RootSettings)
      => (elementInfo as ElementNode)?.GetKMLObjectWithStyleAndSettings(settings, null, setupMode);

    public KMLBaseObject GetKMLObjectWithStyle(GroupOrElementInfo elementInfo, KMLStyle kmlStyle, ElementType setupMode = ElementType.RootSettings)
      => (elementInfo as ElementNode)?.GetKMLObjectWithStyle((GlobalSettings)settings, kmlStyle, setupMode);

    public KMLBaseObject GetKMLObjectWithOutStyle(GroupOrElementInfo elementInfo, ElementType setupMode = ElementType.RootSettings)
      => (elementInfo as ElementNode)?.GetKMLObjectWithOutStyle(setupMode);

    public KMLStyle GetKMLStyle(GroupOrElementInfo elementInfo, ElementType setupMode = ElementType.RootSettings)
      => (elementInfo as ElementNode)?.GetKMLStyle((GlobalSettings)settings, setupMode);

    public void SetKMLObject(GroupOrElementInfo elementInfo, KMLBaseObject kmlObject, KMLStyle kmlStyle, ElementType setupMode = ElementType.RootSettings) =>
        (elementInfo as ElementNode)?.SetKMLObject(kmlObject, kmlStyle, settings, setupMode);

    /// <summary>
    /// An unknown guid, or a node that is not an ElementNode, leaves everything unchanged.
    /// </summary>
    public void SetKMLObject(Guid guid, KMLBaseObject kmlObject, KMLStyle kmlStyle, ElementType setupMode = ElementType.RootSettings)
    {
      if (!settings.GeoFences.ElementGuids.ContainsKey(guid)) return;
      (settings.GeoFences.ElementGuids[guid] as ElementNode)?.SetKMLObject(kmlObject, kmlStyle, settings, setupMode);
    }

    public void SetKMLObject(GroupOrElementInfo elementInfo, KMLBaseObject kmlObject, ElementType setupMode = ElementType.RootSettings) =>
        (elementInfo as ElementNode)?.SetKMLObject(kmlObject,null, settings, setupMode);

    public void SetKMLStyle(GroupOrElementInfo elementInfo, KMLStyle kmlStyle, ElementType setupMode = ElementType.RootSettings) =>
        (elementInfo as ElementNode)?.SetKMLStyle(kmlStyle, settings, setupMode);
    #endregion
    public void updateImageCollections(string folder, string prevFolder, Size smallSize, Size prevSmallSize, ref AGInterfaces.Extenders.ImageCollection smallImages, AGInterfaces.Extenders.ImageCollection prevSmallImages, Size mediumSize, Size prevMediumSize, ref AGInterfaces.Extenders.ImageCollection mediumImages, AGInterfaces.Extenders.ImageCollection prevMediumImages, Size largeSize, Size prevLargeSize, ref AGInterfaces.Extenders.ImageCollection largeImages, AGInterfaces.Extenders.ImageCollection prevLargeImages, Dictionary<string, Image> defaultImages, bool lastModificationTimeChanged = false)
    {
      // The absolute folder path is resolved once, by the first collection that needs rebuilding,
      // and reused by the others.
      string aggregatePathFileFolder = null;

      // iconSmall
      if ((folder != prevFolder) || (smallSize != prevSmallSize) || lastModificationTimeChanged)
      {
        // A collection is rebuilt when the folder, its own size or the modification flag changed.
        // For example, if only the small size changed, only smallImages is reloaded.
        smallImages = new AGInterfaces.Extenders.ImageCollection(false) { ImageSize = smallSize };
        aggregatePathFileFolder = GetAbsoluteFileName(ShellFolder, folder, true);
        addImages(smallImages, aggregatePathFileFolder, defaultImages);
      }
      else
      {
        // An unchanged collection keeps the previous instance; no copy is made.
        smallImages = prevSmallImages;
      }

      // iconMedium
      if ((folder != prevFolder) || (mediumSize != prevMediumSize) || lastModificationTimeChanged)
      {
        mediumImages = new AGInterfaces.Extenders.ImageCollection(false) { ImageSize = mediumSize };
        if (aggregatePathFileFolder == null)
        {
          aggregatePathFileFolder = GetAbsoluteFileName(ShellFolder, folder, true);
        }

        addImages(mediumImages, aggregatePathFileFolder, defaultImages);
      }
      else
      {
        mediumImages = prevMediumImages;
      }

      // iconLarge
      if ((folder != prevFolder) || (largeSize != prevLargeSize) || lastModificationTimeChanged)
      {
        largeImages = new AGInterfaces.Extenders.ImageCollection(false) { ImageSize = largeSize };
        if (aggregatePathFileFolder == null)
        {
          aggregatePathFileFolder = GetAbsoluteFileName(ShellFolder, folder, true);
        }

        addImages(largeImages, aggregatePathFileFolder, defaultImages);
      }
      else
      {
        largeImages = prevLargeImages;
      }
    }

    AGInterfaces.Extenders.ImageCollection[] AGInterfaces.UI.IAutoGRAPHShell.GetModuleImages(ElementType elementType)
    {
      return ((GlobalSettings)settings).GetModuleImages(elementType);
    }

    byte[] AGInterfaces.UI.IAutoGRAPHShell.GetAffectCalculationSettingsHash(Guid guid)
    {
      byte[] result;
      // Collects the calculation-affecting settings of every installed module for the guid. Null
      // answers are dropped and the rest are flattened in module order, so a different module
      // order gives a different hash.
      var allssets = settings.installedModules.Select(ee => ee.Module.GetAffectCalculationSettings((AGInterfaces.IAutoGRAPHShell)ee.CreateShellProvider(this), guid))
          .Where((IEnumerable<AGInterfaces.IAutoGRAPHSettings> jObown) => jObown != null)
          .SelectMany(zzz => zzz)
          .ToArray();

      using (var memoryStream = new MemoryStream())
      {
        // The collected settings are serialized in binary form to memory, and the stream is
        // rewound so that SHA1 hashes them from the start.
        SharpSerializer xmlSerializer = new SharpSerializer(GlobalSettings.getSerializerBinarySettings());

        xmlSerializer.Serialize(allssets, memoryStream);
        memoryStream.Seek(0, SeekOrigin.Begin);
        // The SHA1 digest is 20 bytes long; equal serialized settings give equal hashes.
        result = SHA1.Create().ComputeHash(memoryStream);
      }


      return result;
    }

    public override GroupOrElementInfo[] GetAccessibleDeviceNodes()
    {
      // The accessible nodes depend on this provider, its module and its setup mode.
      return ((GlobalSettings)settings).GetModuleElements(this, iModule, setupMode);
    }

    #region Реализация ILocalizationAccessor
    public string GetLocalizedApplicationName()
    {
      return ((GlobalSettings)settings).GetLocalizedApplicationName();
    }
    public string GetApplicationName(string locale)
    {
      return ((GlobalSettings)settings).GetApplicationName(locale);
    }
    #endregion


    #region Реализация ISettingsEventRaiser
    public void RaiseSettingsApplied()
    {
      OnSettingsApplied();
    }
    public void RaiseSettingsSaved()
    {
      OnSettingsSaved();
    }

    private void OnSettingsApplied()
    {
      // The handler is copied to a local first, so a handler removed between the null check and
      // the call cannot cause a NullReferenceException.
      var handler = SettingsApplied;
      if (handler == null) return;
      handler(this, EventArgs.Empty);
    }

    private void OnSettingsSaved()
    {
      // Same copy-then-invoke pattern as OnSettingsApplied, with an empty EventArgs.
      var handler = SettingsSaved;
      if (handler == null) return;
      handler(this, EventArgs.Empty);
    }

    /// <summary>
    /// Возвращает количество параллельно считающихся потоков на процессоре
    /// </summary>
    int AGInterfaces.UI.IAutoGRAPHShell.GetCalculationThreadsCount()
    {
      // The explicit interface member only forwards to the base class implementation.
      return base.GetCalculationThreadsCount();
    }
    #endregion
  }
}
