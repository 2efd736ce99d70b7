using System;
using System.Collections.Generic;
using System.Reflection;
using AGInterfaces.Logger;
using AGInterfaces.ModuleProviders;
using KML;

namespace AGInterfaces
{
    /// <summary>
    /// Non-UI part of what the shell offers each module: its settings, the element tree, folders,
    /// the other modules and the providers through which modules reach each other. Each module
    /// gets its own instance, tied to that module.
    /// </summary>
    [Obfuscation(Exclude = true)]
    public interface IAutoGRAPHShell
    {
        /// <summary>
        /// Guid of the module this instance belongs to.
        /// </summary>
        Guid Guid { get; }

        /// <summary>
        /// The module this instance belongs to.
        /// </summary>
        IAutoGRAPHModule module { get; }

        /// <summary>
        /// Guid of the scheme now open.
        /// </summary>
        Guid SchemeGuid { get; }

        /// <summary>Name of the open scheme's file (empty when none is open).</summary>
        string SchemeFileName { get; }

        IAGLogger Logger { get; }

        /// <summary>
        /// Folders of the program, of the user's data, of the data shared by all users and of the
        /// module assemblies.
        /// </summary>
        string ShellFolder { get; }
        string UserDataFolder { get; }
        string CommonDataFolder { get; }
        string ModulesFolder { get; }

        /// <summary>
        /// Two-letter code of the language of the interface, e.g. "en".
        /// </summary>
        string TwoLetterLang { get; }

        /// <summary>
        /// Settings of the module of the given kind for the element; null when there are none.
        /// </summary>
        IAutoGRAPHSettings[] GetMySettings(SettingsType type, ElementType element = default(ElementType), Guid guid = default(Guid), InheritType inheritType = InheritType.Default);

        /// <summary>
        /// Stores settings of the module of the given kind for the element.
        /// </summary>
        void SetMySettings(IAutoGRAPHSettings[] settings, SettingsType type, ElementType element, Guid guid);

        /// <summary>
        /// Guids of the modules for which predicate holds.
        /// </summary>
        Guid[] GetModulesGuidArray(Func<IAutoGRAPHModule, bool> predicate);

        /// <summary>
        /// The module with the guid; null when there is none.
        /// </summary>
        ModuleInfo GetModuleInfo(Guid guid);

        /// <summary>
        /// Runs func with the shell instance of another module and returns what it returns.
        /// </summary>
        object ExecuteByAnotherProvider(Func<IAutoGRAPHShell, object> func, Guid moduleGuid);

        /// <summary>
        /// Runs the delegate on the thread of the interface and returns what it returns.
        /// </summary>
        object InvokeMethod(Delegate method);
        object InvokeMethod(Delegate method, params object[] args);

        /// <summary>
        /// Full name of fileName taken relative to folder; relative names are kept when
        /// tryRelative is set and the file lies in folder.
        /// </summary>
        string GetAbsoluteFileName(string folder, string fileName, bool tryRelative);
        string GetRelativeFileName(string folder, string fileName, bool tryRelative);

        /// <summary>
        /// Elements of the object model.
        /// </summary>
        GroupOrElementInfo GetElementNodeInfo(ElementType element, Guid guid);
        GroupOrElementInfo[] GetElementNodes(ElementType element, Guid parentGuid = default(Guid), bool includeSubGroups = true);
        Dictionary<Guid, GroupOrElementInfo> GetElementGuids(ElementType element);
        bool SetElementNodes(ElementType element, GroupOrElementInfo[] nodes);
        bool DeleteElementNodes(ElementType element, Guid[] guids);

        /// <summary>
        /// The parameters of the given kind that each device-data handler computes for the device, per handler.
        /// </summary>
        Dictionary<ModuleInfo, DevPrmsGroupInfo[]> GetDeviceDataHandlersDevPrmInfo(Guid guid, DevPrmsType type, ImagesSize imagesSize);

        /// <summary>
        /// Replaces the children of the parent by the objects read from a KML file.
        /// </summary>
        void ApplyNodeChanges(Guid parentGuid, List<KMLBaseObject> kmlObjects, Dictionary<string, KMLStyle> kmlStyles);

        /// <summary>
        /// Serial number of a device; null when it has none.
        /// </summary>
        int? GetSerialNumber(Guid guid);
        void SetSerialNumber(Dictionary<Guid, int?> serialNumbers);
        string GetRegistrationNumber(Guid guid);

        MainImageProps GetImageProps(ElementType element, Guid guid);
        void SetImageProps(ElementType element, Dictionary<Guid, MainImageProps> imageProps);

        IDataViewerFormatters GetFormatters();

        /// <summary>
        /// Gives each installed module its default settings on a new element node (a geofence made from a stage) where it
        /// holds none.
        /// </summary>
        void AddMissingSettingsElement(GroupOrElementInfo node);

        /// <summary>
        /// Object that holds the calculation resources; the caller disposes it.
        /// </summary>
        IDisposable CreateAga2Obj(bool forDrawing);

        /// <summary>
        /// Providers through which modules reach the other modules.
        /// </summary>
        IViewerProvider Viewer { get; }
        IPropertiesRegistryProvider PropertiesRegistry { get; }
        IDeviceSelectorProvider DeviceSelector { get; }
        IModuleProvider TripsSelector { get; }
        ITechControlProvider TechControl { get; }
        IDeviceDataHandlerProvider DeviceDataHandler { get; }

        /// <summary>
        /// The devices the calling module may see, as element nodes.
        /// </summary>
        GroupOrElementInfo[] GetAccessibleDeviceNodes();

        /// <summary>
        /// The members (of the kinds asked for) of the data the device data handler computes, as expressions of the
        /// given class of parameters may use them; groupType narrows them to a group of described members.
        /// </summary>
        IEnumerable<AGBaseMember> GetBaseMembers(DevPrmsType classes, bool withBase, MemberTypes memberTypes, AGInfoGroupType groupType = AGInfoGroupType.Default);
    }
}
