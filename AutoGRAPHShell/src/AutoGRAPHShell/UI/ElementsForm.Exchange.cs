using System;
using System.Collections.Generic;
using System.Linq;
using AGInterfaces;
using AGInterfaces.Classes;
using AGInterfaces.UI;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList.Nodes;

namespace AutoGRAPHShell.UI
{
    /// <summary>
    /// The element editor's pieces that the import, copy/paste and option handlers call and its files don't hold:
    /// starting the import worker, the exchange items of the selection and their way back into nodes, pasting
    /// copied options into an element, and the small state objects the handlers hand to LINQ.
    /// </summary>
    public partial class ElementsForm
    {
        /// <summary>Starts importing in the background; the import form shows the progress until it is done.</summary>
        internal void Import(CustomImportForm importForm, ImportMode importMode, List<int> snList, string[] fileNames, TreeListNode parentNode, bool addGroupsAndElements, bool updateSettings)
        {
            importForm.SetThreadWorking(true);
            elementTree.BeginUpdate();
            elementTree.FocusedNodeChanged -= OnFocusedNodeChanged;
            importWorker.RunWorkerAsync(new HandlerThreadPrms(importForm, importMode, snList, fileNames, parentNode, addGroupsAndElements, updateSettings));
        }

        /// <summary>An import has ended: the tree shows the imported nodes under the find filter.</summary>
        private void DataLoader_LoadingProcess(object sender, ImportProcessEventArgs e)
        {
            ApplyFindFilter(elementTree);
        }

        /// <summary>The selected nodes as exchange items; a node whose parent is selected too goes with its parent.</summary>
        private AutoGRAPHShell.ElementExchangeItem[] GetCopyItems()
        {
            List<AutoGRAPHShell.ElementExchangeItem> items = new List<AutoGRAPHShell.ElementExchangeItem>();
            foreach (TreeListNode node in elementTree.Selection)
            {
                if (node.ParentNode != null && elementTree.Selection.Any(selected => node.HasAsParent(selected)))
                    continue;
                items.Add(new AutoGRAPHShell.ElementExchangeItem(GetElementNode(node), SelectedElementType, nodesByGuid));
            }
            return items.ToArray();
        }

        /// <summary>The nodes an exchange item (and, for a group, the items below it) makes under the parent.</summary>
        private IEnumerable<ElementTreeViewNode> EnumerateElements(Guid parentId, AutoGRAPHShell.ElementExchangeItem item, ISet<Guid> ids)
        {
            return new ElementEnumerator(-2) { Owner = this, ParentId = parentId, ExchangeItem = item, VisitedIds = ids };
        }

        /// <summary>Gives the node the item's settings, noted as changed for each module they belong to.</summary>
        private static void ApplyExchangeItem(AutoGRAPHShell.ElementExchangeItem item, ElementTreeViewNode node)
        {
            List<AutoGRAPHShell.InstalledModule> modules = global::AppState.AppSettings.installedModules;
            item.ApplySettingsTo(node, modules);
            foreach (AutoGRAPHShell.InstalledModule module in modules)
            {
                if (module?.ModuleInfo == null)
                    continue;
                if (node.GrpComSettings.getSettings(module) != null)
                    node.fixModifiedSettings(SettingsType.GrpComSettings, module);
                if (node.GrpIndSettings.getSettings(module) != null)
                    node.fixModifiedSettings(SettingsType.GrpIndSettings, module);
                if (node.ElmComSettings.getSettings(module) != null)
                    node.fixModifiedSettings(SettingsType.ElmComSettings, module);
                if (node.ElmIndSettings.getSettings(module) != null)
                    node.fixModifiedSettings(SettingsType.ElmIndSettings, module);
            }
        }

        private static bool IsGroupCommon(SettingsType type)
        {
            return type == SettingsType.GrpComSettings || type == SettingsType.GroupNodeComSettings || type == SettingsType.GROUP || type == SettingsType.Common;
        }

