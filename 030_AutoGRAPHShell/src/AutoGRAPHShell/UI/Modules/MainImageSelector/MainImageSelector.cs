/*
 * Keeps fifteen image collections, one small, medium and large set for each of five element kinds
 * (devices, geofences, drivers, implements, tasks), and hands them to the shell's settings UI.
 * When the module-common settings change, FireChanges fetches the previous and current settings
 * and passes them to UpdateImages. UpdateImages works out which kinds need their app-level icons
 * read again, saves the current collections as the previous ones, and asks the shell to rebuild
 * each kind's three collections through ref parameters. GetModuleControls builds the option
 * sheets, and GetImageCollections gives other code one kind's three sizes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using AGInterfaces;
using AGInterfaces.Extenders;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.MainImageSelector;

namespace AutoGRAPHShell.UI.Modules.MainImageSelector
{
    public sealed class MainImageSelector : global::AutoGRAPHShell.Modules.MainImageSelector.MainImageSelector, AGInterfaces.UI.IAutoGRAPHModule
    {
        /// <summary>
        /// Folder names for each element kind, passed to the shell as both the current folder and,
        /// once previous settings exist, the app-level folder.
        /// </summary>
        public string devicesFolder = "Devices";
        public string geoFencesFolder = "GeoFences";
        public string driversFolder = "Drivers";
        public string implementsFolder = "Implements";
        public string tasksFolder = "Tasks";     
        /// <summary>
        /// Each collection stays null until the first UpdateImages call fills it through a ref
        /// argument, so any reader must allow for null.
        /// </summary>
        public ImageCollection smallDeviceImages;
        public ImageCollection mediumDeviceImages;
        public ImageCollection largeDeviceImages;
        public ImageCollection smallGeoFenceImages;
        public ImageCollection mediumGeoFenceImages;
        public ImageCollection largeGeoFenceImages;
        public ImageCollection smallDriverImages;
        public ImageCollection mediumDriverImages;
        public ImageCollection largeDriverImages;
        public ImageCollection smallImplementImages;
        public ImageCollection mediumImplementImages;
        public ImageCollection largeImplementImages;
        public ImageCollection smallTaskImages;
        public ImageCollection mediumTaskImages;
        public ImageCollection largeTaskImages;

        void AGInterfaces.UI.IAutoGRAPHModule.ServerLog(AGInterfaces.UI.IAutoGRAPHShell e, AGInterfaces.UI.ServerLog f, HostSetting g, Guid i) { }
        /// <summary>
        /// Builds the option sheets for a settings scope and element kind, returning null for any
        /// combination it does not handle.
        /// </summary>
        public ModuleControl[] GetModuleControls(AGInterfaces.UI.IAutoGRAPHShell baseShellProvider, 
            SettingsType type, ElementType element, ModuleControlsFlags flags, 
            object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, 
            object elmComSettingsObject)
        {
            // Only the first non-null provider is kept, so later calls with a different shell
            // leave the stored provider unchanged.
            if (this.baseShellProvider == null)
                this.baseShellProvider = baseShellProvider;
            switch (type)
            {
                // The group-common sheet gets the large collection of all five kinds whatever the
                // element, and ElementKind tells it which kind is being edited.
                case SettingsType.GroupCommon:
                    switch (element)
                    {
                        case ElementType.Device:
                        case ElementType.GeoFence:
                        case ElementType.Driver:
                        case ElementType.Implement:
                        case ElementType.Task:
                            MainImageSelectorGrpComOptSheet sht = new MainImageSelectorGrpComOptSheet(){ Shell = baseShellProvider, ElementKind = element,
                              PrimaryImages = largeDeviceImages, SecondaryImages = largeGeoFenceImages, 
                                TertiaryImages = largeDriverImages, QuaternaryImages = largeImplementImages, 
                                QuinaryImages = largeTaskImages};
                            return new ModuleControl[] { sht };
                        default:
                            return null;
                    }
                // This case matches only when type equals exactly Module combined with Common; a
                // value carrying any further flag falls to the default and gets null, unlike the
                // HasFlag test in FireChanges.
                case SettingsType.Module | SettingsType.Common:
                    switch (element)
                    {
                        case ElementType.None:
                            // The sizes sheet is made without the shell or any image collection.
                            return new ModuleControl[] { new MainImageSelectorModComOptSizesSheet() };
                        default:
                            return null;
                    }
                default:
                    return null;
            }
        }

        /// <summary>
        /// Reacts to settings changes only for ElementType.None, and only when the change includes
        /// both the Module and Common flags; every other element kind is ignored.
        /// </summary>
        public override void FireChanges(AGInterfaces.IAutoGRAPHShell shellProvider, SettingsType types, ElementType element, 
            PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
            switch (element)
            {
                case ElementType.None:
                    // HasFlag is true when both flags are set, even alongside other flags, so a
                    // change typed Module|Common|GroupCommon still rebuilds the images.
                    if (types.HasFlag(SettingsType.Module | SettingsType.Common))
                    {
                        IAutoGRAPHSettings[] prevSettings =
                            previousSettings.getMyPrevSettings(SettingsType.Module | SettingsType.Common, ElementType.None, Guid.Empty,
                                InheritType.Top);
                        // The previous settings become null when the array is null, empty, or its
                        // first entry is not a ModComSettings; UpdateImages then treats the call
                        // as a first load.
                        ModComSettings prevComSettings = prevSettings != null && prevSettings.Length >= 1
                            ? prevSettings[0] as ModComSettings
                            : null;
                        // The current settings are read by indexing entry zero and casting
                        // directly, so this expects at least one entry of type ModComSettings: an
                        // empty array throws IndexOutOfRangeException and any other type throws
                        // InvalidCastException.
                        UpdateImages(shellProvider, prevComSettings,
                            (ModComSettings)shellProvider.GetMySettings(SettingsType.Module | SettingsType.Common,
                                ElementType.None, Guid.Empty, InheritType.Top)[0]);
                    }
                    break;
            }
        }

        /// <summary>
        /// Rebuilds all fifteen collections in five calls to the shell, one per element kind, each
        /// covering small, medium and large together.
        /// </summary>
        public void UpdateImages(AGInterfaces.IAutoGRAPHShell shellProvider, ModComSettings prevComSettings, ModComSettings comSettings)
        {
            // The previous-state locals start as null, Size.Empty and false, and keep those values
            // when there are no previous settings, so the shell then gets no earlier collections,
            // sizes or app-level folders.
            ImageCollection smallDeviceImagesPrev = null;
            ImageCollection mediumDeviceImagesPrev = null;
            ImageCollection largeDeviceImagesPrev = null;
            ImageCollection smallGeoFenceImagesPrev = null;
            ImageCollection mediumGeoFenceImagesPrev = null;
            ImageCollection largeGeoFenceImagesPrev = null;
            ImageCollection smallDriverImagesPrev = null;
            ImageCollection mediumDriverImagesPrev = null;
            ImageCollection largeDriverImagesPrev = null;
            ImageCollection smallImplementImagesPrev = null;
            ImageCollection mediumImplementImagesPrev = null;
            ImageCollection largeImplementImagesPrev = null;
            ImageCollection smallTaskImagesPrev = null;
            ImageCollection mediumTaskImagesPrev = null;
            ImageCollection largeTaskImagesPrev = null;
            bool rereadAppLevelDeviceIcons = false;
            bool rereadAppLevelGeoFenceIcons = false;
            bool rereadAppLevelDriverIcons = false;
            bool rereadAppLevelImplementIcons = false;
            bool rereadAppLevelTaskIcons = false;
            string appLevelDeviceFolder = null, appLevelGeoFenceFolder = null, appLevelDriverFolder = null,
                appLevelImplementFolder = null, appLevelTaskFolder = null;
            Size prevSmallImagesSize = Size.Empty, prevMediumImagesSize = Size.Empty, prevLargeImagesSize = 
                Size.Empty;
            // Previous state is gathered only when earlier settings exist.
            if (prevComSettings != null)
            {
                // A kind's app-level icons are marked for rereading only when its
                // last-modification time differs from the previous settings. For example, equal
                // device times leave rereadAppLevelDeviceIcons false, while a changed task time
                // alone sets only rereadAppLevelTaskIcons.
                rereadAppLevelDeviceIcons = !comSettings.deviceIconsLastModificationTime
                    .Equals(prevComSettings.deviceIconsLastModificationTime);
                rereadAppLevelGeoFenceIcons = !comSettings.geoFenceIconsLastModificationTime
                    .Equals(prevComSettings.geoFenceIconsLastModificationTime);
                rereadAppLevelDriverIcons = !comSettings.driverIconsLastModificationTime
                    .Equals(prevComSettings.driverIconsLastModificationTime);
                rereadAppLevelImplementIcons = !comSettings.implementIconsLastModificationTime
                    .Equals(prevComSettings.implementIconsLastModificationTime);
                rereadAppLevelTaskIcons = !comSettings.taskIconsLastModificationTime
                    .Equals(prevComSettings.taskIconsLastModificationTime);
                // With previous settings present, the app-level folder equals the current folder
                // name; without them it stays null.
                appLevelDeviceFolder = devicesFolder;
                appLevelGeoFenceFolder = geoFencesFolder;
                appLevelDriverFolder = driversFolder;
                appLevelImplementFolder = implementsFolder;
                appLevelTaskFolder = tasksFolder;
                // The current collections must be copied here, before the calls below, because
                // each call takes the fields by ref and may replace them; copying later would pass
                // the new collections as the previous ones.
                smallDeviceImagesPrev = smallDeviceImages;
                mediumDeviceImagesPrev = mediumDeviceImages;
                largeDeviceImagesPrev = largeDeviceImages;
                smallGeoFenceImagesPrev = smallGeoFenceImages;
                mediumGeoFenceImagesPrev = mediumGeoFenceImages;
                largeGeoFenceImagesPrev = largeGeoFenceImages;
                smallDriverImagesPrev = smallDriverImages;
                mediumDriverImagesPrev = mediumDriverImages;
                largeDriverImagesPrev = largeDriverImages;
                smallImplementImagesPrev = smallImplementImages;
                mediumImplementImagesPrev = mediumImplementImages;
                largeImplementImagesPrev = largeImplementImages;
                smallTaskImagesPrev = smallTaskImages;
                mediumTaskImagesPrev = mediumTaskImages;
                largeTaskImagesPrev = largeTaskImages;
                // Previous sizes come from the old settings, so the shell can compare them with
                // comSettings' sizes for each of the three levels.
                prevSmallImagesSize = prevComSettings.smallImagesSize2;
                prevMediumImagesSize = prevComSettings.mediumImagesSize2;
                prevLargeImagesSize = prevComSettings.largeImagesSize2;
            }
            ((AGInterfaces.UI.IAutoGRAPHShell)shellProvider).updateImageCollections(devicesFolder, appLevelDeviceFolder, 
                comSettings.smallImagesSize2, prevSmallImagesSize, 
                ref smallDeviceImages, smallDeviceImagesPrev, 
                comSettings.mediumImagesSize2, prevMediumImagesSize, 
                ref mediumDeviceImages, mediumDeviceImagesPrev, 
                comSettings.largeImagesSize2, prevLargeImagesSize, 
                ref largeDeviceImages, largeDeviceImagesPrev,
                new Dictionary<string, Image>()
                {
                    {"gpsStation.png", MainImageSelectorResource.GpsStation48},
                    {"smsStation.png", MainImageSelectorResource.SmsStation48}
                }, rereadAppLevelDeviceIcons);
            ((AGInterfaces.UI.IAutoGRAPHShell)shellProvider).updateImageCollections(geoFencesFolder, appLevelGeoFenceFolder,
                comSettings.smallImagesSize2, prevSmallImagesSize, 
                ref smallGeoFenceImages, smallGeoFenceImagesPrev,
                comSettings.mediumImagesSize2, prevMediumImagesSize, 
                ref mediumGeoFenceImages, mediumGeoFenceImagesPrev,
                comSettings.largeImagesSize2, prevLargeImagesSize, 
                ref largeGeoFenceImages, largeGeoFenceImagesPrev,
                new Dictionary<string, Image>()
                {
                    {"gpsStation.png", MainImageSelectorResource.GpsStation48},
                    {"smsStation.png", MainImageSelectorResource.SmsStation48}
                }, rereadAppLevelGeoFenceIcons);
            ((AGInterfaces.UI.IAutoGRAPHShell)shellProvider).updateImageCollections(driversFolder, appLevelDriverFolder, 
                comSettings.smallImagesSize2, prevSmallImagesSize, 
                ref smallDriverImages, smallDriverImagesPrev, 
                comSettings.mediumImagesSize2, prevMediumImagesSize, 
                ref mediumDriverImages, mediumDriverImagesPrev,
                comSettings.largeImagesSize2, prevLargeImagesSize, 
                ref largeDriverImages, largeDriverImagesPrev,
                new Dictionary<string, Image>()
                {
                    {"gpsStation.png", MainImageSelectorResource.GpsStation48},
                    {"smsStation.png", MainImageSelectorResource.SmsStation48}
                }, rereadAppLevelDriverIcons);
            ((AGInterfaces.UI.IAutoGRAPHShell)shellProvider).updateImageCollections(implementsFolder, appLevelImplementFolder, 
                comSettings.smallImagesSize2, prevSmallImagesSize, 
                ref smallImplementImages, smallImplementImagesPrev, 
                comSettings.mediumImagesSize2, prevMediumImagesSize, 
                ref mediumImplementImages, mediumImplementImagesPrev,
                comSettings.largeImagesSize2, prevLargeImagesSize, 
                ref largeImplementImages, largeImplementImagesPrev,
                new Dictionary<string, Image>()
                {
                    {"gpsStation.png", MainImageSelectorResource.GpsStation48},
                    {"smsStation.png", MainImageSelectorResource.SmsStation48}
                }, rereadAppLevelImplementIcons);
            ((AGInterfaces.UI.IAutoGRAPHShell)shellProvider).updateImageCollections(tasksFolder, appLevelTaskFolder, 
                comSettings.smallImagesSize2, prevSmallImagesSize, 
                ref smallTaskImages, smallTaskImagesPrev,
                comSettings.mediumImagesSize2, prevMediumImagesSize, 
                ref mediumTaskImages, mediumTaskImagesPrev,
                comSettings.largeImagesSize2, prevLargeImagesSize, 
                ref largeTaskImages, largeTaskImagesPrev,
                new Dictionary<string, Image>()
                {
                    {"gpsStation.png", MainImageSelectorResource.GpsStation48},
                    {"smsStation.png", MainImageSelectorResource.SmsStation48},
                    {"Task-to.png", MainImageSelectorResource.TaskTo48}
                }, rereadAppLevelTaskIcons);
        }

        /// <summary>
        /// Returns one kind's collections in the fixed order small, medium, large; entries can be
        /// null before UpdateImages has run.
        /// </summary>
        internal ImageCollection[] GetImageCollections(ElementType e)
        {
            switch (e)
            {
                case ElementType.Device:
                    return new ImageCollection[] { smallDeviceImages, mediumDeviceImages, largeDeviceImages };
                case ElementType.GeoFence:
                    return new ImageCollection[] { smallGeoFenceImages, mediumGeoFenceImages, largeGeoFenceImages };
                case ElementType.Driver:
                    return new ImageCollection[] { smallDriverImages, mediumDriverImages, largeDriverImages };
                case ElementType.Implement:
                    return new ImageCollection[] { smallImplementImages, mediumImplementImages, largeImplementImages };
                case ElementType.Task:
                    return new ImageCollection[] { smallTaskImages, mediumTaskImages, largeTaskImages };
                default:
                    // Any other kind gets an array of three nulls rather than null, so callers can
                    // still index 0 to 2 without a bounds error but must check each entry.
                    return new ImageCollection[3];
            }
        }
    }
}
