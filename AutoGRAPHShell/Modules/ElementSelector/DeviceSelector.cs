using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.UI.Modules.ElementSelector;

namespace AutoGRAPHShell.Modules.ElementSelector
{
    /// <summary>
    /// The shell's built-in module that selects devices (the UI module AutoGRAPHShell.UI.Modules.ElementSelector.DeviceSelector
    /// derives from it). A scheme binds it by type name to the module it serves (see ModuleBinding).
    /// It owns the module's settings objects and its controls (the selector panel and its option sheets),
    /// and builds the view properties (images, cursor colour) of devices and groups from their settings.
    /// </summary>
    [ModuleInfo("Device selector", "", "", "DeviceSelector", true)]
    public class DeviceSelector : AGInterfaces.IAutoGRAPHModule
    {
        public virtual void Initialize(AGInterfaces.IAutoGRAPHShell shellProvider)
        {
        }

        public virtual void Close(AGInterfaces.IAutoGRAPHShell shellProvider)
        {
        }

        /// <summary>The common settings of the module (groups list, virtual trees) and a selector's individual view options.</summary>
        public virtual IAutoGRAPHSettings[] GetSettingsObject(AGInterfaces.IAutoGRAPHShell shellProvider, SettingsType type, ElementType element)
        {
            if (type == SettingsType.ModDevComSettings || type == SettingsType.ModuleCommon || (type == SettingsType.ModCommon && element == ElementType.CommonGroup))
                return new IAutoGRAPHSettings[] { new ModDevComSettings() };
            if (type == SettingsType.ModIndOptions || type == SettingsType.ModuleIndividual || (type == SettingsType.Individual && element == ElementType.Options))
                return new IAutoGRAPHSettings[] { new ModDevIndSettings() };
            if (type == SettingsType.GroupCommonOptions && element == ElementType.Device)
                return new IAutoGRAPHSettings[] { new BackForeImagesSettings(), new CursorColouringSettings() };
            return null;
        }

        public virtual void FireChanges(AGInterfaces.IAutoGRAPHShell shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
        }

        public virtual SettingsValidateResult SettingsObjectValidate(AGInterfaces.IAutoGRAPHShell shellProvider, object settings, List<string> messages, Guid senderGuid)
        {
            return new SettingsValidateResult(false, settings);
        }

        public virtual void ImportSettings(ElementType element, string source, Dictionary<string, string> values, object first, object second,
            ref object third, ref object fourth, ref object fifth, ref object sixth, int version)
        {
        }

        public virtual IEnumerable<IAutoGRAPHSettings> GetAffectCalculationSettings(AGInterfaces.IAutoGRAPHShell shellProvider, Guid senderGuid)
        {
            return null;
        }

        public virtual Tuple<string, string> RecommendedClassName(Type selectorType)
        {
            return null;
        }

        /// <summary>The sources of the devices changed: the shell's device selector provider hears of it.</summary>
        public virtual void InvalidSources(AGInterfaces.IAutoGRAPHShell shellProvider, SourceChangeType changeType, Guid senderGuid)
        {
            ((AGInterfaces.UI.IAutoGRAPHShell)shellProvider).DeviceSelector.InvalidSources(changeType, senderGuid);
        }

        /// <summary>The images that mark a device's cursor: its background and foreground images.</summary>
        public virtual ImagingSettings GetCursorImaging(AGInterfaces.IAutoGRAPHShell shellProvider, Guid guid, ImagesSize imagesSize)
        {
            IAutoGRAPHSettings[] imageSettings = shellProvider.GetMySettings(SettingsType.BackForeImagesSettings, ElementType.Device, guid, InheritType.None);
            if (imageSettings == null || imageSettings.Length == 0 || !(imageSettings[0] is BackForeImagesSettings backFore))
                return null;
            return new ImagingSettings(backFore.backgroundImages, backFore.foregroundImages);
        }

        /// <summary>The images of an element, bottom to top: background images, the main image, foreground images.</summary>
        public virtual List<AGInterfaces.ImageProperties> getImagePropertiesList(AGInterfaces.IAutoGRAPHShell shellProvider, IAutoGRAPHSettings[] grpComSettings, OnlineInfo onlineInfo, MainImageProps mainImage)
        {
            var modulesImages = ((AGInterfaces.UI.IAutoGRAPHShell)shellProvider).GetModuleImages(ElementType.Device);
            var images = new List<AGInterfaces.ImageProperties>();
            if (modulesImages == null || modulesImages.Length < 3)
                return images;
            AutoGRAPHShell.UI.Extenders.ImageExtenders.addImageProperties(images, mainImage, onlineInfo?.finalParams, true, modulesImages[2].Images);
            return images;
        }

