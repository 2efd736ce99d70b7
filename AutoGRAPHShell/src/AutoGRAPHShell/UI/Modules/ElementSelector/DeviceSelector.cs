/*
 * Provides the user-interface side of the device selector module. It builds the module's toolbar
 * items and forwards their clicks, popups and the shell's settings and source-change notifications
 * to the module's first panel, but only when that panel is an ElementSelectorPanel. It keeps one
 * ImagesContainer of state, background and foreground image collections. UpdateImages rebuilds
 * that container when image-related settings change, every tree refresh receives it, and the
 * cursor-imaging and image-property methods read it. Many of the remaining members pass straight
 * through to the shell's DeviceSelector provider. StatusMenu stays null until GetModuleBarItems
 * has run, so menu updates before that only reach the panel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using AGInterfaces;
using AGInterfaces.Extenders;
using AGInterfaces.UI;
using AGInterfaces.UI.ModuleProviders;

using AutoGRAPHShell.Modules.ElementSelector;
using AutoGRAPHShell.UI.Extenders;
using AutoGRAPHShell.UI.Modules.ElementSelector;
using AutoGRAPHShell.UI.Properties;


namespace AutoGRAPHShell.UI.Modules.ElementSelector
{
    /// <summary>
    /// Sealed UI subclass of the non-UI device selector module that also implements the UI device
    /// selector interface. It overrides FireChanges, Close, InvalidSources, GetCursorImaging and
    /// getImagePropertiesList, and of these only Close calls the base implementation.
    /// </summary>
    sealed public class DeviceSelector : AutoGRAPHShell.Modules.ElementSelector.DeviceSelector, AGInterfaces.UI.IDeviceSelector
    {
        #region Fields        
        /// <summary>
        /// Created once and mutated in place: UpdateImages replaces its collections, and the same
        /// instance is handed to every RefreshElementTree call, so the panel always sees the latest
        /// images.
        /// </summary>
        ImagesContainer imagesData = new ImagesContainer();
        #endregion

        #region BarItems  
        /// <summary>
        /// Assigned only in GetModuleBarItems, so each is null until the shell has asked for the
        /// bar items, and each later call replaces them with new instances.
        /// </summary>
        internal AGBarButton MainButton, FirstSubButton, SecondSubButton, ThirdSubButton;
        internal AGBarMenu SubMenu, StatusMenu;

        public event EventHandler BarItemsChanged;
        /// <summary>
        /// Holds the route-type buttons currently shown in StatusMenu, so updateSetStatusMenu can
        /// detach their click handlers before discarding them.
        /// </summary>
        internal List<AGBarItem> StatusMenuItems = new List<AGBarItem>();

        /// <summary>
        /// Empty body: server log notifications are ignored by this module.
        /// </summary>
        void AGInterfaces.UI.IAutoGRAPHModule.ServerLog(IAutoGRAPHShell shell, AGInterfaces.UI.ServerLog serverLog, HostSetting hostSets, Guid sender) {}

        /// <summary>
        /// Builds a fresh set of items on every call and returns three top-level items: the main
        /// button, the submenu with its three sub-buttons, and the status menu, which starts empty
        /// and is filled later by updateSetStatusMenu. None of the parameters are read.
        /// </summary>
        public AGBarItem[] GetModuleBarItems(IAutoGRAPHShell baseShellProvider, ModuleControlsFlags flags, int maxGroupIndex)
        {
            MainButton = new AGBarButton(StringDecoder.DecodeString("", 58471), Resources.SvgResource079, new Size(32, 32), true, true, false);
            // The submenu has no caption, image or size of its own. Its three buttons are assigned
            // to the fields inside the array initializer, so the fields and the menu hold the same
            // instances.
            SubMenu = new AGBarMenu((string)null, (DevExpress.Utils.Svg.SvgImage)null, Size.Empty, new AGBarButton[]
            {
                FirstSubButton = new AGBarButton(StringDecoder.DecodeString("", 57452), Resources.SvgResource076, new Size(16, 16), true, true, false),
                SecondSubButton = new AGBarButton(StringDecoder.DecodeString("", 62420), Resources.SvgResource078, new Size(16, 16), true, false, false),
                ThirdSubButton = new AGBarButton(StringDecoder.DecodeString("", 59823), Resources.SvgResource077, new Size(16, 16), true, false, false)
            }, true, true, false);
            StatusMenu = new AGBarMenu(StringDecoder.DecodeString("", 62551), Resources.SvgResource125, new Size(32, 32), (AGBarItem[])null, true, false, true);

            // The main button and all three sub-buttons share one click handler, so the panel must
            // tell them apart by the sender it receives.
            MainButton.ItemClick += new AGBarEventHandler(buttonConnect_ItemClick);
            SubMenu.Popup += new AGBarEventHandler(buttonSubmenuConnection_Popup);
            FirstSubButton.ItemClick += new AGBarEventHandler(buttonConnect_ItemClick);
            SecondSubButton.ItemClick += new AGBarEventHandler(buttonConnect_ItemClick);
            ThirdSubButton.ItemClick += new AGBarEventHandler(buttonConnect_ItemClick);

            return new AGBarItem[] { MainButton, SubMenu, StatusMenu };
        }

        /// <summary>
        /// A null panel array, or a first panel of another type, makes the click do nothing. The
        /// same lookup pattern is used by all three handlers.
        /// </summary>
        void buttonConnect_ItemClick(object sender, AGBarEventArgs e)
        {
            ModuleControl[] panels = e.ShellProvider.GetMyPanels();
            if (panels?[0] is ElementSelectorPanel panel)
                panel.RequestElementData(sender, e);
        }
        /// <summary>
        /// Runs each time the submenu pops up, letting the panel set the sub-buttons' state from
        /// the current selection before the user picks one.
        /// </summary>
        void buttonSubmenuConnection_Popup(object sender, AGBarEventArgs e)
        {
            ModuleControl[] panels = e.ShellProvider.GetMyPanels();
            if (panels?[0] is ElementSelectorPanel panel)
                panel.UpdateButtonsState(sender, e);
        }
        /// <summary>
        /// Attached only to the route-type buttons built in updateSetStatusMenu. The sender is such
        /// a button, and its Tag carries the route type value.
        /// </summary>
        void buttonSetStatus_ItemClick(object sender, AGBarEventArgs e)
        {
            ModuleControl[] panels = e.ShellProvider.GetMyPanels();
            if (panels?[0] is ElementSelectorPanel panel)
                panel.OnModuleItemClick(sender, e);
        }
        #endregion

        #region Flags changing        
        /// <summary>
        /// Order matters here. Images are rebuilt first, then the tree is refreshed with the new
        /// imagesData. An online manager change then invalidates sources and rebuilds the status
        /// menu. Finally, any ModDevComSettings change, for any element type, resyncs grouping and
        /// the combo boxes.
        /// </summary>
        public override void FireChanges(AGInterfaces.IAutoGRAPHShell shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
            if (element == ElementType.Generic)
            {
                // Image rebuilding happens only for Generic notifications carrying the common
                // settings or either image flag. Other element types go straight to the tree
                // refresh.
                if (types.HasFlag(SettingsType.ModDevComSettings) || types.HasFlag(SettingsType.MainImage) || types.HasFlag(SettingsType.OnlineImage))
                {
                    AGInterfaces.IAutoGRAPHSettings[] prevSettings = previousSettings.getMyPrevSettings(SettingsType.ModDevComSettings, ElementType.Generic, Guid.Empty, InheritType.None);
                    // Previous settings that are absent, empty or of another type give null, which
                    // makes UpdateImages ignore the old collections and rebuild the state images
                    // from scratch.
                    ModDevComSettings modCom = (prevSettings != null && prevSettings.Length >= 1) ? prevSettings[0] as ModDevComSettings : null;
                    // Images are always rebuilt for Device elements, even though the notification
                    // concerned Generic settings.
                    UpdateImages(shellProvider, ElementType.Device, modCom);
                }
            }
            // The cast requires the shell to implement the UI shell interface; otherwise it throws
            // InvalidCastException.
            ModuleControl[] panels = ((IAutoGRAPHShell)shellProvider).GetMyPanels();
            if (panels != null && panels.Length != 0 && panels[0] is ElementSelectorPanel selectorPanel)
            {
                selectorPanel.RefreshElementTree(types, element, shellProvider, imagesData, false, false, senderGuid, false);
            }
            if (types.HasFlag(SettingsType.OnlineManagerSettings))
            {
                // Forces a source invalidation that keeps the original sender guid, then rebuilds
                // the status menu so its buttons match the current route types.
                shellProvider.DeviceSelector.InvalidSources(SourceChangeType.ForceSource, senderGuid);
                updateSetStatusMenu((IAutoGRAPHShell)shellProvider);
            }
            // The second pattern variable refers to the same first panel as selectorPanel; a new
            // name is needed because each pattern introduces its own variable.
            if (panels != null && panels.Length != 0 && panels[0] is ElementSelectorPanel namesPanel && types.HasFlag(SettingsType.ModDevComSettings))
            {
                namesPanel.SyncGroupingCheckState();
                namesPanel.RefreshListVirtualTreeComboBox();
                namesPanel.RefreshCurrentVirtualTreeComboBox();
            }
        }
        #endregion

        #region Images

        /// <summary>
        /// Snapshots the previous collections only when previous settings are given. It compares
        /// the module's medium image size with the old medium background size to decide whether the
        /// state images must be rebuilt. It then lets the shell update the background and
        /// foreground collections for all three sizes through ref fields of imagesData.
        /// </summary>
        public void UpdateImages(AGInterfaces.IAutoGRAPHShell shellProvider, ElementType elementType, ModDevComSettings prevComSettings)
        {
            ImageCollection smallBackImageCollection = null, smallForeImageCollection = null,
                            mediumBackImageCollection = null, mediumForeImageCollection = null,
                            largeBackImageCollection = null, largeForeImageCollection = null,
                            mediumAddImageCollection = null;

            Size smallBackImageSize = Size.Empty, mediumBackImageSize = Size.Empty, largeBackImageSize = Size.Empty;

            string backFolder = null, foreFolder = null;

            IAutoGRAPHShell uiShellProvider = (IAutoGRAPHShell)shellProvider;
            // The module images are indexed as small, medium and large at positions 0, 1 and 2, so
            // at least three entries are needed. A null result leaves imagesData untouched.
            ImageCollection[] moduleImages = uiShellProvider.GetModuleImages(elementType);
            if (moduleImages == null)
                return;

            ImageCollection prevMediumStateImages = null;
            // Without previous settings, all the snapshot locals stay null and the previous sizes
            // stay Size.Empty. The medium comparison below then differs whenever the module medium
            // size is non-empty, forcing a rebuild.
            if (prevComSettings != null)
            {
                prevMediumStateImages = imagesData.mediumStateImages;
                mediumAddImageCollection = imagesData.mediumAddStateImages;
                smallBackImageCollection = imagesData.smallBackImages;
                mediumBackImageCollection = imagesData.mediumBackImages;
                largeBackImageCollection = imagesData.largeBackImages;
                smallForeImageCollection = imagesData.smallForeImages;
                mediumForeImageCollection = imagesData.mediumForeImages;
                largeForeImageCollection = imagesData.largeForeImages;
                backFolder = imagesData.backFolder;
                foreFolder = imagesData.foreFolder;

                if (smallBackImageCollection != null)
                    smallBackImageSize = smallBackImageCollection.ImageSize;
                if (mediumBackImageCollection != null)
                    mediumBackImageSize = mediumBackImageCollection.ImageSize;
                if (largeBackImageCollection != null)
                    largeBackImageSize = largeBackImageCollection.ImageSize;
            }

            var smallSize = moduleImages[0].ImageSize;
            var mediumSize = moduleImages[1].ImageSize;
            var largeSize = moduleImages[2].ImageSize;

            // Example: a module medium size of 24x24 against an old medium background of 32x32
            // triggers a rebuild. The state images become 12x24 (half the height wide) and the
            // add-state images 24x24. Only the height of the module size is used.
            if (mediumSize != mediumBackImageSize)
            {
                var size = mediumSize;

                imagesData.mediumStateImages = new ImageCollection(false)
                {
                    ImageSize = new Size(size.Height / 2, size.Height),
                };

                imagesData.mediumAddStateImages = new ImageCollection(false)
                {
                    ImageSize = new Size(size.Height, size.Height),
                };

                // Each source image is resized to the collection's own image size before being
                // added under its key. Three state images and two add-state images are added.
                imagesData.mediumStateImages.AddImage(ImageExtenders.Resize(ElementSelectorResource.ElementSelectorImage6, imagesData.mediumStateImages.ImageSize.Width, imagesData.mediumStateImages.ImageSize.Height),
                                                      StringDecoder.DecodeString("", 57745));

                imagesData.mediumStateImages.AddImage(ImageExtenders.Resize(ElementSelectorResource.ElementSelectorImage7, imagesData.mediumStateImages.ImageSize.Width, imagesData.mediumStateImages.ImageSize.Height),
                                                      StringDecoder.DecodeString("", 63655));

                imagesData.mediumStateImages.AddImage(ImageExtenders.Resize(ElementSelectorResource.ElementSelectorImage5, imagesData.mediumStateImages.ImageSize.Width, imagesData.mediumStateImages.ImageSize.Height),
                                                      StringDecoder.DecodeString("", 59515));

                imagesData.mediumAddStateImages.AddImage(ImageExtenders.Resize(ElementSelectorResource.ElementSelectorImage4, imagesData.mediumAddStateImages.ImageSize.Width, imagesData.mediumAddStateImages.ImageSize.Height),
                                                         StringDecoder.DecodeString("", 59796));

                imagesData.mediumAddStateImages.AddImage(ImageExtenders.Resize(ElementSelectorResource.ElementSelectorImage2, imagesData.mediumAddStateImages.ImageSize.Width, imagesData.mediumAddStateImages.ImageSize.Height),
                                                         StringDecoder.DecodeString("", 59395));
            }
            else
            {
                // With equal sizes the snapshotted collections are put back. If no previous
                // settings were given, which can only reach here when the module medium size is
                // empty, both fields become null.
                imagesData.mediumStateImages = prevMediumStateImages;
                imagesData.mediumAddStateImages = mediumAddImageCollection;
            }

            // The ref arguments let the shell replace imagesData's collections directly. Each size
            // gets its new size, previous size and previous collection. Only the background call
            // supplies an extra image, under its key.
            uiShellProvider.updateImageCollections(imagesData.backFolder, backFolder, smallSize, smallBackImageSize, ref imagesData.smallBackImages, smallBackImageCollection,
                                                                             mediumSize, mediumBackImageSize, ref imagesData.mediumBackImages, mediumBackImageCollection,
                                                                             largeSize, largeBackImageSize, ref imagesData.largeBackImages, largeBackImageCollection,
                                                                             new Dictionary<string, Image>() { { StringDecoder.DecodeString("", 62185), ElementSelectorResource.ElementSelectorImage1 } }, false);

            // The foreground pass mirrors the background pass but adds no extra images.
            uiShellProvider.updateImageCollections(imagesData.foreFolder, foreFolder, smallSize, smallBackImageSize, ref imagesData.smallForeImages, smallForeImageCollection,
                                                                             mediumSize, mediumBackImageSize, ref imagesData.mediumForeImages, mediumForeImageCollection,
                                                                             largeSize, largeBackImageSize, ref imagesData.largeForeImages, largeForeImageCollection,
                                                                             new Dictionary<string, Image>(), false);
        }
        #endregion

        #region SettingsChanging
        /// <summary>
        /// The base module is closed first, then the panel's edit form is hidden and three of its
        /// helper forms are disposed. After Close those forms cannot be shown again.
        /// </summary>
        public override void Close(AGInterfaces.IAutoGRAPHShell shellProvider)
        {
            base.Close(shellProvider);
            ModuleControl[] panels = ((IAutoGRAPHShell)shellProvider).GetMyPanels();
            var panel = (panels != null ? panels[0] : null) as ElementSelectorPanel;
            if (panel != null)
            {
                panel.HideEditForm();
                panel.ColumnsEditForm.Dispose(); // Clear resources used   
                panel.GroupListEditor.Dispose(); // Clear resources used   
                panel.VirtualTreeForm.Dispose(); // Clear resources used   
            }
        }
        #endregion 

        #region Interface        
        /// <summary>
        /// Returns Guid.Empty when the module has no element selector panel.
        /// </summary>
        public Guid GetCurrentGroupOrDevice(IAutoGRAPHShell shellProvider)
        {
            Guid guid = Guid.Empty;
            ModuleControl[] panels = shellProvider.GetMyPanels();
            if (panels?[0] is ElementSelectorPanel panel) guid = panel.GetActiveGuid();
            return guid;
        }

        /// <summary>
        /// Also reports the panel's current source info. Without a panel, the caller gets
        /// Guid.Empty and a null sourceInfo.
        /// </summary>
        public Guid GetCurrentGroupOrDevice(IAutoGRAPHShell shellProvider, out SourceInfo sourceInfo)
        {
            Guid result = Guid.Empty;
            sourceInfo = null;
            ModuleControl[] panels = shellProvider.GetMyPanels();
            if (panels?[0] is ElementSelectorPanel panel)
            {
                result = panel.GetActiveGuid();
                sourceInfo = panel.CurrentSourceInfo;
            }
            return result;
        }

        /// <summary>
        /// True only when the panel exists and its filter is active; false when there is no panel.
        /// </summary>
        public bool IsDSGrouping(IAutoGRAPHShell shellProvider)
        {
            ModuleControl[] panels = shellProvider.GetMyPanels();
            return panels?[0] is ElementSelectorPanel panel && panel.IsFilterActive;
        }

        /// <summary>
        /// Returns null, not an empty sequence, when there is no panel, so callers must check for
        /// null.
        /// </summary>
        public IEnumerable<Guid> GetGroupedDevices(IAutoGRAPHShell shellProvider, bool includeSubGroups)
        {
            ModuleControl[] panels = shellProvider.GetMyPanels();
            if (panels?[0] is ElementSelectorPanel panel) return panel.GetSelectedGuids(includeSubGroups);
            return null;
        }

        /// <summary>
        /// Returns the panel's element ids, alphabetically sorted when asked, or null without a
        /// panel.
        /// </summary>
        public IEnumerable<Guid> GetSelectedDevices(IAutoGRAPHShell shellProvider, bool alphabetic)
        {
            ModuleControl[] panels = shellProvider.GetMyPanels();
            if (panels?[0] is ElementSelectorPanel panel) return panel.GetSortedElementIds(alphabetic);
            return null;
        }

        /// <summary>
        /// Does nothing when there is no panel.
        /// </summary>
        public void SetCurrentGroupOrDevice(IAutoGRAPHShell shellProvider, Guid guid, SourceType sourceType)
        {
            ModuleControl[] panels = shellProvider.GetMyPanels();
            if (panels?[0] is ElementSelectorPanel panel) panel.SelectElement(guid, sourceType);
        }

        /// <summary>
        /// Asks the panel to focus the parent of the given device; does nothing when there is no
        /// panel.
        /// </summary>
        public void SetGroupOfCurrentDevice(IAutoGRAPHShell shellProvider, Guid deviceGuid)
        {
            ModuleControl[] panels = shellProvider.GetMyPanels();
            if (panels?[0] is ElementSelectorPanel panel) panel.FocusParentElement(deviceGuid);
        }

        /// <summary>
        /// The guid parameter is not used; the panel's active guid is looked up instead. The status
        /// menu is enabled only for a node whose info says Group. Missing node info disables it,
        /// and before the bar items exist nothing changes.
        /// </summary>
        public void focusedNodeChangedAction(IAutoGRAPHShell shellProvider, Guid guid)
        {
            ModuleControl[] panels = shellProvider.GetMyPanels();
            if (!(panels?[0] is ElementSelectorPanel panel))
                return;
            GroupOrElementInfo gei = shellProvider.GetElementNodeInfo(ElementType.Device, panel.GetActiveGuid());
            var isGroup = gei != null && gei.Type == GroupNodeType.Group;
            if (StatusMenu != null) StatusMenu.Enabled = isGroup;
        }

        #endregion

        #region Module_Extensions_from_Device_Selector 
        /// <summary>
        /// Dispatches the change type to the panel, then always forwards it to the shell's
        /// DeviceSelector, even when there is no panel.
        /// </summary>
        public override void InvalidSources(AGInterfaces.IAutoGRAPHShell shellProvider, SourceChangeType changeType, Guid senderGuid)
        {
            ModuleControl[] panels = ((IAutoGRAPHShell)shellProvider).GetMyPanels();
            if (panels?[0] is ElementSelectorPanel panel)
            {
                switch (changeType)
                {
                    case SourceChangeType.NodeVisibilityKeyOrParametersChanged:
                        // With the filter checked the whole tree is rebuilt from source settings;
                        // otherwise only the existing nodes are refreshed in place.
                        if (panel.IsFilterChecked)
                            panel.RefreshElementTree(SettingsType.SourcesSettings, ElementType.Device, shellProvider, imagesData, false, true, senderGuid, true);
                        else
                            panel.RefreshNodes((IAutoGRAPHShell)shellProvider);
                        break;

                    // No panel work for interval period updates; the change is only forwarded
                    // below.
                    case SourceChangeType.ModDevComSetting_IntervalPeriodUpdate: 
                        break;

                    case SourceChangeType.SelectionChanged:
                        panel.ApplySelection(shellProvider);
                        break;

                    case SourceChangeType.ForceSource:
                        panel.RefreshElementTree(SettingsType.SourcesSettings, ElementType.Device, shellProvider, imagesData, false, false, senderGuid, false);
                        break;

                    // Name changes need no panel work here; they are only forwarded below.
                    case SourceChangeType.DeviceNameChanged: 
                        break;

                    case SourceChangeType.RouteTypesChanged:
                        updateSetStatusMenu((IAutoGRAPHShell)shellProvider);
                        break;

                    case SourceChangeType.ChangedImagesModDevCom:
                        // Same refresh as ForceSource, but with the fifth argument set to true for
                        // image changes.
                        panel.RefreshElementTree(SettingsType.SourcesSettings, ElementType.Device, shellProvider, imagesData, true, false, senderGuid, false);
                        break; 

                    default:
                        break;
                }
            }
            shellProvider.DeviceSelector.InvalidSources(changeType, senderGuid);
        }
        #endregion

        #region Module_Extensions_from_Data_Service 
        /// <summary>
        /// Rebuilds the status menu from the current route type descriptions. It detaches and drops
        /// the old buttons, then creates one button per route type, with Tag set to its value and a
        /// copy of its status image. Afterwards the panel rebuilds its own bar items with the same
        /// descriptions, even when StatusMenu is null.
        /// </summary>
        public void updateSetStatusMenu(IAutoGRAPHShell shellProvider) // Update set status menu
        {
            var routeTypes = ((IDeviceSelectorProvider)shellProvider.DeviceSelector).GetRouteTypeDescriptions();
            var mainMenu = StatusMenu;
            if (mainMenu != null)
            {
                foreach (var submenu in StatusMenuItems.OfType<AGBarButton>())
                {
                    // Removing a newly created delegate works because delegates compare equal by
                    // target and method, so the handler attached earlier is found and removed.
                    submenu.ItemClick -= new AGBarEventHandler(buttonSetStatus_ItemClick);
                }

                // Both the tracking list and the menu are cleared, so repeated calls never
                // duplicate buttons.
                StatusMenuItems.Clear();
                mainMenu.ClearItems();

                // Null descriptions leave the menu empty, but the panel is still updated below.
                if (routeTypes != null)
                {
                    int i = 0;

                    LookUpEditItem routeTypeItem = default;
                    AGBarButton routeTypeCommand;                    

                    while (i < routeTypes.Length)
                    {
                        routeTypeItem = routeTypes[i];                        
                        // Each button gets the route type's display text and stores the route type
                        // value in Tag for the click handler.
                        routeTypeCommand = new AGBarButton(routeTypeItem.Display, (Image)null, true, true, false)
                        {
                            Tag = routeTypeItem.Value,
                        };

                        if (global::AppState.MainWindow.StatusImages != null) 
                        {
                            // The status image is looked up by the route type's image key; a
                            // missing key gives a null image and the button has none.
                            var sourceImage = global::AppState.MainWindow.StatusImages.Images[routeTypeItem.Image];

                            if (sourceImage != null)
                            {
                                // The shared source image is locked while it is cloned, and each
                                // button gets its own copy rather than the collection's instance.
                                lock (sourceImage)
                                {
                                    routeTypeCommand.ImageOptions.Image = (Image)sourceImage.Clone();
                                }
                            }
                        }

                        routeTypeCommand.ItemClick += new AGBarEventHandler(buttonSetStatus_ItemClick);

                        StatusMenuItems.Add(routeTypeCommand);
                        ++i;
                    }
                    
                    // All new buttons are added in one call after the loop, in the order of the
                    // route type descriptions.
                    mainMenu.AddItems(StatusMenuItems.ToArray());
                }
            }

            ModuleControl[] panels = shellProvider.GetMyPanels();
            if (panels?[0] is ElementSelectorPanel panel)
            {
                // The panel receives the same route types, including null, so its bar items match
                // the status menu.
                panel.RebuildBarItems(shellProvider, routeTypes);
            }
        }
        #endregion
        #region Module_Extensions_from_Device_Hotswap 
        /// <summary>
        /// Lets the panel update the nodes' receiving states; does nothing when there is no panel.
        /// </summary>
        public void Receiving(IAutoGRAPHShell shellProvider)
        {
            ModuleControl[] panels = shellProvider.GetMyPanels();
            if (panels?[0] is ElementSelectorPanel panel) panel.ApplyReceivingStates(shellProvider);
        }

        /// <summary>
        /// Lets the panel update the nodes' message states; does nothing when there is no panel.
        /// </summary>
        public void NewMessage(IAutoGRAPHShell shellProvider)
        {
            ModuleControl[] panels = shellProvider.GetMyPanels();
            if (panels?[0] is ElementSelectorPanel panel) panel.ApplyMessageStates(shellProvider);
        }
        #endregion 

        #region Images + Graph +  Config +
        /// <summary>
        /// Returns null unless the generic common settings are ModComSettings and the device has
        /// BackForeImagesSettings. It also returns null unless both background and foreground
        /// collections exist for the requested size. The result is built from the settings' image
        /// lists; the collections only gate it.
        /// </summary>
        public override ImagingSettings GetCursorImaging(AGInterfaces.IAutoGRAPHShell shellProvider, Guid guid, ImagesSize imagesSize)
        {
            // The indexer assumes GetMySettings returns an array with at least one element.
            ModComSettings comSetts = shellProvider.GetMySettings(SettingsType.ModDevComSettings, ElementType.Generic, Guid.Empty, InheritType.None)[0] as ModComSettings;
            if (comSetts == null)
                return null;

            AGInterfaces.IAutoGRAPHSettings[] imageSettings = shellProvider.GetMySettings(SettingsType.BackForeImagesSettings, ElementType.Device, guid, InheritType.None);
            if (imageSettings == null || imageSettings.Length == 0)
                return null;

            if (!(imageSettings[0] is BackForeImagesSettings backForeImagesSettings))
                return null;

            switch (imagesSize)
            {
                case ImagesSize.Small:
                    if (imagesData.smallBackImages == null || imagesData.smallForeImages == null)
                        return null;
                    break;

                case ImagesSize.Medium:
                    if (imagesData.mediumBackImages == null || imagesData.mediumForeImages == null)
                        return null;
                    break;

                case ImagesSize.Large:
                    if (imagesData.largeBackImages == null || imagesData.largeForeImages == null)
                        return null;
                    break;

                // Any size other than Small, Medium or Large gives null.
                default:
                    return null;
            }
            return new ImagingSettings(backForeImagesSettings.backgroundImages, backForeImagesSettings.foregroundImages);
        }

        /// <summary>
        /// Layers, in order: the stored background images, matched against the large background
        /// collection; the main image, from the module's large images; then the stored foreground
        /// images. If nothing was added, one fallback entry is returned, so the list is never
        /// empty.
        /// </summary>
        public override List<AGInterfaces.ImageProperties> getImagePropertiesList(AGInterfaces.IAutoGRAPHShell shellProvider, IAutoGRAPHSettings[] grpComSettings, AGInterfaces.OnlineInfo onlineInfo, MainImageProps mainImage)
        {
            var modulesImages = ((IAutoGRAPHShell)shellProvider).GetModuleImages(ElementType.Device);
            
            // The first settings entry must be BackForeImagesSettings; the direct cast throws
            // InvalidCastException otherwise.
            BackForeImagesSettings imgSets = (BackForeImagesSettings)grpComSettings[0];
            
            // Without online info there are no node parameters to map to image names, and
            // nodeIsNull tells the helper so for the stored images.
            var nodeParamsToImageNameDict = onlineInfo != null ? onlineInfo.finalParams : null;
            bool nodeIsNull = onlineInfo == null;
            List<AGInterfaces.ImageProperties> imagePropertiesBunch = new List<AGInterfaces.ImageProperties>();

            if (imgSets.backgroundImages != null)
            {
                // Background layers are skipped when the large background collection has not been
                // built yet.
                if (imagesData.largeBackImages != null)
                {
                    foreach (var storedImage in imgSets.backgroundImages)
                    {
                        ImageExtenders.addImageProperties(imagePropertiesBunch, storedImage, nodeParamsToImageNameDict, nodeIsNull, imagesData.largeBackImages.Images);
                    }
                }
            }

            // The main image is always matched with nodeIsNull set to true, whatever the online
            // info.
            ImageExtenders.addImageProperties(imagePropertiesBunch, mainImage, nodeParamsToImageNameDict, true, modulesImages[2].Images);
            if (imgSets.foregroundImages != null && imagesData.largeForeImages != null)
            {
                foreach (var storedImage in imgSets.foregroundImages)
                {
                    ImageExtenders.addImageProperties(imagePropertiesBunch, storedImage, nodeParamsToImageNameDict, nodeIsNull, imagesData.largeForeImages.Images);
                }
            }

            // The fallback uses the module's large image stored under the empty key, with 100 as
            // its numeric argument and Color.FromArgb(0), which is fully transparent black.
            if (imagePropertiesBunch.Count == 0) imagePropertiesBunch.Add(new AGInterfaces.UI.ImageProperties((modulesImages[2].Images[string.Empty]), string.Empty, false, 100, Color.FromArgb(0))); 
            return imagePropertiesBunch;
        }

        /// <summary>
        /// This and the following one-line members pass their arguments straight to the shell's
        /// DeviceSelector. Some first cast it to IDeviceSelectorProvider, which throws
        /// InvalidCastException if the provider does not implement that interface.
        /// </summary>
        public AGInterfaces.OnlineInfo[] GetOnlineInfoArray(IAutoGRAPHShell shellProvider, Guid guid) { return ((IDeviceSelectorProvider)shellProvider.DeviceSelector).GetOnlineInfoArray(guid); }

        public Dictionary<Guid, AGInterfaces.OnlineInfo[]> GetOnlineInfoArray(IAutoGRAPHShell shellProvider, IEnumerable<Guid> guids) { return ((IDeviceSelectorProvider)shellProvider.DeviceSelector).GetOnlineInfoArray(guids); }

        public Dictionary<Guid, AGInterfaces.OnlineInfo[]> GetChildrenOnlineInfoArrays(IAutoGRAPHShell shellProvider, Guid guid) { return ((IDeviceSelectorProvider)shellProvider.DeviceSelector).GetChildrenOnlineInfoArrays(guid); }
        #endregion
        
        #region Graph new               
        public DevPrmsRouteInfo[] GetDevPrmsRouteInfoArray(IAutoGRAPHShell shellProvider, Guid guid) { return shellProvider.DeviceSelector.GetDevPrmsRouteInfoArray(guid); }

        public void SetDevPrmsRoutes(IAutoGRAPHShell shellProvider, Guid guid, DevPrmsRouteInfo[] routesSettings) { ((IDeviceSelectorProvider)shellProvider.DeviceSelector).SetDevPrmsRoutes(guid, routesSettings); }

        public void DeleteDevPrmsRoutes(IAutoGRAPHShell shellProvider, Guid guid, Guid[] routesGuids) { ((IDeviceSelectorProvider)shellProvider.DeviceSelector).DeleteDevPrmsRoutes(guid, routesGuids); }

        public AGBandInfo[] GetDevPrmBands(IAutoGRAPHShell shellProvider, DevPrmsGroupInfo[] devPrmsGroupInfoArray, float columnsWidth) { return ((IDeviceSelectorProvider)shellProvider.DeviceSelector).GetDevPrmBands(devPrmsGroupInfoArray, columnsWidth); }

        public Array[] GetStageArray(IAutoGRAPHShell shellProvider, int startPos, int endPos, DataArrays arrays, bool findUsingValues) { return shellProvider.DeviceSelector.GetStageArray(startPos, endPos, arrays, findUsingValues); }

        /// <summary>
        /// Only a UI shell with an element selector panel is handled; any other shell, or a missing
        /// panel, returns silently. Group items are rebuilt before the tree refresh so the refresh
        /// sees the new grouping. The current group or device read after the rebuild is passed as
        /// the sender guid.
        /// </summary>
        public void UpdateGrouping(AGInterfaces.IAutoGRAPHShell shellProvider) 
        {
            IAutoGRAPHShell uiShellProvider = shellProvider as IAutoGRAPHShell;
            ModuleControl[] panels = uiShellProvider?.GetMyPanels();
            if (panels == null || panels.Length == 0 || !(panels[0] is ElementSelectorPanel panel))
                return;
            panel.RebuildGroupItems(true);
            panel.RefreshElementTree(SettingsType.ModDevComSettings, ElementType.Generic, shellProvider, imagesData, false, false, GetCurrentGroupOrDevice(uiShellProvider), false);
        }

        #endregion
    }
}