        private static bool IsGroupIndividual(SettingsType type)
        {
            return type == SettingsType.GrpIndSettings || type == SettingsType.GroupNodeIndSettings || type == SettingsType.INDIVIDUAL || type == SettingsType.Individual;
        }

        /// <summary>
        /// Writes pasted settings into the element: the group settings of the module they were copied from or, for
        /// settings that were the element's own, the element's settings (elements only).
        /// </summary>
        private static void PasteOptionsToElement(ElementTreeViewNode element, OptionsExchangeItem optionsItem)
        {
            OptionsItemMatcher matcher = new OptionsItemMatcher { OptionsItem = optionsItem };
            bool common = IsGroupCommon(optionsItem.Type);
            if (!common && !IsGroupIndividual(optionsItem.Type))
                return;
            List<AutoGRAPHShell.InstalledModule> modules = global::AppState.AppSettings.installedModules;
            AutoGRAPHShell.InstalledModule module = OptionsExchangeItem.IsClassSettings(optionsItem.Type)
                ? modules.FirstOrDefault(m => m.ModuleInfo != null && m.ModuleInfo.TypeFullName == optionsItem.FullName)
                : modules.FirstOrDefault(m => m.Name == optionsItem.FullName);
            if (module == null)
                return;

            element.copySettings();
            AutoGRAPHShell.UI.ElementSettingsHolder groupSettings = common ? element.GrpComSettings : element.GrpIndSettings;
            AutoGRAPHShell.UI.ElementSettingsHolder elementSettings = common ? element.ElmComSettings : element.ElmIndSettings;
            if (optionsItem.IsIndividualSettings)
            {
                if (optionsItem.ElementSettings == null || element.Type != GroupNodeType.Element)
                    return;
                foreach (ICopySettingsHandler copied in optionsItem.ElementSettings.OfType<ICopySettingsHandler>())
                    copied.Update();
                KeyValuePair<AutoGRAPHShell.UI.Classes.ModuleClassInfo, IAutoGRAPHSettings[]> setting = elementSettings.Settings.FirstOrDefault(matcher.MatchesName);
                if (setting.Key != null)
                    elementSettings.Settings[setting.Key] = optionsItem.ElementSettings;
                else
                    elementSettings.addSettings(module, optionsItem.ElementSettings, optionsItem.SettingsArrayIndex);
                element.fixModifiedSettings(common ? SettingsType.ElmComSettings : SettingsType.ElmIndSettings, module);
                return;
            }
            if (optionsItem.Settings == null)
                return;
            groupSettings.addSettings(module, optionsItem.Settings, optionsItem.SettingsArrayIndex);
            element.fixModifiedSettings(common ? SettingsType.GrpComSettings : SettingsType.GrpIndSettings, module);
        }

        /// <summary>The registry properties worked out from a geofence's shape (its area and perimeter) are written again.</summary>
        private void RefreshGeofenceProperties(ElementTreeViewNode node)
        {
            try
            {
                KML.KMLBaseObject shape = node.GeoCache?.GetKMLObject("geofence-shape");
                if (shape == null)
                    return;
                Tuple<double, double> squarePerimeter = AutoGRAPHShell.Modules.ProcessedAreaCalculation.ProcessedAreaCalculationHybrid.CalculateSquarePerimeter(shape);
                if (squarePerimeter.Item1 != 0.0 || squarePerimeter.Item2 != 0.0)
                    global::AppState.AppSettings.SetAreaProps(SelectedElementType, node.ID, SelectedElementType, squarePerimeter, true, default(DateTime));
            }
            catch (Exception ex)
            {
                AutoGRAPHShell.Classes.GlobalSettings.LogError("PropertiesRegistryGeofence", ex);
            }
        }

