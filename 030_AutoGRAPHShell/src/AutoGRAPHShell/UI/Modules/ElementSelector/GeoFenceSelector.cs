/*
 * Supplies the geofence selector for the shell UI. It keeps its own set of state, add-state,
 * background and foreground image collections in `imagesCont` and rebuilds them whenever the
 * shell's group image sizes change. `FireChanges` refreshes those images, hands them and the
 * changed settings to the first `ElementSelectorPanel`, and on static changes tells the shell to
 * drop geofence sources. The query and selection methods all delegate to that same first panel.
 * `getProps` builds a `ViewProperties` for a group or geofence: its image layers come from
 * `getImagePropertiesList`, and its colour comes from cursor-colouring settings checked against
 * online parameter values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using AGInterfaces;
using AGInterfaces.UI;
using AGInterfaces.Extenders;
using AutoGRAPHShell.Modules.ElementSelector;
using AutoGRAPHShell.UI.Extenders;

namespace AutoGRAPHShell.UI.Modules.ElementSelector
{
    public sealed class GeoFenceSelector : AutoGRAPHShell.Modules.ElementSelector.GeoFenceSelector, AGInterfaces.UI.IGeoFenceSelector, AGInterfaces.UI.IAutoGRAPHModule, AGInterfaces.IAutoGRAPHModule, IWebProvider
    {
        void AGInterfaces.UI.IAutoGRAPHModule.ServerLog(AGInterfaces.UI.IAutoGRAPHShell shellProvider, AGInterfaces.UI.ServerLog serverLog, HostSetting hostSetting, Guid senderGuid) { }
        /// <summary>
        /// Shared image state: `UpdateImages` replaces its collections, `FireChanges` passes it to
        /// the panel, and `getImagePropertiesList` reads its large background and foreground
        /// collections, so `UpdateImages` must have run before those lookups.
        /// </summary>
        private ImagesContainer imagesCont = new ImagesContainer();

        public override void FireChanges(AGInterfaces.IAutoGRAPHShell shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
            // Images are rebuilt only on a module-common change of the panel or on any change that
            // includes the `Images` flag.
            if (((element == ElementType.Panel) && types.HasFlag(SettingsType.ModuleCommon)) || types.HasFlag(SettingsType.Images))
            {
                // The panel's previous module-common settings decide whether old image collections
                // are reused. When there are none, null is passed and `UpdateImages` compares
                // against empty sizes.
                var prevSettings = previousSettings.getMyPrevSettings(SettingsType.ModuleCommon, ElementType.Panel);
                UpdateImages(shellProvider, ElementType.Group, ((prevSettings != null) && (prevSettings.Length > 0)) ? prevSettings[0] as ModComSettings : null);
            }
            // Only the first panel is used. This runs after `UpdateImages` so that the panel
            // receives the rebuilt `imagesCont`.
            var pans = ((AGInterfaces.UI.IAutoGRAPHShell)shellProvider).GetMyPanels(); if ((pans != null) && (pans.Length > 0) && pans[0] is ElementSelectorPanel pan) pan.ApplySettings(types, element, shellProvider, imagesCont, false, false, senderGuid, false);
            // A static-settings change makes the shell treat geofence sources as removed for the
            // sender.
            if (types.HasFlag(SettingsType.Static)) ((AGInterfaces.UI.IAutoGRAPHShell)shellProvider).GeofenceSelector.InvalidSources(SourceChangeType.Remove, senderGuid);
        }

        /// <summary>
        /// Rebuilds the state icons when the medium size changes, then lets the shell rebuild the
        /// background and foreground collections from the old folders, sizes and collections. The
        /// geofence UID is mapped to a built-in background image, and the foreground gets no
        /// built-in images.
        /// </summary>
        public void UpdateImages(AGInterfaces.IAutoGRAPHShell shellProvider, ElementType elementType, ModComSettings prevComSettings)
        {
            // The shell's group image collections are indexed small, medium, large (0, 1, 2).
            // Without them nothing is updated.
            var prevImages = ((AGInterfaces.UI.IAutoGRAPHShell)shellProvider).GetModuleImages(elementType);
            if (prevImages == null) return;
            ImageCollection oldMediumStateImages = null, oldMediumAddStateImages = null;
            ImageCollection oldSmallBackImages = null, oldMediumBackImages = null, oldLargeBackImages = null;
            ImageCollection oldSmallForeImages = null, oldMediumForeImages = null, oldLargeForeImages = null;
            String oldBackFolder = null, oldForeFolder = null;
            Size oldSmallSize = Size.Empty, oldMediumSize = Size.Empty, oldLargeSize = Size.Empty;
            // Old collections and sizes are captured only when previous settings exist. Otherwise
            // every old size stays `Size.Empty`, so any non-empty new size counts as changed and
            // forces a full rebuild.
            if (prevComSettings != null)
            {
                oldMediumStateImages = imagesCont.mediumStateImages;
                oldMediumAddStateImages = imagesCont.mediumAddStateImages;
                oldBackFolder = imagesCont.backFolder;
                oldSmallBackImages = imagesCont.smallBackImages;
                oldMediumBackImages = imagesCont.mediumBackImages;
                oldLargeBackImages = imagesCont.largeBackImages;
                oldForeFolder = imagesCont.foreFolder;
                oldSmallForeImages = imagesCont.smallForeImages;
                oldMediumForeImages = imagesCont.mediumForeImages;
                oldLargeForeImages = imagesCont.largeForeImages;
                if (oldSmallBackImages != null) oldSmallSize = oldSmallBackImages.ImageSize;
                if (oldMediumBackImages != null) oldMediumSize = oldMediumBackImages.ImageSize;
                if (oldLargeBackImages != null) oldLargeSize = oldLargeBackImages.ImageSize;
            }
            // At least three collections are required here, one per size.
            var smallSize = prevImages[0].ImageSize; var midSize = prevImages[1].ImageSize; var largeSize = prevImages[2].ImageSize;
            // State icons are recreated only when the medium height and width differ from the old
            // medium background size.
            if (midSize != oldMediumSize)
            {
                // State icons are half as wide as they are tall, and add-state icons are square.
                // For example, a medium size of 48×32 gives 16×32 state icons and 32×32 add-state
                // icons.
                imagesCont.mediumStateImages = new ImageCollection(false) { ImageSize = new Size(midSize.Height / 2, midSize.Height) };
                imagesCont.mediumAddStateImages = new ImageCollection(false) { ImageSize = new Size(midSize.Height, midSize.Height) };
                // Each resource image is scaled to the collection's own `ImageSize` before being
                // added under its key.
                imagesCont.mediumStateImages.AddImage(ElementSelectorResource.SelectorImage6.Resize(imagesCont.mediumStateImages.ImageSize.Width, imagesCont.mediumStateImages.ImageSize.Height), FiresecClient.ServerGeofence.UID.ToString());
                imagesCont.mediumStateImages.AddImage(ElementSelectorResource.SelectorImage7.Resize(imagesCont.mediumStateImages.ImageSize.Width, imagesCont.mediumStateImages.ImageSize.Height), String.Empty);
                imagesCont.mediumStateImages.AddImage(ElementSelectorResource.SelectorImage5.Resize(imagesCont.mediumStateImages.ImageSize.Width, imagesCont.mediumStateImages.ImageSize.Height), FiresecClient.ServerGeofence.UID.ToString());
                imagesCont.mediumAddStateImages.AddImage(ElementSelectorResource.SelectorImage4.Resize(imagesCont.mediumAddStateImages.ImageSize.Width, imagesCont.mediumAddStateImages.ImageSize.Height), String.Empty);
                imagesCont.mediumAddStateImages.AddImage(ElementSelectorResource.SelectorImage2.Resize(imagesCont.mediumAddStateImages.ImageSize.Width, imagesCont.mediumAddStateImages.ImageSize.Height), FiresecClient.ServerGeofence.UID.ToString());
            }
            else
            {
                // With the size unchanged, the previously captured collections are put back as
                // they are.
                imagesCont.mediumStateImages = oldMediumStateImages;
                imagesCont.mediumAddStateImages = oldMediumAddStateImages;
            }
            ((AGInterfaces.UI.IAutoGRAPHShell)shellProvider).updateImageCollections(imagesCont.backFolder, oldBackFolder, smallSize, oldSmallSize, ref imagesCont.smallBackImages, oldSmallBackImages, midSize, oldMediumSize, ref imagesCont.mediumBackImages, oldMediumBackImages, largeSize, oldLargeSize, ref imagesCont.largeBackImages, oldLargeBackImages, new Dictionary<String, System.Drawing.Image>() { { FiresecClient.ServerGeofence.UID.ToString(), ElementSelectorResource.SelectorImage1 } }, false);
            ((AGInterfaces.UI.IAutoGRAPHShell)shellProvider).updateImageCollections(imagesCont.foreFolder, oldForeFolder, smallSize, oldSmallSize, ref imagesCont.smallForeImages, oldSmallForeImages, midSize, oldMediumSize, ref imagesCont.mediumForeImages, oldMediumForeImages, largeSize, oldLargeSize, ref imagesCont.largeForeImages, oldLargeForeImages, new Dictionary<String, System.Drawing.Image>() { }, false);
        }

        /// <summary>
        /// The base close runs first. After that, the first panel's edit form is hidden and its
        /// columns, properties and tree editors are disposed.
        /// </summary>
        public override void Close(AGInterfaces.IAutoGRAPHShell shellProvider)
        {
            base.Close(shellProvider); var pans = ((AGInterfaces.UI.IAutoGRAPHShell)shellProvider).GetMyPanels(); if ((pans != null) && (pans.Length > 0) && (pans[0] is ElementSelectorPanel pan))
            {
                pan.HideEditForm();
                pan.ColumnsEditForm.Dispose(); pan.PropertiesEditForm.Dispose(); pan.VirtualTreeEditor.Dispose();
            }
        }

        /// <summary>
        /// Returns `Guid.Empty` when the shell has no `ElementSelectorPanel`.
        /// </summary>
        public Guid GetCurrentGroupOrGeoFence(AGInterfaces.UI.IAutoGRAPHShell shellProvider)
        {
            Guid result = Guid.Empty;
            var pans = shellProvider.GetMyPanels();
            if ((pans != null) && (pans.Length > 0) && (pans[0] is ElementSelectorPanel pan)) result = pan.ResolveActiveGuid();
            return result;
        }

        /// <summary>
        /// Returns the panel's checked geofence GUIDs, ordered alphabetically when requested, or
        /// null when no panel exists.
        /// </summary>
        public IEnumerable<Guid> GetSelectedGeoFences(AGInterfaces.UI.IAutoGRAPHShell shellProvider, Boolean alphabetic)
        {
            var pans = shellProvider.GetMyPanels();
            if ((pans != null) && (pans.Length > 0) && (pans[0] is ElementSelectorPanel pan)) return pan.GetCheckedGuids(alphabetic);
            return null;
        }

        /// <summary>
        /// Selects the element as a geofence source. Returns false when no panel exists, otherwise
        /// whatever the panel reports.
        /// </summary>
        public Boolean SetCurrentGroupOrGeoFence(AGInterfaces.UI.IAutoGRAPHShell shellProvider, Guid guid)
        {
            var pans = shellProvider.GetMyPanels(); if ((pans != null) && (pans.Length > 0) && (pans[0] is ElementSelectorPanel pan)) return pan.SelectElement(guid, SourceType.Geofence);
            return false;
        }

        /// <summary>
        /// Without online info, the colour stays at the default and background and foreground
        /// layers are drawn with `noAlpha` set.
        /// </summary>
        public ViewProperties GetGroupOrGeoFenceProps(AGInterfaces.UI.IAutoGRAPHShell shellProvider, Guid guid)
        {
            return getProps(shellProvider, guid, null, getImagePropertiesList);
        }

        /// <summary>
        /// Builds properties only for children whose node type is `Geofence`. Returns null when the
        /// group has no children or none of them are geofences.
        /// </summary>
        public Dictionary<Guid, ViewProperties> GetGroupChildrenProps(AGInterfaces.UI.IAutoGRAPHShell shellProvider, Guid guid)
        {
            var parent = shellProvider.GetElementNodeInfo(ElementType.Group, guid);
            if (((parent == null) || (parent.Children == null)) || (parent.Children.Length == 0)) return null;
            var result = new Dictionary<Guid, ViewProperties>();
            foreach (var child in parent.Children.Where(e => (e.Type == GroupNodeType.Geofence)))
            {
                // No online info is looked up for children, so each child gets default colouring.
                OnlineInfo onlineInfo = null;
                result.Add(child.GUID, getProps(shellProvider, child.GUID, onlineInfo, getImagePropertiesList));
            }
            if (result.Count > 0) return result;
            return null;
        }

        /// <summary>
        /// Layers are stacked in a fixed order: every background image, then the main image, then
        /// every foreground image. `grpComSettings[0]` must be `BackForeImagesSettings`.
        /// </summary>
        public List<AGInterfaces.ImageProperties> getImagePropertiesList(AGInterfaces.IAutoGRAPHShell shellProvider, IAutoGRAPHSettings[] grpComSettings, OnlineInfo onlineInfo, MainImageProps mainImage)
        {
            var imColls = ((AGInterfaces.UI.IAutoGRAPHShell)shellProvider).GetModuleImages(ElementType.Group);
            var pGrpComSettings = (BackForeImagesSettings)grpComSettings[0];
            // Online parameter values are read as a sorted dictionary keyed by parameter name plus
            // postfix.
            var finalParams = onlineInfo != null ? (SortedDictionary<String, Object>)onlineInfo.finalParams : null;
            // `noAlpha` is true exactly when no online info is given.
            var noAlpha = (onlineInfo == null); var imagesProps = new List<AGInterfaces.ImageProperties>();
            if (pGrpComSettings.backgroundImages != null)
            {
                var backProps = pGrpComSettings.backgroundImages;
                for (int i = 0; i < backProps.Length; i++)
                {
                    var backProperty = backProps[i];
                    // Background layers draw from the large background collection built by
                    // `UpdateImages`.
                    imagesProps.addImageProperties(backProperty, finalParams, noAlpha, imagesCont.largeBackImages.Images);
                }
            }
            // The main image always uses the shell's large group collection (index 2) and always
            // passes true for the alpha flag.
            imagesProps.addImageProperties(mainImage, finalParams, true, imColls[2].Images);
            if (pGrpComSettings.foregroundImages != null)
            {
                var foreProps = pGrpComSettings.foregroundImages;
                for (int i = 0; i < foreProps.Length; i++)
                {
                    var foreProperty = foreProps[i];
                    imagesProps.addImageProperties(foreProperty, finalParams, noAlpha, imagesCont.largeForeImages.Images);
                }
            }
            // If no layer was added, a single image is used as a fallback: the large collection's
            // empty-key entry, with value 100 and a fully transparent colour.
            if (imagesProps.Count == 0) imagesProps.Add(new AGInterfaces.UI.ImageProperties(imColls[2].Images[String.Empty], String.Empty, false, 100, Color.FromArgb(0)));
            return imagesProps;
        }

        /// <summary>
        /// Returns null unless at least two graphic settings exist (`[0]` background/foreground,
        /// `[1]` cursor colouring) and the main image properties are available.
        /// </summary>
        private ViewProperties getProps(AGInterfaces.UI.IAutoGRAPHShell shellProvider, Guid guid, OnlineInfo onlineInfo, Func<AGInterfaces.IAutoGRAPHShell, IAutoGRAPHSettings[], OnlineInfo, MainImageProps, List<AGInterfaces.ImageProperties>> getImagePropertiesList)
        {
            var grpComSettings = shellProvider.GetMySettings(SettingsType.Graphic, ElementType.Group, guid);
            if ((grpComSettings == null) || (grpComSettings.Length < 2)) return null;
            var mainImage = shellProvider.GetImageProps(ElementType.Group, guid); if (mainImage == null) return null;
            var pGrpComSettings = (BackForeImagesSettings)grpComSettings[0];
            var pCurComSettings = (CursorColouringSettings)grpComSettings[1];
            var finalParams = onlineInfo != null ? (SortedDictionary<String, Object>)onlineInfo.finalParams : null;
            var imagesProps = getImagePropertiesList(shellProvider, grpComSettings, onlineInfo, mainImage);
            var colouringSettings = pCurComSettings.cursorColoring;
            // The configured default colour applies unless a matching rule below overrides it.
            var color = Color.FromArgb(colouringSettings.defaultColor);
            // Colour rules are evaluated only when online parameter values are present.
            if (finalParams != null)
            {
                switch (colouringSettings.definedBy)
                {
                    // Conditions are checked in array order and the first match sets the colour.
                    // Conditions with a blank parameter, a missing value, or a `DateTime` or
                    // `Image` value are skipped.
                    case ColorDefinedBy.ParameterValue:
                        if (colouringSettings.fewColors == null) break;
                        var colorConditions = colouringSettings.fewColors;
                        for (int i = 0; i < colorConditions.Length; i++)
                        {
                            Object finalValue;
                            var colorCondition = colorConditions[i];
                            // The lookup first tries the parameter name plus `currentParamPostfix`
                            // plus "finalValue", then the same with "value". The operator index
                            // selects a comparison from `CompareOperations.compare`, which is
                            // applied to the numeric value and the condition's threshold.
                            if (((!String.IsNullOrWhiteSpace(colorCondition.parameter)) && (finalParams.TryGetValue(colorCondition.parameter + AutoGRAPH.RequestMessage.currentParamPostfix + AddValueType.finalValue.ToString(), out finalValue) || finalParams.TryGetValue(colorCondition.parameter + AutoGRAPH.RequestMessage.currentParamPostfix + AddValueType.value.ToString(), out finalValue))) && ((!(finalValue is DateTime)) && (!(finalValue is System.Drawing.Image))) && (CompareOperations.compare[(Int32)colorCondition.oper](ArrayOperations.convertValueToDouble(finalValue), colorCondition.value)))
                            {
                                color = Color.FromArgb(((ColorProps)colorCondition).color);
                                break;
                            }
                        }
                        break;
                    // Device status colours come from `finalStatuses` rather than `finalParams`,
                    // using the same two-key lookup. A missing parameter or status leaves the
                    // default colour.
                    case ColorDefinedBy.DeviceStatus:
                        DevSwitchPrmStatusInfo finalStatus;
                        if ((onlineInfo == null) || (onlineInfo.finalStatuses == null) || (colouringSettings.parameter == null) || (!onlineInfo.finalStatuses.TryGetValue(colouringSettings.parameter + AutoGRAPH.RequestMessage.currentParamPostfix + AddValueType.finalValue.ToString(), out finalStatus) && !onlineInfo.finalStatuses.TryGetValue(colouringSettings.parameter + AutoGRAPH.RequestMessage.currentParamPostfix + AddValueType.value.ToString(), out finalStatus))) break;
                        color = Color.FromArgb(finalStatus.color);
                        break;
                    // The gradient needs at least one colour stop and a numeric, finite parameter
                    // value. `DateTime`, `Image`, NaN or infinite values leave the default colour.
                    case ColorDefinedBy.ParameterValueGradient:
                        if ((colouringSettings.oneColors == null) || (colouringSettings.oneColors.Length == 0)) break;
                        Object finVal;
                        if (!finalParams.TryGetValue(colouringSettings.parameter + AutoGRAPH.RequestMessage.currentParamPostfix + AddValueType.finalValue.ToString(), out finVal) && !finalParams.TryGetValue(colouringSettings.parameter + AutoGRAPH.RequestMessage.currentParamPostfix + AddValueType.value.ToString(), out finVal)) break;
                        if ((finVal is DateTime) || (finVal is System.Drawing.Image)) break;
                        var currentParam = ArrayOperations.convertValueToDouble(finVal);
                        if (Double.IsNaN(currentParam) || Double.IsInfinity(currentParam)) break;
                        // Colour stops are sorted ascending by value before interpolation, so
                        // their configured order does not matter.
                        color = ArrayOperations.gradient(currentParam, colouringSettings.oneColors.OrderBy(e => e.value).ToArray());
                        break;
                }
            }
            // The geofence registry property is filled in place by `GetProps` for this group GUID,
            // and its value then becomes the view's text.
            var geoFenceProp = new RegistryProperty(FiresecGeofence.GeofencePropertyRegistryName);
            shellProvider.PropertiesRegistry.GetProps(ElementType.Group, guid, false, new RegistryProperty[] { geoFenceProp }, default(DateTime));
            // The view uses the local time zone and the computed colour and image layers.
            return new ViewProperties(TimeZoneInfo.Local, geoFenceProp.value, null, 0.0, false, color, imagesProps.ToArray());
        }
    }
}
