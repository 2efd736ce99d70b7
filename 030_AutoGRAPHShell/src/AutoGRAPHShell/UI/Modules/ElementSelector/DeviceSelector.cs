/*
 * Connects the shell's device selector module to its UI: it builds the module's toolbar items,
 * passes clicks and settings notifications to the module's panel, and keeps the images the panel
 * draws with. At run time the panel is the first entry of GetMyPanels, used only when it is an
 * ElementSelectorPanel; methods that need it do nothing or return null or Guid.Empty when it is
 * absent. _imagesContainer is filled by UpdateImages and then handed to the panel by FireChanges,
 * InvalidSources and UpdateGrouping, and read by the imaging methods. StatusMenu is created by
 * GetModuleBarItems and only afterwards filled by updateSetStatusMenu from the route type
 * descriptions. Data queries are forwarded to shellProvider.DeviceSelector, mostly cast to
 * IDeviceSelectorProvider.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using AGInterfaces;
using AGInterfaces.Extenders;
using AGInterfaces.UI;
using AGInterfaces.UI.ModuleProviders;
using AutoGRAPHShell.Modules.ElementSelector;
using AutoGRAPHShell.UI.Extenders;

namespace AutoGRAPHShell.UI.Modules.ElementSelector
{
    /// <summary>
    /// The double class <see cref="DeviceSelector" /> and <see cref="ElementSelectorPanel" /> is the logic and display of the shell's device selector module.
    /// </summary>
    public sealed class DeviceSelector : AutoGRAPHShell.Modules.ElementSelector.DeviceSelector, AGInterfaces.UI.IDeviceSelector,
        AGInterfaces.UI.IAutoGRAPHModule, AGInterfaces.IAutoGRAPHModule, IBarItems
    {
        /// <summary>
        /// Holds the state, additional state, background and foreground image collections at three
        /// sizes, plus their folders. UpdateImages replaces these collections, and every panel
        /// FireChanges call in this class receives the container.
        /// </summary>
        private ImagesContainer _imagesContainer = new ImagesContainer();
        /// <summary>
        /// Buttons currently shown in StatusMenu, kept so that their click handlers can be detached
        /// before updateSetStatusMenu rebuilds the menu.
        /// </summary>
        internal List<AGBarItem> statusMenuItems = new List<AGBarItem>();

        /// <summary>
        /// These bar fields stay null until GetModuleBarItems runs, which is why
        /// focusedNodeChangedAction and updateSetStatusMenu check StatusMenu for null.
        /// </summary>
        internal AGBarButton LargeBarButton;
        internal AGBarButton FirstSubButton;
        internal AGBarButton SecondSubButton;
        internal AGBarButton ThirdSubButton;
        internal AGBarMenu PopupMenu;
        internal AGBarMenu StatusMenu;

        /// <summary>
        /// Server log notifications have no effect on this module.
        /// </summary>
        void AGInterfaces.UI.IAutoGRAPHModule.ServerLog(AGInterfaces.UI.IAutoGRAPHShell shellProvider,
            AGInterfaces.UI.ServerLog serverLog, HostSetting hostSetting, Guid guid)
        {
        }

        #region IBarItems Members

        /// <summary>
        /// Gets the <see cref="AGBarItem"/>s array specific to this module, which will be added to the main toolbar. 
        /// </summary>
        /// <returns>The <see cref="AGBarItem" /> array specific to the module.</returns>
        public AGBarItem[] GetModuleBarItems(AGInterfaces.UI.IAutoGRAPHShell baseShellProvider, ModuleControlsFlags flags,
            int maxGroupIndex)
        {
            // Each call creates new bar objects and overwrites the fields, so handlers added by
            // earlier calls stay attached only to the earlier objects. The returned order is the
            // large button, the popup menu, then the status menu.
            AGBarItem[] arr;
            LargeBarButton =
                new AGBarButton(ElementSelectorResource.refresh, AutoGRAPHShell.UI.Properties.Resources.refresh_32x32,
                    new Size(32, 32), true, true, false);
            // The popup menu has no caption, image or size; its three sub-buttons are stored in
            // the fields inside the array initializer, so they are set before the handlers below
            // are attached. The first sub-button passes true for its second flag, the other two
            // pass false.
            PopupMenu = new AGBarMenu((string) null, (DevExpress.Utils.Svg.SvgImage) null, Size.Empty,
                new[]
                {
                    FirstSubButton = new AGBarButton(ElementSelectorResource.saveDevices,
                        AutoGRAPHShell.UI.Properties.Resources.exportDevices_16, new Size(16, 16), true, true, false),
                    SecondSubButton = new AGBarButton(ElementSelectorResource.exportConfig,
                        AutoGRAPHShell.UI.Properties.Resources.exportConfigImage, new Size(16, 16), true, false, false),
                    ThirdSubButton = new AGBarButton(ElementSelectorResource.clearConfig,
                        AutoGRAPHShell.UI.Properties.Resources.clearConfigImage, new Size(16, 16), true, false, false)
                }, true, true, false);
            // The status menu starts with no items; updateSetStatusMenu adds one button per route
            // type description.
            StatusMenu =
                new AGBarMenu(ElementSelectorResource.communicationsSettings,
                    AutoGRAPHShell.UI.Properties.Resources.devComSettings_32x32, new Size(32, 32),
                    (AGBarItem[]) null, true, false, true);
            // The large button and all three sub-buttons share one handler, which passes the
            // clicked item on to the panel as sender.
            LargeBarButton.ItemClick += barItem_ItemClick;
            // Lets the panel update the sub-button states when the popup menu raises its Popup
            // event.
            PopupMenu.Popup += barPopupMenu_Popup;
            FirstSubButton.ItemClick += barItem_ItemClick;
            SecondSubButton.ItemClick += barItem_ItemClick;
            ThirdSubButton.ItemClick += barItem_ItemClick;
            arr = new AGBarItem[] {LargeBarButton, PopupMenu, StatusMenu};

            return arr;
        }

        /// <summary>
        /// The panel is looked up through e.ShellProvider at event time, not stored. A null panel
        /// array gives null from the ?[0] lookup, which fails the type test, so the click is
        /// ignored.
        /// </summary>
        private void barItem_ItemClick(object sender, AGBarEventArgs e)
        {
            var panels = e.ShellProvider.GetMyPanels();
            if (panels?[0] is ElementSelectorPanel)
                ((ElementSelectorPanel) panels[0]).HandleBarItemClick(sender, e);
        }

        private void barPopupMenu_Popup(object sender, AGBarEventArgs e)
        {
            var panels = e.ShellProvider.GetMyPanels();
            if (panels?[0] is ElementSelectorPanel)
                ((ElementSelectorPanel) panels[0]).UpdateBarItemStates(sender, e);
        }

        /// <summary>
        /// Attached only to the route status buttons that updateSetStatusMenu creates; each of
        /// those buttons carries its route type value in Tag.
        /// </summary>
        private void barCommsSettingsSetStatus_click(object sender, AGBarEventArgs e)
        {
            var panels = e.ShellProvider.GetMyPanels();
            if (panels?[0] is ElementSelectorPanel)
                ((ElementSelectorPanel) panels[0]).ExecuteBarAction(sender, e);
        }

        public event EventHandler BarItemsChanged;

        #endregion

        #region IAutoGRAPHModule Members ###########################################################

        #region Firing ##########################################################################

        // what the module do when it receives settings change notification ---------------
        public override void FireChanges(AGInterfaces.IAutoGRAPHShell shellProvider, SettingsType types, ElementType element, 
            PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
            // Only General notifications rebuild the images, and only when the General,
            // RangeColoring or EnvironmentSettings flag is set. The previous General settings are
            // read, and their first entry is used as the previous comms settings when it is a
            // ModDevComSettings. If it is missing or another type, UpdateImages gets null and
            // starts from empty sizes.
            switch (element)
            {
                case ElementType.General:
                    if (types.HasFlag(SettingsType.General) || types.HasFlag(SettingsType.RangeColoring)
                        || types.HasFlag(SettingsType.EnvironmentSettings))
                    {
                        var prevSettings = previousSettings.getMyPrevSettings.Invoke(SettingsType.General,
                            ElementType.General, default(Guid), InheritType.None);
                        var prevComSettings = prevSettings != null && prevSettings.Length >= 1
                            ? prevSettings[0] as ModDevComSettings
                            : null;
                        UpdateImages(shellProvider, ElementType.Device, prevComSettings);
                    }

                    break;
            }

            // Every notification reaches the panel whatever the element type, and it comes after
            // UpdateImages so the panel gets the new collections. Example: types = RangeColoring |
            // CommsSettings with element General rebuilds the images, notifies the panel,
            // invalidates sources and rebuilds the status menu, then returns early because General
            // is not set.
            var items = ((AGInterfaces.UI.IAutoGRAPHShell) shellProvider).GetMyPanels();
            if (items != null && items.Length != 0)
                (items[0] as ElementSelectorPanel)?.FireChanges(types, element, shellProvider, _imagesContainer, false, false, 
                    senderGuid, false);

            // A comms settings change is reported as a source Update, and the route status menu is
            // rebuilt from fresh descriptions.
            if (types.HasFlag(SettingsType.CommsSettings))
            {
                shellProvider.DeviceSelector.InvalidSources(SourceChangeType.Update, senderGuid);
                updateSetStatusMenu((AGInterfaces.UI.IAutoGRAPHShell) shellProvider);
            }

            // Group sync and combo box refreshes happen only for General settings changes while
            // the panel exists.
            if (items == null || items.Length == 0 || !(items[0] is ElementSelectorPanel)
                || !types.HasFlag(SettingsType.General))
                return;

            var panel = (ElementSelectorPanel) items[0];
            panel.SyncGroupSelection();
            panel.RefreshListVirtualTreeComboBox();
            panel.RefreshCurrentVirtualTreeComboBox();
        }

        #endregion

        #region Other ###########################################################################

        /// <summary>
        /// Rebuilds the state images and refreshes the back and fore collections for the shell's
        /// current image sizes, comparing them with the sizes of the existing collections. Returns
        /// at once when the shell has no images for the element type.
        /// </summary>
        public void UpdateImages(AGInterfaces.IAutoGRAPHShell shellProvider, ElementType elementType, ModDevComSettings prevComSettings)
        {
            var imgs = ((AGInterfaces.UI.IAutoGRAPHShell) shellProvider).GetModuleImages(elementType);
            if (imgs == null)
                return;

            ImageCollection smallStateImgs = null, smallAddStateImgs = null;
            string backFolder = null, foreFolder = null;
            ImageCollection smallBackImgs = null, mediumBackImgs = null, largeBackImgs = null;
            ImageCollection smallForeImgs = null, mediumForeImgs = null, largeForeImgs = null;
            Size smallBackImgSize = Size.Empty, mediumBackImgSize = Size.Empty, largeBackImgSize = Size.Empty;
            // A snapshot of the existing collections and their sizes is taken only when previous
            // comms settings exist. Otherwise the old collections passed on are null and every old
            // size stays Size.Empty.
            if (prevComSettings != null)
            {
                smallStateImgs = _imagesContainer.mediumStateImages;
                smallAddStateImgs = _imagesContainer.mediumAddStateImages;
                backFolder = _imagesContainer.backFolder;
                smallBackImgs = _imagesContainer.smallBackImages;
                mediumBackImgs = _imagesContainer.mediumBackImages;
                largeBackImgs = _imagesContainer.largeBackImages;
                foreFolder = _imagesContainer.foreFolder;
                smallForeImgs = _imagesContainer.smallForeImages;
                mediumForeImgs = _imagesContainer.mediumForeImages;
                largeForeImgs = _imagesContainer.largeForeImages;
                if (smallBackImgs != null)
                    smallBackImgSize = smallBackImgs.ImageSize;
                if (mediumBackImgs != null)
                    mediumBackImgSize = mediumBackImgs.ImageSize;
                if (largeBackImgs != null)
                    largeBackImgSize = largeBackImgs.ImageSize;
            }

            // Find the admissible default allocated images sizes.
            var unlockedSize = imgs[0].ImageSize;
            var lockedSize = imgs[1].ImageSize;
            var foreSize = imgs[2].ImageSize;
            // State images are rebuilt only when the locked size differs from the previous medium
            // background size. Example: locked 24x24 gives state images 12x24 (half the height
            // wide, full height) and additional state images 24x24.
            if (lockedSize != mediumBackImgSize)
            {
                _imagesContainer.mediumStateImages = new ImageCollection(false) {ImageSize = new Size(lockedSize.Height/2, lockedSize.Height)};
                _imagesContainer.mediumAddStateImages = new ImageCollection(false) {ImageSize = new Size(lockedSize.Height, lockedSize.Height)};
                // Added in this order: Offline, Busy and Available in the state collection, then
                // Tasks Queued and Support Online in the additional collection. Each resource
                // image is resized to its collection's cell size.
                _imagesContainer.mediumStateImages.AddImage(ImageExtenders.Resize(ElementSelectorResource.SelectorImage6,
                    _imagesContainer.mediumStateImages.ImageSize.Width, _imagesContainer.mediumStateImages.ImageSize.Height), "Offline");
                _imagesContainer.mediumStateImages.AddImage(ImageExtenders.Resize(ElementSelectorResource.SelectorImage7,
                    _imagesContainer.mediumStateImages.ImageSize.Width, _imagesContainer.mediumStateImages.ImageSize.Height), "Busy");
                _imagesContainer.mediumStateImages.AddImage(ImageExtenders.Resize(ElementSelectorResource.SelectorImage5,
                    _imagesContainer.mediumStateImages.ImageSize.Width, _imagesContainer.mediumStateImages.ImageSize.Height), "Available");
                _imagesContainer.mediumAddStateImages.AddImage(ImageExtenders.Resize(ElementSelectorResource.SelectorImage4,
                    _imagesContainer.mediumAddStateImages.ImageSize.Width, _imagesContainer.mediumAddStateImages.ImageSize.Height), "Tasks Queued");
                _imagesContainer.mediumAddStateImages.AddImage(ImageExtenders.Resize(ElementSelectorResource.SelectorImage2,
                    _imagesContainer.mediumAddStateImages.ImageSize.Width, _imagesContainer.mediumAddStateImages.ImageSize.Height), "Support Online");
            }
            else
            {
                // The sizes did not change, so the earlier state collections are restored from the
                // snapshot.
                _imagesContainer.mediumStateImages = smallStateImgs;
                _imagesContainer.mediumAddStateImages = smallAddStateImgs;
            }
            ((AGInterfaces.UI.IAutoGRAPHShell) shellProvider).updateImageCollections(_imagesContainer.backFolder, backFolder, unlockedSize, smallBackImgSize,
                ref _imagesContainer.smallBackImages, smallBackImgs, lockedSize, mediumBackImgSize,
                ref _imagesContainer.mediumBackImages, mediumBackImgs, foreSize, largeBackImgSize,
                ref _imagesContainer.largeBackImages, largeBackImgs, new Dictionary<string, Image>() {{"refresh", ElementSelectorResource.SelectorImage1}}, false);
            ((AGInterfaces.UI.IAutoGRAPHShell) shellProvider).updateImageCollections(_imagesContainer.foreFolder, foreFolder, unlockedSize, smallBackImgSize,
                ref _imagesContainer.smallForeImages, smallForeImgs, lockedSize, mediumBackImgSize,
                ref _imagesContainer.mediumForeImages, mediumForeImgs, foreSize, largeBackImgSize,
                ref _imagesContainer.largeForeImages, largeForeImgs, new Dictionary<string, Image>(), false);
        }

        /// <summary>
        /// The base close runs first. Then the panel's edit form is hidden and its column,
        /// condition and tree editor forms are disposed, so they cannot be used again after Close.
        /// </summary>
        public override void Close(AGInterfaces.IAutoGRAPHShell shellProvider)
        {
            base.Close(shellProvider);

            var panels = ((AGInterfaces.UI.IAutoGRAPHShell) shellProvider).GetMyPanels();
            if (!(panels?[0] is ElementSelectorPanel panel))
                return;

            panel.HideEditForm();
            panel.ColumnsEditForm.Dispose();
            panel.ConditionEditForm.Dispose();
            panel.VirtualTreeEditor.Dispose();
        }

        /// <summary>
        /// Returns Guid.Empty when there is no panel; otherwise the panel decides which group or
        /// device is active.
        /// </summary>
        public Guid GetCurrentGroupOrDevice(AGInterfaces.UI.IAutoGRAPHShell shellProvider)
        {
            var guid = Guid.Empty;
            var panels = shellProvider.GetMyPanels();
            if (panels?[0] is ElementSelectorPanel)
                guid = ((ElementSelectorPanel) panels[0]).ResolveActiveGuid();
            return guid;
        }

        /// <summary>
        /// The out value must be set on both paths, so it is null when there is no panel.
        /// </summary>
        public Guid GetCurrentGroupOrDevice(AGInterfaces.UI.IAutoGRAPHShell shellProvider, out SourceInfo sourceInfo)
        {
            var guid = Guid.Empty;
            var panels = shellProvider.GetMyPanels();
            if (panels?[0] is ElementSelectorPanel)
            {
                var elementSelectorPanel = (ElementSelectorPanel) panels[0];
                guid = elementSelectorPanel.ResolveActiveGuid();
                sourceInfo = elementSelectorPanel.CurrentSource;
            }
            else
                sourceInfo = null;

            return guid;
        }

        // returns if the module can group or not
        public bool IsDSGrouping(AGInterfaces.UI.IAutoGRAPHShell shellProvider)
        {
            var panels = shellProvider.GetMyPanels();
            // True only when the panel exists and reports an active filter.
            return panels?[0] is ElementSelectorPanel
                   && ((ElementSelectorPanel) panels[0]).HasActiveFilter;
        }

        /// <summary>
        /// Returns null rather than an empty sequence when there is no panel, so callers must check
        /// for null. includeSubGroups is passed unchanged to the panel.
        /// </summary>
        public IEnumerable<Guid> GetGroupedDevices(AGInterfaces.UI.IAutoGRAPHShell shellProvider, bool includeSubGroups)
        {
            var panels = shellProvider.GetMyPanels();
            return panels?[0] is ElementSelectorPanel
                ? ((ElementSelectorPanel) panels[0]).GetSelectedGuids(includeSubGroups)
                : null;
        }

        /// <summary>
        /// Returns null without a panel; otherwise the panel's checked devices, with the alphabetic
        /// flag passed on.
        /// </summary>
        public IEnumerable<Guid> GetSelectedDevices(AGInterfaces.UI.IAutoGRAPHShell shellProvider, bool alphabetic)
        {
            var panels = shellProvider.GetMyPanels();
            return panels?[0] is ElementSelectorPanel
                ? ((ElementSelectorPanel) panels[0]).GetCheckedGuids(alphabetic)
                : null;
        }

        /// <summary>
        /// Does nothing without a panel; the panel focuses the element that matches the GUID and
        /// source type.
        /// </summary>
        public void SetCurrentGroupOrDevice(AGInterfaces.UI.IAutoGRAPHShell shellProvider, Guid guid, SourceType sourceType)
        {
            var panels = shellProvider.GetMyPanels();
            if (panels?[0] is ElementSelectorPanel)
                ((ElementSelectorPanel) panels[0]).FocusElement(guid, sourceType);
        }

        /// <summary>
        /// Does nothing without a panel; the panel focuses the parent of the given device.
        /// </summary>
        public void SetGroupOfCurrentDevice(AGInterfaces.UI.IAutoGRAPHShell shellProvider, Guid deviceGuid)
        {
            var panels = shellProvider.GetMyPanels();
            if (panels?[0] is ElementSelectorPanel)
                ((ElementSelectorPanel) panels[0]).FocusParentOfElement(deviceGuid);
        }

        /// <summary>
        /// The status menu is enabled only when the panel's active element resolves to a Device
        /// node. Group nodes and unknown elements disable it. StatusMenu can still be null here if
        /// the bar items were never built.
        /// </summary>
        public void focusedNodeChangedAction(AGInterfaces.UI.IAutoGRAPHShell shellProvider, Guid guid)
        {
            var panels = shellProvider.GetMyPanels();
            var elementSelectorPanel = panels?[0] as ElementSelectorPanel;
            if (elementSelectorPanel == null)
                return;
            var nodeInfo = shellProvider.GetElementNodeInfo(ElementType.Device, 
                ((ElementSelectorPanel)panels[0]).ResolveActiveGuid());
            var val = (nodeInfo != null && nodeInfo.Type == GroupNodeType.Device);
            if(StatusMenu != null)
                StatusMenu.Enabled = val;
        }

        /// <summary>
        /// Maps each change type to a panel action, then always forwards the change to
        /// shellProvider.DeviceSelector, whether or not a panel exists. Change types not listed
        /// leave the panel unchanged.
        /// </summary>
        public override void InvalidSources(AGInterfaces.IAutoGRAPHShell shellProvider, SourceChangeType changeType, Guid senderGuid)
        {
            var panels = ((AGInterfaces.UI.IAutoGRAPHShell) shellProvider).GetMyPanels();
            if (panels?[0] is ElementSelectorPanel local)
            {
                switch (changeType)
                {
                    case SourceChangeType.Add:
                        // When the panel shows groups only, an added source is handled as a
                        // display settings change with the sixth and last flags set. Otherwise the
                        // node tree is repopulated.
                        if (local.IsGroupsOnly)
                            local.FireChanges(SettingsType.DataDisplaySettings, ElementType.Device, shellProvider, 
                                _imagesContainer, false, true, senderGuid, true);
                        else local.PopulateNodes(shellProvider);
                        break;
                    case SourceChangeType.Delete:
                        local.RefreshNodes(shellProvider);
                        break;
                    case SourceChangeType.Update:
                        local.FireChanges(SettingsType.DataDisplaySettings, ElementType.Device, shellProvider, _imagesContainer, 
                            false, false, senderGuid, false);
                        break;
                    // AddNew differs from Update only in passing true for the fifth panel flag.
                    case SourceChangeType.AddNew:
                        local.FireChanges(SettingsType.DataDisplaySettings, ElementType.Device, shellProvider, 
                            _imagesContainer, true, false, senderGuid, false);
                        break;
                    // Rebuilds the route status menu; the change is still forwarded to the device
                    // selector below.
                    case SourceChangeType.CommsSettings:
                        updateSetStatusMenu((AGInterfaces.UI.IAutoGRAPHShell) shellProvider);
                        break;
                }
            }

            shellProvider.DeviceSelector.InvalidSources(changeType, senderGuid);
        }

        /// <summary>
        /// Rebuilds the route status buttons from the device selector's route type descriptions and
        /// then lets the panel rebuild its own toolbar items from the same descriptions.
        /// </summary>
        public void updateSetStatusMenu(AGInterfaces.UI.IAutoGRAPHShell shellProvider)
        {
            var routeTypeDescriptions =
                ((IDeviceSelectorProvider)shellProvider.DeviceSelector).GetRouteTypeDescriptions();
            var barItemCommSettingsMenu = StatusMenu;
            if (barItemCommSettingsMenu != null)
            {
                // Handlers are detached before the list is cleared, so discarded buttons no longer
                // call into this class.
                foreach (var barItemSetRouteStatus in statusMenuItems.OfType<AGBarButton>())
                    barItemSetRouteStatus.ItemClick -= barCommsSettingsSetStatus_click;

                statusMenuItems.Clear();
                StatusMenu.ClearItems();
                // Null descriptions leave the status menu empty; the panel is still called with
                // null below.
                if (routeTypeDescriptions != null)
                {
                    foreach (var lookUpEditItem in routeTypeDescriptions)
                    {
                        // One button per description: its caption is the description's display
                        // text and its Tag holds the route type value that the click handler reads
                        // later.
                        var barItemSetRouteStatus = new AGBarButton(lookUpEditItem.Display, (Image) null, true, true, false)
                            {Tag = lookUpEditItem.Value};
                        if (AppStartup.ImageResources.StageImages != null)
                        {
                            // The image is looked up by the description's image key; a missing key
                            // leaves the button without an image.
                            var img = AppStartup.ImageResources.StageImages.Images[lookUpEditItem.Image];
                            if (img != null)
                            {
                                lock (img)
                                {
                                    // Each button gets its own clone, so the shared stage image is
                                    // never handed to the bar. The lock on the image serializes
                                    // the clone with other code that locks the same instance.
                                    barItemSetRouteStatus.ImageOptions.Image = (Image) img.Clone();
                                }
                            }
                        }

                        barItemSetRouteStatus.ItemClick += barCommsSettingsSetStatus_click;
                        statusMenuItems.Add(barItemSetRouteStatus);
                    }

                    StatusMenu.AddItems(statusMenuItems.ToArray());
                }
            }

            // Runs even when StatusMenu is null, so the panel's toolbar still follows the current
            // descriptions.
            var panels = shellProvider.GetMyPanels();
            if (panels?[0] is ElementSelectorPanel)
                ((ElementSelectorPanel) panels[0]).RebuildToolbarItems(shellProvider, routeTypeDescriptions);
        }

        /// <summary>
        /// Passes receiving state updates to the panel; does nothing without a panel.
        /// </summary>
        public void Receiving(AGInterfaces.UI.IAutoGRAPHShell shellProvider)
        {
            var panels = shellProvider.GetMyPanels();
            if (panels?[0] is ElementSelectorPanel)
                ((ElementSelectorPanel) panels[0]).ApplyReceivingStates(shellProvider);
        }

        /// <summary>
        /// Passes new message updates to the panel; does nothing without a panel.
        /// </summary>
        public void NewMessage(AGInterfaces.UI.IAutoGRAPHShell shellProvider)
        {
            var panels = shellProvider.GetMyPanels();
            if (panels?[0] is ElementSelectorPanel)
                ((ElementSelectorPanel) panels[0]).ApplyMessageStates(shellProvider);
        }

        #endregion

        #endregion

        #region Imaging ###########################################################

        public override ImagingSettings GetCursorImaging(AGInterfaces.IAutoGRAPHShell shellProvider, Guid guid, ImagesSize imagesSize)
        {
            // Returns null unless the first General setting is a ModComSettings.
            var settings = shellProvider.GetMySettings(SettingsType.General, ElementType.General, Guid.Empty, InheritType.None)[0] as ModComSettings;
            if (settings == null)
                return null;

            // The device's Imaging settings must start with a BackForeImagesSettings, or no cursor
            // imaging is returned.
            var settings2 = shellProvider.GetMySettings(SettingsType.Imaging, ElementType.Device, guid, InheritType.None);
            if (settings2 == null || settings2.Length == 0 || !(settings2[0] is BackForeImagesSettings))
                return null;
            var imgSettings = settings2[0] as BackForeImagesSettings;

            // All three sizes return the same background and foreground lists; the size only
            // chooses which back and fore collections must both exist. Any other size gives null.
            switch (imagesSize)
            {
                case ImagesSize.Small:
                    if (_imagesContainer.smallBackImages == null || _imagesContainer.smallForeImages == null)
                        return null;
                    return new ImagingSettings(imgSettings.backgroundImages, imgSettings.foregroundImages);
                case ImagesSize.Medium:
                    if (_imagesContainer.mediumBackImages == null || _imagesContainer.mediumForeImages == null)
                        return null;
                    return new ImagingSettings(imgSettings.backgroundImages, imgSettings.foregroundImages);
                case ImagesSize.Large:
                    if (_imagesContainer.largeBackImages == null || _imagesContainer.largeForeImages == null)
                        return null;
                    return new ImagingSettings(imgSettings.backgroundImages,
                        imgSettings.foregroundImages);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Builds the layered image list for an element: background layers first, then the main
        /// image, then foreground layers. grpComSettings[0] must be a BackForeImagesSettings, or
        /// the cast throws InvalidCastException.
        /// </summary>
        public override List<AGInterfaces.ImageProperties> getImagePropertiesList(AGInterfaces.IAutoGRAPHShell shellProvider, IAutoGRAPHSettings[] grpComSettings,
            OnlineInfo onlineInfo, MainImageProps mainImage)
        {
            var imgCols = ((AGInterfaces.UI.IAutoGRAPHShell) shellProvider).GetModuleImages(ElementType.Device);

            var imgSettings = (BackForeImagesSettings) grpComSettings[0];

            // Without online info no parameters are passed and the stage flag is true; with it the
            // final parameters are used and the flag is false.
            var param = onlineInfo == null ? null : (SortedDictionary<string, object>) onlineInfo.finalParams;
            var boolStageFunct = onlineInfo == null;
            var imgPropList = new List<AGInterfaces.ImageProperties>();

            // Background layers are resolved only against the large background collection,
            // whatever size the caller draws at.
            if (imgSettings.backgroundImages != null)
                if (_imagesContainer.largeBackImages != null)
                    foreach (var imgProp in imgSettings.backgroundImages)
                        ImageExtenders.addImageProperties(imgPropList, imgProp, param, boolStageFunct, _imagesContainer.largeBackImages.Images);

            // The main image is always added with the stage flag true and taken from the shell's
            // third collection.
            ImageExtenders.addImageProperties(imgPropList, mainImage, param, true, imgCols[2].Images);

            // Foreground layers are resolved only against the large foreground collection.
            if (imgSettings.foregroundImages != null && _imagesContainer.largeForeImages != null)
                foreach (var imgProp in imgSettings.foregroundImages)
                    ImageExtenders.addImageProperties(imgPropList, imgProp, param, boolStageFunct, _imagesContainer.largeForeImages.Images);

            // When no layer was added, one fallback entry from the shell's third collection is
            // used, with 100 and a fully zero colour.
            if (imgPropList.Count == 0)
                imgPropList.Add(new AGInterfaces.UI.ImageProperties(imgCols[2].Images[string.Empty], string.Empty, false, 100, Color.FromArgb(0)));

            return imgPropList;
        }

        #endregion

        #region "Other methods" #####################################################################

        /// <summary>
        /// These members pass straight through to the shell's device selector. Most cast it to
        /// IDeviceSelectorProvider, and that cast throws InvalidCastException if the selector does
        /// not implement it.
        /// </summary>
        public OnlineInfo[] GetOnlineInfoArray(AGInterfaces.UI.IAutoGRAPHShell shellProvider, Guid guid)
        {
            return ((IDeviceSelectorProvider)shellProvider.DeviceSelector).GetOnlineInfoArray(guid);
        }

        public Dictionary<Guid, OnlineInfo[]> GetOnlineInfoArray(AGInterfaces.UI.IAutoGRAPHShell shellProvider, IEnumerable<Guid> guids)
        {
            return ((IDeviceSelectorProvider)shellProvider.DeviceSelector).GetOnlineInfoArray(guids);
        }

        public Dictionary<Guid, OnlineInfo[]> GetChildrenOnlineInfoArrays(AGInterfaces.UI.IAutoGRAPHShell shellProvider, Guid guid)
        {
            return ((IDeviceSelectorProvider)shellProvider.DeviceSelector).GetChildrenOnlineInfoArrays(guid);
        }

        public DevPrmsRouteInfo[] GetDevPrmsRouteInfoArray(AGInterfaces.UI.IAutoGRAPHShell shellProvider, Guid guid)
        {
            return shellProvider.DeviceSelector.GetDevPrmsRouteInfoArray(guid);
        }

        public void SetDevPrmsRoutes(AGInterfaces.UI.IAutoGRAPHShell shellProvider, Guid guid, DevPrmsRouteInfo[] routesSettings)
        {
            ((IDeviceSelectorProvider)shellProvider.DeviceSelector).SetDevPrmsRoutes(guid, routesSettings);
        }

        public void DeleteDevPrmsRoutes(AGInterfaces.UI.IAutoGRAPHShell shellProvider, Guid guid, Guid[] routesGuids)
        {
            ((IDeviceSelectorProvider)shellProvider.DeviceSelector).DeleteDevPrmsRoutes(guid, routesGuids);
        }

        public AGBandInfo[] GetDevPrmBands(AGInterfaces.UI.IAutoGRAPHShell shellProvider, DevPrmsGroupInfo[] devPrmsGroupInfoArray, 
            float columnsWidth)
        {
            return ((IDeviceSelectorProvider)shellProvider.DeviceSelector).GetDevPrmBands(devPrmsGroupInfoArray, columnsWidth);
        }

        public Array[] GetStageArray(AGInterfaces.UI.IAutoGRAPHShell shellProvider, int startPos, int endPos, DataArrays arrays, bool findUsingValues)
        {
            return shellProvider.DeviceSelector.GetStageArray(startPos, endPos, arrays, findUsingValues);
        }

        /// <summary>
        /// Works only with a UI shell; with any other shell it returns at once.
        /// </summary>
        public void UpdateGrouping(AGInterfaces.IAutoGRAPHShell shellProvider)
        {
            if (!(shellProvider is AGInterfaces.UI.IAutoGRAPHShell provider))
                return;
            var panels = provider.GetMyPanels();

            // The group menu is rebuilt before the panel refresh, so the refresh already sees the
            // new grouping.
            if (panels != null && panels.Length > 0 && panels[0] is ElementSelectorPanel elementSelectorPanel)
                elementSelectorPanel.RebuildGroupMenu(true);

            if (panels == null || panels.Length == 0 || !(panels[0] is ElementSelectorPanel panel))
                return;

            // Sent as a General settings change, with the current group or device as the sender
            // GUID (Guid.Empty if none).
            panel.FireChanges(SettingsType.General, ElementType.General, shellProvider, _imagesContainer, false, false,
                GetCurrentGroupOrDevice(provider), false);
        }
        #endregion
    }
}