        /// <summary>The registry properties worked out from the geofence's shape are taken away with the registry settings.</summary>
        private void RemoveGeofenceFromRegistry(ElementTreeViewNode node)
        {
            RegistryProperty[] properties = AutoGRAPHShell.Classes.GlobalSettings.CreateAreaProps(new Tuple<double, double>(0.0, 0.0));
            foreach (RegistryProperty property in properties)
                property.value = null;
            global::AppState.AppSettings.SetPropsGeneral(false, SelectedElementType, node.ID, SelectedElementType, properties, true, default(DateTime));
        }

        /// <summary>The state an element paste works with: the form, the import it belongs to (if any) and its progress.</summary>
        private sealed class ElementImportContext
        {
            public ElementsForm Owner;
            public HandlerThreadPrms HandlerParams;
            public BackgroundWorkerWithToken worker;
            public int firstIndex;
            public int secondIndex;
            public int thirdIndex;
            public Guid parentId;

            internal void ClearSelection()
            {
                Owner.elementTree.Selection.Clear();
            }

            internal IEnumerable<ElementTreeViewNode> GetElementsForItem(AutoGRAPHShell.ElementExchangeItem item)
            {
                return Owner.EnumerateElements(parentId, item, null);
            }
        }

        private sealed partial class ElementIdsContext
        {
            public ElementImportContext Context;
            public List<Guid> SelectedGuids;
        }

        /// <summary>Nodes dropped onto a group: the group and the groups above it, which can't be moved into it.</summary>
        private sealed class DragMoveState
        {
            public List<TreeListNode> excludedNodes;

            internal bool IsNotExcluded(TreeListNode node)
            {
                return !excludedNodes.Contains(node);
            }
        }

        /// <summary>The options node whose settings changed, to find the other nodes of the same module and kind.</summary>
        private sealed class ModuleTypeFilter
        {
            public OptionsTreeViewNode optionsNode;
            public AutoGRAPHShell.InstalledModule module;
            public SettingsType settingsType;

            internal bool MatchesModuleAndType(OptionsTreeViewNode node)
            {
                return node != optionsNode && node.iModule == module && node.Type == settingsType;
            }
        }

        /// <summary>A stored element's individual settings, matched with the installed module they belong to.</summary>
        private sealed class ElementSettingsHolder
        {
            public AutoGRAPHShell.CustomSettingsStore Store;

            internal bool IsStoreModule(AutoGRAPHShell.InstalledModule module)
            {
                return module.Name == Store.ModuleName;
            }
        }

        /// <summary>A stored group's individual settings, matched with the installed module they belong to.</summary>
        private sealed class GroupSettingsHolder
        {
            public AutoGRAPHShell.CustomSettingsStore Store;

            internal bool IsStoreModuleAlt(AutoGRAPHShell.InstalledModule module)
            {
                return module.Name == Store.ModuleName;
            }
        }

        /// <summary>Stored element common settings, matched with the module of their class.</summary>
        private sealed class ClassNameMatcher
        {
            public AutoGRAPHShell.CustomStoreModuleClass StoreClass;

            internal bool IsStoreClass(AutoGRAPHShell.InstalledModule module)
            {
                return module.ModuleInfo != null && module.ModuleInfo.TypeFullName == StoreClass.ClassName;
            }
        }

        /// <summary>Stored group common settings, matched with the module of their class.</summary>
        private sealed class GroupComSettingsHolder
        {
            public AutoGRAPHShell.CustomStoreModuleClass StoreClass;

            internal bool IsStoreClassAlt(AutoGRAPHShell.InstalledModule module)
            {
                return module.ModuleInfo != null && module.ModuleInfo.TypeFullName == StoreClass.ClassName;
            }
        }

        /// <summary>The delegates the form hands to LINQ, made once.</summary>
        private sealed partial class DelegateCache
        {
            public static readonly DelegateCache Instance = new DelegateCache();

            internal IAutoGRAPHSettings GetSettings(AutoGRAPHSettings stored) => stored.Settings;