        public virtual ModuleControl[] GetModuleControls(AGInterfaces.UI.IAutoGRAPHShell shellProvider, SettingsType type, ElementType element, ModuleControlsFlags flags,
            object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object elmComSettingsObject)
        {
            if (type == SettingsType.GroupContent && element == ElementType.CommonSetts)
            {
                ElementSelectorPanel panel = new ElementSelectorPanel(ElementType.Device) { AutoGraphShell = shellProvider, OwnerModule = this as AGInterfaces.UI.IAutoGRAPHModule };
                panel.ApplyIndicatorSettings(modIndSettingsObject != null ? ((IAutoGRAPHSettings[])modIndSettingsObject)[0] as ModIndSettings : null);
                return new ModuleControl[] { panel };
            }
            if (type == SettingsType.ModIndOptions && element == ElementType.CommonGroup)
                return new ModuleControl[] { new ElementSelectorModIndOptSheet(ElementType.Device) };
            if (type == SettingsType.ModCommon && element == ElementType.CommonGroup)
                return new ModuleControl[] { new ElementSelectorModComOptFrmtSheet() };
            if (type == SettingsType.GroupCommonOptions && element == ElementType.Device)
                return new ModuleControl[] { new ElementSelectorGrpComOptCursorColorsSheet() };
            return null;
        }

        /// <summary>How a device or group is drawn: its images and cursor colour, and when it was last online.</summary>
        public ViewProperties GetGroupOrDeviceProps(AGInterfaces.UI.IAutoGRAPHShell shellProvider, Guid guid, OnlineInfo onlineInfo)
        {
            return getGroupOrDeviceProps(shellProvider, guid, onlineInfo, getImagePropertiesList);
        }

        /// <summary>As GetGroupOrDeviceProps, with the images listed by getImagePropertiesList.</summary>
        public ViewProperties getGroupOrDeviceProps(AGInterfaces.IAutoGRAPHShell shellProvider, Guid guid, OnlineInfo onlineInfo,
            Func<AGInterfaces.IAutoGRAPHShell, IAutoGRAPHSettings[], OnlineInfo, MainImageProps, List<AGInterfaces.ImageProperties>> getImagePropertiesList)
        {
            // A device whose groups hold none of the selector's group settings (images and cursor colours, edited in the elements
            // window) has no background or foreground images and the default cursor colour; one whose groups choose no main image
            // has the images' blank one, as the selector's tree shows it.
            IAutoGRAPHSettings[] settings = shellProvider.GetMySettings(SettingsType.BackForeImagesSettings, ElementType.Device, guid, InheritType.Forced);
            if (settings == null || settings.Length < 2)
                settings = new IAutoGRAPHSettings[] { new BackForeImagesSettings(), new CursorColouringSettings() };
            MainImageProps image = shellProvider.GetImageProps(ElementType.Device, guid) ?? new MainImageProps(string.Empty);
            List<AGInterfaces.ImageProperties> imageProps = getImagePropertiesList(shellProvider, settings, onlineInfo, image);
            Color cursorColor = settings[1] is CursorColouringSettings colouring && colouring.cursorColoring != null
                ? Color.FromArgb(colouring.cursorColoring.defaultColor) : Color.Empty;
            RegistryProperty[] properties = { new RegistryProperty("LastOnlineUpdate") };
            shellProvider.PropertiesRegistry.GetProps(ElementType.Device, guid, false, properties, default(DateTime));
            return new ViewProperties(TimeZoneInfo.Local, properties[0].value, null, 0, false, cursorColor, imageProps.ToArray());
        }

        public Dictionary<Guid, ViewProperties> GetGroupChildrenProps(AGInterfaces.UI.IAutoGRAPHShell shellProvider, Guid guid, Dictionary<Guid, OnlineInfo> onlineInfoDict)
        {
            return GetGroupChildrenProps(shellProvider, guid, onlineInfoDict, null, out _, out _);
        }

        /// <summary>The view properties of a group's devices (only the selected ones when a selection is given).</summary>
        public Dictionary<Guid, ViewProperties> GetGroupChildrenProps(AGInterfaces.UI.IAutoGRAPHShell shellProvider, Guid guid, Dictionary<Guid, OnlineInfo> onlineInfoDict,
            HashSet<Guid> selectedGuids, out Dictionary<GroupOrElementInfo, bool> geoFenceInfo, out Dictionary<PropertyTable, bool> visibleGFTables)
        {
            geoFenceInfo = new Dictionary<GroupOrElementInfo, bool>();
            visibleGFTables = new Dictionary<PropertyTable, bool>();
            GroupOrElementInfo groupInfo = shellProvider.GetElementNodeInfo(ElementType.Device, guid);
            if (groupInfo == null || groupInfo.Children == null || groupInfo.Children.Length == 0)
                return null;
            var props = new Dictionary<Guid, ViewProperties>();
            foreach (var child in groupInfo.Children.Where(e => e.Type == GroupNodeType.Element))
            {
                if (selectedGuids != null && !selectedGuids.Contains(child.GUID))
                    continue;
                OnlineInfo onlineInfo = null;
                onlineInfoDict?.TryGetValue(child.GUID, out onlineInfo);
                ViewProperties childProps = GetGroupOrDeviceProps(shellProvider, child.GUID, onlineInfo);
                if (childProps != null)
                    props[child.GUID] = childProps;
            }
            return props.Count > 0 ? props : null;
        }
    }
}
