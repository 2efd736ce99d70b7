/*
 * Keeps five sets of small, medium and large image collections, for devices, geofences, drivers,
 * implements and tasks, and has the shell rebuild them when module-level settings change.
 * FireChanges responds only to module settings on the base element, then passes the previous and
 * current settings to UpdateImages, which calls the shell's updateImageCollections once per
 * element kind. GetModuleControls hands out the settings sheets and gives the group sheet the
 * large collection of every kind. GetImageCollections returns one kind's three sizes for other
 * code to read. The shell passed to GetModuleControls is kept in the inherited baseShellProvider
 * only while that field is still null.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using AGInterfaces;
using AGInterfaces.Extenders;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.MainImageSelector;

namespace AutoGRAPHShell.UI.Modules.MainImageSelector {



    /// <summary>
    /// The fifteen collection fields are public and are passed by ref to the shell in UpdateImages,
    /// so the shell may swap in a new instance; callers that keep an old reference can miss a
    /// rebuild.
    /// </summary>
    public sealed class MainImageSelector : global::AutoGRAPHShell.Modules.MainImageSelector.MainImageSelector, AGInterfaces.UI.IAutoGRAPHModule {
        /// <summary>
        /// Nothing in this class assigns these fields except through the ref arguments in
        /// UpdateImages, so they keep whatever value they had before the first update.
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

        /// <summary>
        /// Each folder name is used twice in UpdateImages: as the folder to load from and, only
        /// when previous settings exist, as the previous icon directory argument.
        /// </summary>
        public string devicesFolder = "Devices";
        public string geoFencesFolder = "GeoFences";
        public string driversFolder = "Drivers";
        public string implementsFolder = "Implements";
        public string tasksFolder = "Tasks";

        #region IAutoGRAPHModule Members

        /// <summary>
        /// Server log messages are accepted and ignored.
        /// </summary>
        void AGInterfaces.UI.IAutoGRAPHModule.ServerLog(AGInterfaces.UI.IAutoGRAPHShell s, AGInterfaces.UI.ServerLog m, HostSetting h, Guid p) { }

        /// <summary>
        /// Returns null for any combination not handled below. For example, (Module, BaseElement)
        /// gives the sizes sheet, (Module, Devices) falls through to the group sheet, and (Group,
        /// BaseElement) breaks out and returns null.
        /// </summary>
        public ModuleControl[] GetModuleControls(AGInterfaces.UI.IAutoGRAPHShell baseShellProvider, SettingsType type, ElementType element, ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object elmComSettingsObject) {
            // Only the first shell seen is stored; later calls use their parameter but leave the
            // field alone.
            if(this.baseShellProvider == null) this.baseShellProvider = baseShellProvider;

            switch(type) {
                case SettingsType.Module:
                    switch(element) {
                        case ElementType.BaseElement:
                            return new ModuleControl[] { new MainImageSelectorModComOptSizesSheet() };
                    }
                    // Module settings for any element other than the base element are handled the
                    // same way as group settings.
                    goto case SettingsType.Group;
                case SettingsType.Group:
                    switch(element) {
                        case ElementType.Device:
                        case ElementType.Devices:
                        case ElementType.GeoFences:
                        case ElementType.Drivers:
                        case ElementType.Implements:
                        case ElementType.Tasks:
                            // The five large collections always fill the primary to quinary slots
                            // in the order device, geofence, driver, implement, task, whatever
                            // element is asked for; ElementKind tells the sheet which kind it
                            // serves. The singular Geofence kind is not listed and gets null.
                            MainImageSelectorGrpComOptSheet selGrpComOptSheet = new MainImageSelectorGrpComOptSheet {
                                AutoGraphShell = baseShellProvider, ElementKind = element,
                                PrimaryImages = largeDeviceImages, SecondaryImages = largeGeoFenceImages, TertiaryImages = largeDriverImages, QuaternaryImages = largeImplementImages, QuinaryImages = largeTaskImages
                            };

                            return new MainImageSelectorGrpComOptSheet[] { selGrpComOptSheet };
                    }
                    break;
            }

            return null;
        }

        /// <summary>
        /// types is a flag set, so a single notification can include several kinds; this method
        /// reacts only when the Module flag is present and the element is the base element.
        /// </summary>
        public override void FireChanges(AGInterfaces.IAutoGRAPHShell shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid) {
            if(element == ElementType.BaseElement && types.HasFlag(SettingsType.Module)) {
                // A missing or empty previous-settings array, or a first entry that is not
                // ModComSettings, leaves prevComSettings null, and UpdateImages then treats the
                // call as a first load.
                var prevSetArr = previousSettings.getMyPrevSettings(SettingsType.Module, ElementType.BaseElement);
                var prevComSettings =
                  prevSetArr == null || prevSetArr.Length < 1 ? null : prevSetArr[0] as ModComSettings;

                // The current settings are taken as the first module-level settings object for the
                // base element.
                UpdateImages(shellProvider, prevComSettings, (ModComSettings) shellProvider.GetMySettings(SettingsType.Module, ElementType.BaseElement)[0]);
            }
        }

        #endregion

        /// <summary>
        /// Without previous settings, every previous argument (icon directory, old collection, old
        /// size, changed flag) stays null, empty or false. With previous settings, all of them are
        /// filled in. The shell is then called for devices, drivers, geofences, tasks and
        /// implements, in that order. Every call gets unknown.png and unknown2.png fallback images,
        /// and tasks also get blank.png mapped to the preview image.
        /// </summary>
        public void UpdateImages(AGInterfaces.IAutoGRAPHShell shellProvider, ModComSettings prevComSettings, ModComSettings comSettings) {
            ImageCollection smallDevImgsCol = default(ImageCollection),
                            mediumDevImgsCol = default(ImageCollection),
                            largeDevImgsCol = default(ImageCollection),
                            smallGefImgsCol = default(ImageCollection),
                            mediumGefImgsCol = default(ImageCollection),
                            largeGefImgsCol = default(ImageCollection),
                            smallDrvImgsCol = default(ImageCollection),
                            mediumDrvImgsCol = default(ImageCollection),
                            largeDrvImgsCol = default(ImageCollection),
                            smallImplImgsCol = default(ImageCollection),
                            mediumImplImgsCol = default(ImageCollection),
                            largeImplImgsCol = default(ImageCollection),
                            smallTskImgsCol = default(ImageCollection),
                            mediumTskImgsCol = default(ImageCollection),
                            largeTskImgsCol = default(ImageCollection);

            // Each flag is true only when the icons' last modification time in the current
            // settings differs from the one in the previous settings.
            bool deviceIconsLastModTimeModified = default(bool),
                 geoFencesIconsLastModTimeModified = default(bool),
                 driversIconsLastModTimeModified = default(bool),
                 implementsIconsLastModTimeModified = default(bool),
                 tasksIconsLastModTimeModified = default(bool);

            // These stay null unless previous settings exist, so the shell receives no previous
            // directory on a first load.
            string devicesIconDir = null,
                   geoFencesIconDir = null,
                   driversIconDir = null,
                   implementsIconDir = null,
                   tssksIconDir = null;

            // Size.Empty stands for "no previous size" when there are no previous settings.
            Size prevSmallSize = Size.Empty,
                 prevMediumSize = Size.Empty,
                 prevLargeSize = Size.Empty;

            // Example: if the device icon time is the same in both settings but the small size
            // went from 16x16 to 24x24, the device flag is false and the shell still sees the old
            // and new small sizes differ.
            if(prevComSettings != null) {
                devicesIconDir = this.devicesFolder;
                deviceIconsLastModTimeModified = !comSettings.deviceIconsLastModificationTime.Equals(prevComSettings.deviceIconsLastModificationTime);

                // The current collections are copied into locals before the shell calls, because
                // the ref fields may be replaced; the locals keep the old instances as the
                // "previous" argument.
                smallDevImgsCol = smallDeviceImages;
                mediumDevImgsCol = mediumDeviceImages;
                largeDevImgsCol = largeDeviceImages;

                driversIconDir = this.driversFolder;
                driversIconsLastModTimeModified = !comSettings.driverIconsLastModificationTime.Equals(prevComSettings.driverIconsLastModificationTime);

                smallDrvImgsCol = smallDriverImages;
                mediumDrvImgsCol = mediumDriverImages;
                largeDrvImgsCol = largeDriverImages;

                geoFencesIconDir = this.geoFencesFolder;
                geoFencesIconsLastModTimeModified = !comSettings.geoFenceIconsLastModificationTime.Equals(prevComSettings.geoFenceIconsLastModificationTime);

                smallGefImgsCol = smallGeoFenceImages;
                mediumGefImgsCol = mediumGeoFenceImages;
                largeGefImgsCol = largeGeoFenceImages;

                smallImplImgsCol = smallImplementImages;
                mediumImplImgsCol = mediumImplementImages;
                largeImplImgsCol = largeImplementImages;

                implementsIconDir = this.implementsFolder;
                implementsIconsLastModTimeModified = !comSettings.implementIconsLastModificationTime.Equals(prevComSettings.implementIconsLastModificationTime);

                tssksIconDir = this.tasksFolder;
                tasksIconsLastModTimeModified = !comSettings.taskIconsLastModificationTime.Equals(prevComSettings.taskIconsLastModificationTime);

                smallTskImgsCol = smallTaskImages;
                mediumTskImgsCol = mediumTaskImages;
                largeTskImgsCol = largeTaskImages;

                // One set of three sizes serves all five element kinds, so a size change affects
                // every kind at once.
                prevSmallSize = prevComSettings.smallImagesSize2;
                prevMediumSize = prevComSettings.mediumImagesSize2;
                prevLargeSize = prevComSettings.largeImagesSize2;
            }

            ((AGInterfaces.UI.IAutoGRAPHShell) shellProvider).updateImageCollections(devicesFolder, devicesIconDir,
                                                 comSettings.smallImagesSize2, prevSmallSize, ref this.smallDeviceImages, smallDevImgsCol,
                                                 comSettings.mediumImagesSize2, prevMediumSize, ref this.mediumDeviceImages, mediumDevImgsCol,
                                                 comSettings.largeImagesSize2, prevLargeSize, ref this.largeDeviceImages, largeDevImgsCol,
                                                 new Dictionary<string, Image> { { "unknown.png", MainImageSelectorResource.FolderImage }, { "unknown2.png", MainImageSelectorResource.SelectImage } },
                                                 deviceIconsLastModTimeModified);
            ((AGInterfaces.UI.IAutoGRAPHShell) shellProvider).updateImageCollections(driversFolder, driversIconDir,
                                                 comSettings.smallImagesSize2, prevSmallSize, ref this.smallDriverImages, smallDrvImgsCol,
                                                 comSettings.mediumImagesSize2, prevMediumSize, ref this.mediumDriverImages, mediumDrvImgsCol,
                                                 comSettings.largeImagesSize2, prevLargeSize, ref this.largeDriverImages, largeDrvImgsCol,
                                                 new Dictionary<string, Image> { { "unknown.png", MainImageSelectorResource.FolderImage }, { "unknown2.png", MainImageSelectorResource.SelectImage } },
                                                 driversIconsLastModTimeModified);
            ((AGInterfaces.UI.IAutoGRAPHShell) shellProvider).updateImageCollections(geoFencesFolder, geoFencesIconDir,
                                                 comSettings.smallImagesSize2, prevSmallSize, ref this.smallGeoFenceImages, smallGefImgsCol,
                                                 comSettings.mediumImagesSize2, prevMediumSize, ref this.mediumGeoFenceImages, mediumGefImgsCol,
                                                 comSettings.largeImagesSize2, prevLargeSize, ref this.largeGeoFenceImages, largeGefImgsCol,
                                                 new Dictionary<string, Image> { { "unknown.png", MainImageSelectorResource.FolderImage }, { "unknown2.png", MainImageSelectorResource.SelectImage } },
                                                 geoFencesIconsLastModTimeModified);
            ((AGInterfaces.UI.IAutoGRAPHShell) shellProvider).updateImageCollections(tasksFolder, tssksIconDir,
                                                 comSettings.smallImagesSize2, prevSmallSize, ref this.smallTaskImages, smallTskImgsCol,
                                                 comSettings.mediumImagesSize2, prevMediumSize, ref this.mediumTaskImages, mediumTskImgsCol,
                                                 comSettings.largeImagesSize2, prevLargeSize, ref this.largeTaskImages, largeTskImgsCol,
                                                 new Dictionary<string, Image> { { "unknown.png", MainImageSelectorResource.FolderImage }, { "unknown2.png", MainImageSelectorResource.SelectImage }, {"blank.png", MainImageSelectorResource.PreviewImage} },
                                                 tasksIconsLastModTimeModified);
            ((AGInterfaces.UI.IAutoGRAPHShell) shellProvider).updateImageCollections(implementsFolder, implementsIconDir,
                                                 comSettings.smallImagesSize2, prevSmallSize, ref this.smallImplementImages, smallImplImgsCol,
                                                 comSettings.mediumImagesSize2, prevMediumSize, ref this.mediumImplementImages, mediumImplImgsCol,
                                                 comSettings.largeImagesSize2, prevLargeSize, ref this.largeImplementImages, largeImplImgsCol,
                                                 new Dictionary<string, Image> { { "unknown.png", MainImageSelectorResource.FolderImage }, { "unknown2.png", MainImageSelectorResource.SelectImage } },
                                                 implementsIconsLastModTimeModified);
        }

        /// <summary>
        /// Always returns a three-element array in small, medium, large order, and any entry may be
        /// null if that field has not been set.
        /// </summary>
        internal ImageCollection[] GetImageCollections(ElementType e) {
            switch(e) {
                case ElementType.Device:
                case ElementType.Devices: return new ImageCollection[] { this.smallDeviceImages, this.mediumDeviceImages, this.largeDeviceImages };
                case ElementType.Geofence: // the routes list's name for the geofences
                case ElementType.GeoFences: return new ImageCollection[] { this.smallGeoFenceImages, this.mediumGeoFenceImages, this.largeGeoFenceImages };
                case ElementType.Drivers: return new ImageCollection[] { this.smallDriverImages, this.mediumDriverImages, this.largeDriverImages };
                case ElementType.Implements: return new ImageCollection[] { this.smallImplementImages, this.mediumImplementImages, this.largeImplementImages };
                case ElementType.Tasks: return new ImageCollection[] { this.smallTaskImages, this.mediumTaskImages, this.largeTaskImages };
                // Unlisted kinds get an array of three nulls rather than null, so callers can
                // index 0 to 2 safely but must handle null entries.
                default: return new ImageCollection[3];
            }
        }
    }
}
