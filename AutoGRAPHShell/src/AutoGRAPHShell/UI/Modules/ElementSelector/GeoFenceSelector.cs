/*
 * Acts as the user-interface side of the geofence element selector. It creates the settings
 * controls the shell asks for and keeps a cache of state, background and foreground image
 * collections in step with the module's images. Refreshes and selection queries go to the element
 * selector panel, which the shell returns as its first panel. View properties for a geofence are
 * built from image layers in the group common settings and a zone color chosen by the
 * cursor-colouring rule from online parameter values. The large background and foreground
 * collections must be filled by UpdateImages before getImagePropertiesList reads them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using AutoGRAPHShell.Modules.ElementSelector;
using AutoGRAPHShell.UI.Extenders;
using AG_UI = AGInterfaces.UI;
using ModulesElementSelector = AutoGRAPHShell.Modules.ElementSelector;
namespace AutoGRAPHShell.UI.Modules.ElementSelector
{
    public sealed class GeoFenceSelector : ModulesElementSelector.GeoFenceSelector, AG_UI.IGeoFenceSelector, AG_UI.IAutoGRAPHModule, AGInterfaces.IAutoGRAPHModule, AGInterfaces.IWebProvider
    {
        /// <summary>
        /// Image cache shared by all paths: UpdateImages writes it, the images options sheet and
        /// RefreshElementTree receive it, and getImagePropertiesList reads its large background and
        /// foreground collections. Its collections stay unset until UpdateImages has run with
        /// module images available.
        /// </summary>
        private ImagesContainer images = new ImagesContainer();
        /// <summary>
        /// Server log entries are accepted and ignored by this module.
        /// </summary>
        void AG_UI.IAutoGRAPHModule.ServerLog(AGInterfaces.UI.IAutoGRAPHShell shellProvider, AGInterfaces.UI.ServerLog serverLog, AGInterfaces.HostSetting hostSetting, Guid senderGuid) { }
        /// <summary>
        /// Picks controls by settings type and element; any combination not matched below returns
        /// null.
        /// </summary>
        public AG_UI.ModuleControl[] GetModuleControls(AG_UI.IAutoGRAPHShell baseShellProvider, AGInterfaces.SettingsType type, AGInterfaces.ElementType element, AG_UI.ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object elmComSettingsObject)
        {
            switch (type)
            {
                // A panel is built only for group content with CommonSetts; it is bound to the
                // shell before indicator settings are applied.
                case AGInterfaces.SettingsType.GroupContent when element == AGInterfaces.ElementType.CommonSetts:
                    ElementSelectorPanel panel = new ElementSelectorPanel(AGInterfaces.ElementType.GeoFence) { AutoGraphShell = baseShellProvider };
                    // Indicator settings come from the first entry of the settings array; the
                    // panel gets null when no object is passed or that entry is not
                    // ModIndSettings.
                    panel.ApplyIndicatorSettings((modIndSettingsObject != null) ? ((AGInterfaces.IAutoGRAPHSettings[])modIndSettingsObject)[0] as ModulesElementSelector.ModIndSettings : null);
                    return new ElementSelectorPanel[] { panel };
                case AGInterfaces.SettingsType.ModIndOptions:
                    switch (element)
                    {
                        case AGInterfaces.ElementType.CommonGroup:
                            // The indicator options sheet is offered only for the common group;
                            // every other element gets null.
                            return new AG_UI.ModuleControl[] { new ElementSelectorModIndOptSheet(AGInterfaces.ElementType.GeoFence) };
                        default:
                            return null;
                    }
                case AGInterfaces.SettingsType.GroupCommonOptions:
                    switch (element)
                    {
                        case AGInterfaces.ElementType.GeoFence:
                            ElementSelectorGrpComOptImagesSheet imagesSheet = new ElementSelectorGrpComOptImagesSheet();
                            // The images sheet gets the shared cache, so it shows the collections
                            // built by the last UpdateImages call.
                            imagesSheet.ApplyImages(this.images);
                            return new AG_UI.ModuleControl[] { imagesSheet, new ElementSelectorGrpComOptCursorColorsSheet() };
                        default:
                            return null;
                    }
            }
            return null;
        }
        /// <summary>
        /// Runs in three steps: rebuild images when group-level module settings or module images
        /// changed, then refresh the panel's tree with the shared cache, then invalidate registry
        /// sources if the registry was updated.
        /// </summary>
        public override void FireChanges(AGInterfaces.IAutoGRAPHShell shellProvider, AGInterfaces.SettingsType types, AGInterfaces.ElementType element, AGInterfaces.PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
            if ((element == AGInterfaces.ElementType.CommonGroup && types.HasFlag(AGInterfaces.SettingsType.ModCommon)) ||
                types.HasFlag(AGInterfaces.SettingsType.ModuleImages))
            {
                // Previous common settings are read for the common group with forced inheritance;
                // UpdateImages only checks whether they are null to decide if cached collections
                // may be reused.
                AGInterfaces.IAutoGRAPHSettings[] grpComSettings = previousSettings.getMyPrevSettings(
                    AGInterfaces.SettingsType.ModCommon, AGInterfaces.ElementType.CommonGroup, Guid.Empty,
                    AGInterfaces.InheritType.Forced);
                // Null when the array is missing, empty, or its first entry is not ModComSettings;
                // null makes UpdateImages treat every cached collection as absent.
                ModulesElementSelector.ModComSettings prevComSettings = grpComSettings != null &&
                                                                        grpComSettings.Length >= 1
                    ? grpComSettings[0] as ModulesElementSelector.ModComSettings
                    : null;
                UpdateImages(shellProvider, AGInterfaces.ElementType.GeoFence, prevComSettings);
            }
            AG_UI.ModuleControl[] panels = ((AG_UI.IAutoGRAPHShell)shellProvider).GetMyPanels();
            // The tree is refreshed only when the first panel is an element selector panel;
            // otherwise this step is skipped silently.
            if (panels != null && panels.Length != 0 && panels[0] is ElementSelectorPanel)
                ((ElementSelectorPanel)panels[0]).RefreshElementTree(types, element, shellProvider, this.images, false, false, senderGuid, false);
            // A registry update invalidates the shell's geofence selector sources as
            // NucleusRegistry changes, passing the sender on.
            if (types.HasFlag(AGInterfaces.SettingsType.UpdateRegistry))
                ((AG_UI.IAutoGRAPHShell)shellProvider).GeofenceSelector.InvalidSources(AGInterfaces.SourceChangeType.NucleusRegistry, senderGuid);
        }
        /// <summary>
        /// Snapshots the cache as "previous" values, rebuilds the state images if the medium size
        /// changed, then has the shell update background and foreground collections at the small,
        /// medium and large module sizes. The module image array must hold at least three entries
        /// (small, medium, large). The background update supplies a "NoImage" default image and the
        /// foreground update none; both pass the previous background sizes as the old sizes.
        /// </summary>
        public void UpdateImages(AGInterfaces.IAutoGRAPHShell shellProvider, AGInterfaces.ElementType elementType, ModulesElementSelector.ModComSettings prevComSettings)
        {
            AGInterfaces.Extenders.ImageCollection[] moduleImages = ((AG_UI.IAutoGRAPHShell)shellProvider).GetModuleImages(elementType);
            // Without module images the cache is left exactly as it was.
            if (moduleImages == null)
                return;
            AGInterfaces.Extenders.ImageCollection mediumStateImages;
            string folder;
            AGInterfaces.Extenders.ImageCollection smallBackImages, mediumBackImages, largeBackImages, smallForeImages, mediumForeImages, largeForeImages, mediumAddStateImages;
            string foreFolder;
            Size backFormatImageSize, backMediumImageSize, backLargeImageSize;
            // With no previous settings, every previous collection is null and every previous size
            // empty, so the shell gets nothing to reuse and the state images are rebuilt unless
            // the medium size is itself empty.
            if (prevComSettings == null)
            {
                mediumStateImages = null;
                folder = null;
                smallBackImages = null;
                mediumBackImages = null;
                largeBackImages = null;
                smallForeImages = null;
                mediumForeImages = null;
                largeForeImages = null;
                mediumAddStateImages = null;
                foreFolder = null;
                backFormatImageSize = Size.Empty;
                backMediumImageSize = Size.Empty;
                backLargeImageSize = Size.Empty;
            }
            else
            {
                // The current collections must be captured here, because the ref arguments of
                // updateImageCollections overwrite these same fields.
                mediumStateImages = this.images.mediumStateImages;
                folder = this.images.backFolder;
                smallBackImages = this.images.smallBackImages;
                mediumBackImages = this.images.mediumBackImages;
                largeBackImages = this.images.largeBackImages;
                smallForeImages = this.images.smallForeImages;
                mediumForeImages = this.images.mediumForeImages;
                largeForeImages = this.images.largeForeImages;
                mediumAddStateImages = this.images.mediumAddStateImages;
                foreFolder = this.images.foreFolder;
                // Previous sizes come from the existing background collections, or are empty where
                // a collection is missing.
                backFormatImageSize = (smallBackImages != null) ? smallBackImages.ImageSize : Size.Empty;
                backMediumImageSize = (mediumBackImages != null) ? mediumBackImages.ImageSize : Size.Empty;
                backLargeImageSize = (largeBackImages != null) ? largeBackImages.ImageSize : Size.Empty;
            }
            Size smallImageSize = moduleImages[0].ImageSize;
            Size mediumImageSize = moduleImages[1].ImageSize;
            Size largeImageSize = moduleImages[2].ImageSize;
            // State images depend only on the medium height. For a 32x32 medium size, the state
            // images are 16x32 and the add-state images 32x32; a height of 33 gives a state width
            // of 16 by integer division.
            if (mediumImageSize != backMediumImageSize)
            {
                this.images.mediumStateImages =
                    new AGInterfaces.Extenders.ImageCollection(false)
                    {
                        ImageSize = new Size(mediumImageSize.Height / 2, mediumImageSize.Height)
                    };
                // Three state images are stored under the keys Normal, Excess and NoConnection,
                // each resized to the collection's size.
                this.images.mediumStateImages.AddImage(ImageExtenders.Resize(ElementSelectorResource.ElementSelectorImage6, this.images.mediumStateImages.ImageSize.Width, this.images.mediumStateImages.ImageSize.Height), "Normal");
                this.images.mediumStateImages.AddImage(ImageExtenders.Resize(ElementSelectorResource.ElementSelectorImage7, this.images.mediumStateImages.ImageSize.Width, this.images.mediumStateImages.ImageSize.Height), "Excess");
                this.images.mediumStateImages.AddImage(ImageExtenders.Resize(ElementSelectorResource.ElementSelectorImage5, this.images.mediumStateImages.ImageSize.Width, this.images.mediumStateImages.ImageSize.Height), "NoConnection");
                this.images.mediumAddStateImages =
                    new AGInterfaces.Extenders.ImageCollection(false)
                    {
                        ImageSize = new Size(mediumImageSize.Height, mediumImageSize.Height)
                    };
                // The add-state collection holds two images, keyed Normal and Excess.
                this.images.mediumAddStateImages.AddImage(ImageExtenders.Resize(ElementSelectorResource.ElementSelectorImage4, this.images.mediumAddStateImages.ImageSize.Width, this.images.mediumAddStateImages.ImageSize.Height), "Normal");
                this.images.mediumAddStateImages.AddImage(ImageExtenders.Resize(ElementSelectorResource.ElementSelectorImage2, this.images.mediumAddStateImages.ImageSize.Width, this.images.mediumAddStateImages.ImageSize.Height), "Excess");
            }
            else
            {
                // Sizes unchanged: the snapshot is put back. When previous settings were null and
                // the medium size is empty, this sets both state collections to null.
                this.images.mediumStateImages = mediumStateImages;
                this.images.mediumAddStateImages = mediumAddStateImages;
            }
            ((AG_UI.IAutoGRAPHShell)shellProvider).updateImageCollections(this.images.backFolder, folder, smallImageSize, backFormatImageSize, ref this.images.smallBackImages, smallBackImages, mediumImageSize, backMediumImageSize, ref this.images.mediumBackImages, mediumBackImages, largeImageSize, backLargeImageSize, ref this.images.largeBackImages, largeBackImages, new Dictionary<string, Image>{{"NoImage", ElementSelectorResource.ElementSelectorImage1}}, false);
            ((AG_UI.IAutoGRAPHShell)shellProvider).updateImageCollections(this.images.foreFolder, foreFolder, smallImageSize, backFormatImageSize, ref this.images.smallForeImages, smallForeImages, mediumImageSize, backMediumImageSize, ref this.images.mediumForeImages, mediumForeImages, largeImageSize, backLargeImageSize, ref this.images.largeForeImages, largeForeImages, new Dictionary<string, Image>(), false);
        }
        /// <summary>
        /// The base close runs first; only then are the panel's forms hidden and disposed. The
        /// shell must return at least one panel, and nothing beyond the base close happens if the
        /// first one is not an element selector panel.
        /// </summary>
        public override void Close(AGInterfaces.IAutoGRAPHShell shellProvider)
        {
            base.Close(shellProvider);
            var panel = ((AG_UI.IAutoGRAPHShell)shellProvider).GetMyPanels()[0] as ElementSelectorPanel;
            if (panel == null)
                return;
            panel.HideEditForm();
            panel.ColumnsEditForm.Dispose();
            panel.GroupListEditor.Dispose();
            panel.VirtualTreeForm.Dispose();
        }
        /// <summary>
        /// Returns Guid.Empty when the first panel is not an element selector panel; otherwise it
        /// returns whatever that panel reports as active.
        /// </summary>
        public Guid GetCurrentGroupOrGeoFence(AG_UI.IAutoGRAPHShell shellProvider)
        {
            Guid selected = Guid.Empty;
            AG_UI.ModuleControl[] controls = shellProvider.GetMyPanels();
            if (controls[0] is ElementSelectorPanel)
            {
                ElementSelectorPanel panel = (ElementSelectorPanel)controls[0];
                selected = panel.GetActiveGuid();
            }
            return selected;
        }
        /// <summary>
        /// Returns null, not an empty sequence, when the first panel is not an element selector
        /// panel; the alphabetic flag is passed to the panel's sorting.
        /// </summary>
        public IEnumerable<Guid> GetSelectedGeoFences(AG_UI.IAutoGRAPHShell shellProvider, bool alphabetic)
        {
            AG_UI.ModuleControl[] controls = shellProvider.GetMyPanels();
            return controls[0] is ElementSelectorPanel
                ? ((ElementSelectorPanel)controls[0]).GetSortedElementIds(alphabetic)
                : null;
        }
        /// <summary>
        /// False when the first panel is not an element selector panel; otherwise the panel's own
        /// selection result, with the default source type.
        /// </summary>
        public bool SetCurrentGroupOrGeoFence(AG_UI.IAutoGRAPHShell shellProvider, Guid guid)
        {
            AG_UI.ModuleControl[] controls = shellProvider.GetMyPanels();
            return controls[0] is ElementSelectorPanel && ((ElementSelectorPanel)controls[0]).SelectElement(guid, default(AGInterfaces.SourceType));
        }
        /// <summary>
        /// No online info is passed, so the zone color is always the default cursor color and image
        /// layers use the no-online form.
        /// </summary>
        public AGInterfaces.ViewProperties GetGroupOrGeoFenceProps(AG_UI.IAutoGRAPHShell shellProvider, Guid guid)
        {
            return getGroupOrGeoFenceProps(shellProvider, guid, null, getImagePropertiesList);
        }

        /// <summary>
        /// Only direct children of type Element are collected; child groups are skipped. Returns
        /// null for missing info, no children, or no element children. A child whose properties
        /// resolve to null is still added with a null value.
        /// </summary>
        public Dictionary<Guid, AGInterfaces.ViewProperties> GetGroupChildrenProps(AG_UI.IAutoGRAPHShell shellProvider,
            Guid guid)
        {
            AGInterfaces.GroupOrElementInfo groupInfo = shellProvider.GetElementNodeInfo(AGInterfaces.ElementType.GeoFence, guid);
            if (groupInfo == null || groupInfo.Children == null || groupInfo.Children.Length <= 0)
                return null;
            Dictionary<Guid, AGInterfaces.ViewProperties> props = new Dictionary<Guid, AGInterfaces.ViewProperties>();
            foreach (var cInfo in groupInfo.Children.Where(e => e.Type == AGInterfaces.GroupNodeType.Element))
                props.Add(cInfo.GUID, getGroupOrGeoFenceProps(shellProvider, cInfo.GUID, null, getImagePropertiesList));
            return props.Count > 0 ? props : null;
        }

        /// <summary>
        /// Stacks layers in a fixed order: the configured background images, the module's main
        /// image, then the foreground images. Background and foreground layers are marked no-online
        /// only when no online info is given, while the main image is always marked that way. The
        /// first settings entry must be BackForeImagesSettings, or the cast throws.
        /// </summary>
        public List<AGInterfaces.ImageProperties> getImagePropertiesList(AGInterfaces.IAutoGRAPHShell shellProvider,
            AGInterfaces.IAutoGRAPHSettings[] grpComSettings, AGInterfaces.OnlineInfo onlineInfo,
            AGInterfaces.MainImageProps mainImage)
        {
            AGInterfaces.Extenders.ImageCollection[] modImages = ((AG_UI.IAutoGRAPHShell)shellProvider).GetModuleImages(AGInterfaces.ElementType.GeoFence);
            BackForeImagesSettings settings = (BackForeImagesSettings)grpComSettings[0];
            var finalParams = onlineInfo != null ? onlineInfo.finalParams : null;
            bool noOnline = onlineInfo == null;
            List<AGInterfaces.ImageProperties> images = new List<AGInterfaces.ImageProperties>();
            if (settings.backgroundImages != null)
                foreach (var backImage in settings.backgroundImages)
                    images.addImageProperties(backImage, finalParams, noOnline, this.images.largeBackImages.Images);
            // The main image is looked up in the large module collection, the third entry returned
            // by the shell.
            images.addImageProperties(mainImage, finalParams, true, modImages[2].Images);
            if (settings.foregroundImages != null)
                foreach (var foreImage in settings.foregroundImages)
                    images.addImageProperties(foreImage, finalParams, noOnline, this.images.largeForeImages.Images);
            // Falls back to one layer from the large module collection, so the list is never
            // empty.
            if (images.Count == 0)
                images.Add(new AGInterfaces.UI.ImageProperties(modImages[2].Images[string.Empty], string.Empty, false, 100, Color.FromArgb(0)));
            return images;
        }
        /// <summary>
        /// Needs at least two settings entries, background/foreground images first and cursor
        /// colouring second, and image props for the element; otherwise it returns null. The zone
        /// color starts at the default and changes only when online info carries final parameters.
        /// </summary>
        private AGInterfaces.ViewProperties getGroupOrGeoFenceProps(AG_UI.IAutoGRAPHShell shellProvider, Guid guid, AGInterfaces.OnlineInfo onlineInfo, Func<AGInterfaces.IAutoGRAPHShell, AGInterfaces.IAutoGRAPHSettings[], AGInterfaces.OnlineInfo, AGInterfaces.MainImageProps, List<AGInterfaces.ImageProperties>> getImagePropertiesList)
        {
            AGInterfaces.IAutoGRAPHSettings[] settings = shellProvider.GetMySettings(AGInterfaces.SettingsType.GroupCommonOptions, AGInterfaces.ElementType.GeoFence, guid,
                AGInterfaces.InheritType.Forced);
            if (settings == null || settings.Length < 2)
                return null;
            AGInterfaces.MainImageProps image = shellProvider.GetImageProps(AGInterfaces.ElementType.GeoFence, guid);
            if (image == null)
                return null;
            BackForeImagesSettings grpComSettings = (BackForeImagesSettings)settings[0];
            CursorColouringSettings cursorComSettings = (CursorColouringSettings)settings[1];
            var finalParams = onlineInfo != null ? onlineInfo.finalParams : null;
            List<AGInterfaces.ImageProperties> imageProps = getImagePropertiesList(shellProvider, settings, onlineInfo, image);
            // The configured default color is stored as an ARGB integer.
            Color zonesColor = Color.FromArgb(cursorComSettings.cursorColoring.defaultColor);
            if (finalParams != null)
            {
                switch (cursorComSettings.cursorColoring.definedBy)
                {
                    // The first condition in array order whose value satisfies its comparison sets
                    // the color. A parameter named Speed is looked up as "Speed;Final", then
                    // "Speed;RegAvg". Conditions with a blank parameter, and DateTime or Image
                    // values, are skipped.
                    case AGInterfaces.ColorDefinedBy.FewConditions:
                        if (cursorComSettings.cursorColoring.fewColors == null)
                            break;
                        AGInterfaces.ColorConditionProps[] fewColors = cursorComSettings.cursorColoring.fewColors;
                        for (int i = 0; i < fewColors.Length; i++)
                        {
                            var fewCondition = fewColors[i];
                            if (fewCondition != null && !string.IsNullOrWhiteSpace(fewCondition.parameter))
                            {
                                object valueObject;
                                // The comparison function is chosen by the operator's integer
                                // value and applied to the value converted to double against the
                                // condition's threshold.
                                if ((finalParams.TryGetValue(fewCondition.parameter + ";" + AGInterfaces.AddValueType.Final.ToString(), out valueObject) || finalParams.TryGetValue(fewCondition.parameter + ";" + AGInterfaces.AddValueType.RegAvg.ToString(), out valueObject)) && !(valueObject is DateTime) && !(valueObject is Image) && AGInterfaces.CompareOperations.compare[(int)fewCondition.oper](AGInterfaces.ArrayOperations.convertValueToDouble(valueObject), fewCondition.value))
                                {
                                    zonesColor = Color.FromArgb(fewCondition.color);
                                    // This break leaves only the condition loop; the switch case
                                    // ends at the following break.
                                    break;
                                }
                            }
                        }
                        break;
                    // Status colouring takes the color of the status entry for the parameter,
                    // trying the Final key before RegAvg. It also needs final parameters, because
                    // of the outer check.
                    case AGInterfaces.ColorDefinedBy.StatusCondition:
                        if (onlineInfo == null || onlineInfo.finalStatuses == null || cursorComSettings.cursorColoring.parameter == null)
                            break;
                        AGInterfaces.DevSwitchPrmStatusInfo ddata;
                        if (!onlineInfo.finalStatuses.TryGetValue(cursorComSettings.cursorColoring.parameter + ";" + AGInterfaces.AddValueType.Final.ToString(), out ddata) && !onlineInfo.finalStatuses.TryGetValue(cursorComSettings.cursorColoring.parameter + ";" + AGInterfaces.AddValueType.RegAvg.ToString(), out ddata))
                            break;
                        zonesColor = Color.FromArgb(ddata.color);
                        break;
                    // The gradient uses the parameter's numeric value; DateTime, Image, NaN and
                    // infinite values keep the default color. Color stops are sorted by ascending
                    // value before interpolation.
                    case AGInterfaces.ColorDefinedBy.GradientColor:
                        if (cursorComSettings.cursorColoring.oneColors == null || cursorComSettings.cursorColoring.oneColors.Length == 0)
                            break;
                        object valueObject2;
                        if (!finalParams.TryGetValue(cursorComSettings.cursorColoring.parameter + ";" + AGInterfaces.AddValueType.Final.ToString(), out valueObject2) && !finalParams.TryGetValue(cursorComSettings.cursorColoring.parameter + ";" + AGInterfaces.AddValueType.RegAvg.ToString(), out valueObject2) || valueObject2 is DateTime || valueObject2 is Image)
                            break;
                        double value = AGInterfaces.ArrayOperations.convertValueToDouble(valueObject2);
                        if (double.IsNaN(value) || double.IsInfinity(value))
                            break;
                        zonesColor = AGInterfaces.ArrayOperations.gradient(value, cursorComSettings.cursorColoring.oneColors.OrderBy(e => e.value).ToArray());
                        break;
                }
            }
            // The last online update is requested from the properties registry through this
            // one-element array; its value field is read back below.
            AGInterfaces.RegistryProperty[] properties = { new AGInterfaces.RegistryProperty("LastOnlineUpdate") };
            shellProvider.PropertiesRegistry.GetProps(AGInterfaces.ElementType.GeoFence, guid,
                false, properties, default(DateTime));
            // The view uses the local time zone, the computed zone color and the image layers as
            // an array.
            return new AGInterfaces.ViewProperties(TimeZoneInfo.Local, properties[0].value, null, 0, false, zonesColor,
                imageProps.ToArray());
        }
    }
}