            internal IAutoGRAPHSettings GetInnerSettings(AutoGRAPHSettings stored) => stored.Settings;

            internal IAutoGRAPHSettings GetWrappedSettings(AutoGRAPHSettings stored) => stored.Settings;

            internal IAutoGRAPHSettings GetBaseSettings(AutoGRAPHSettings stored) => stored.Settings;

            internal global::ModuleSettingsContext GetPageElement(XtraTabPage page) => page.Tag as global::ModuleSettingsContext;

            internal bool IsElementNotNull(global::ModuleSettingsContext context) => context != null && context.Module != null;

            internal string GetElementTypeName(global::ModuleSettingsContext context) => context.Module.GetType().Name;

            /// <summary>True for a role with full access (as Administration.IsFullAccess counts it), whose tabs need no check.</summary>
            internal bool SelectNodeValue(KeyValuePair<string, ServerSecurityInfo> role) => role.Value.showSecurity;

            internal bool IsNodeVisible(TreeListNode node) => node.Visible;

            internal bool IsNodeShown(TreeListNode node) => node.Visible;
        }
    }

    /// <summary>The drawing style of geofence nodes.</summary>
    public static class ElementTreeViewNodeStyleExtenders
    {
        /// <summary>
        /// Gives the node (its group) the geofence style: the data handler's group common style settings are replaced,
        /// or added when the node has none, and noted as changed.
        /// </summary>
        public static void SetStyleSettings(this ElementTreeViewNode node, AutoGRAPHShell.Classes.GlobalSettings settings, AutoGRAPHShell.Modules.DeviceDataHandler.GFStyleSettings style)
        {
            AutoGRAPHShell.InstalledModule module = settings?.deviceDataHandlerModule;
            if (module?.ModuleInfo == null)
                return;
            List<IAutoGRAPHSettings> current = (node.GrpComSettings.getSettings(module) ?? new IAutoGRAPHSettings[0]).ToList();
            int index = current.FindIndex(s => s is AutoGRAPHShell.Modules.DeviceDataHandler.GFStyleSettings);
            if (index >= 0)
                current[index] = style;
            else
                current.Add(style);
            node.GrpComSettings.updateSettings(module, current.ToArray());
            node.fixModifiedSettings(SettingsType.GrpComSettings, module);
        }
    }

    /// <summary>An import run by the element editor has made progress or ended.</summary>
    public class ImportProcessEventArgs : EventArgs
    {
    }

    /// <summary>The security level an options tab of the element editor grants.</summary>
    public static class ElementsFormTabPageExtenders
    {
        /// <summary>
        /// The lowest level the roles have for the module's settings of the kind on the tab's settings page, for the
        /// kind of elements the form edits; the page's module control gives the page name. A tab without one grants none.
        /// </summary>
        public static SecurityLevel GetSecurityLevel(this XtraTabPage page, AutoGRAPHShell.InstalledModule module, string[] roles, SettingsType settingsType)
        {
            global::ModuleSettingsContext context = page.Tag as global::ModuleSettingsContext;
            if (context == null || context.Module == null || module == null)
                return default(SecurityLevel);
            ElementType elementType = page.FindForm() is CustomSetupForm form ? form.SelectedElementType : global::AppState.CurrentElementType;
            return module.GetMinimumSecurityLevel(roles, elementType, settingsType, context.Module.Name);
        }

        /// <summary>The lowest level the roles have for the module's settings page of the kind and element type.</summary>
        public static SecurityLevel GetMinimumSecurityLevel(this AutoGRAPHShell.InstalledModule module, string[] roles, ElementType elementType, SettingsType settingsType, string pageName)
        {
            return AutoGRAPHShell.UI.Extenders.SecurityLevelsExtenders.GetMinimumSecurityLevel(module.GetSecurityLevels(settingsType), roles, elementType, settingsType, pageName);
        }
    }
}
