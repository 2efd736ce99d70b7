/*
 * Holds the helper types ElementsForm uses to select tree nodes, build element tree nodes from an
 * exchange item, and match installed modules or settings. SelectFocusedNodes marks the nodes for
 * the stored GUIDs as selected in the element tree and, when a worker and import parameters are
 * present, reports percentage progress through that worker. ElementEnumerator lazily turns an
 * exchange item and its children into tree-view nodes and collects their IDs in a visited set
 * shared across the recursion. The small matcher and resolver classes keep values in fields so
 * their instance methods can be passed as predicates. HandlerThreadPrms carries the inputs and
 * running counters of an import.
 */
using AGInterfaces;
using AGInterfaces.Classes;
using AutoGRAPHShell.UI.Classes;
using AutoGRAPHShell.UI.Extenders;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI
{
    public partial class ElementsForm : CustomSetupForm
    {
        private sealed partial class ElementIdsContext
        {
            internal void SelectFocusedNodes()
            {
                TreeListNode tNode = null;
                ElementTreeViewNode etvn = null;

                // First() throws when SelectedGuids is empty, so callers must supply at least one
                // GUID.
                Context.Owner.elementTree.FocusedNode = Context.Owner.elementTree.FindNodeByKeyID(SelectedGuids.First());
                foreach (Guid guid in SelectedGuids)
                {
                    tNode = Context.Owner.elementTree.FindNodeByKeyID(guid);
                    Context.Owner.elementTree.Selection.Add(tNode);

                    // Without a worker or import parameters the nodes are only selected and no
                    // progress is reported.
                    if (Context.worker == null || Context.HandlerParams == null)
                        continue;

                    Context.firstIndex = Context.firstIndex + 1;
                    // Integer percentage of processed nodes; secondIndex must be non-zero. For
                    // example, with secondIndex 200 the first node gives 100*1/200 = 0 and the
                    // second gives 1, so several nodes can map to the same value.
                    int newProgressValue = 100 * Context.firstIndex / Context.secondIndex;
                    // Skipping repeated percentages means ReportProgress is called only when the
                    // whole-number value changes.
                    if (Context.thirdIndex == newProgressValue)
                        continue;

                    etvn = (ElementTreeViewNode)Context.Owner.elementTree.GetDataRecordByNode(tNode);

                    if (etvn.Type == GroupNodeType.Element)
                        Context.HandlerParams.newElementsCount++;
                    else if (etvn.Type == GroupNodeType.Group)
                        Context.HandlerParams.newGroupsCount++;

                    // Remembering the last reported value lets the check above suppress duplicate
                    // reports.
                    Context.thirdIndex = newProgressValue;
                    Context.worker.ReportProgress(newProgressValue, Context.HandlerParams.elementsImportFilesForm);
                }
            }
        }

        /// <summary>
        /// Wraps the recursive iterator so the settings of one traversal (owner, parent, source
        /// item, visited set) can be handed out as an IEnumerable.
        /// </summary>
        private sealed class ElementEnumerator : IEnumerable<ElementTreeViewNode>
        {
            public ISet<Guid> VisitedIds;
            public ElementsForm Owner;
            public ElementExchangeItem ExchangeItem;
            public Guid ParentId;

            public ElementEnumerator(int state)
            {
            }

            public IEnumerator<ElementTreeViewNode> GetEnumerator()
            {
                return Enumerate(Owner, ParentId, ExchangeItem, VisitedIds);
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            /// <summary>
            /// Runs as an iterator, so none of this body, including the settings reads, executes
            /// until the caller starts enumerating.
            /// </summary>
            private static IEnumerator<ElementTreeViewNode> Enumerate(ElementsForm owner, Guid id, ElementExchangeItem vn, ISet<Guid> nt)
            {
                // A set created here is passed to every recursive call below, so all descendants
                // record their IDs in the same set.
                if (nt == null)
                    nt = new HashSet<Guid>();

                // Keeps the item's own ID unless the form already holds a node with that ID; in
                // that case a fresh GUID avoids a duplicate key in the tree.
                Guid newParentNodeGuid = owner.nodesByGuid.ContainsKey(vn.ID) ? Guid.NewGuid() : vn.ID;

                ElementTreeViewNode etvn = new ElementTreeViewNode() { Name = vn.Name, ID = newParentNodeGuid, ParentID = id, Type = vn.Type, ImageIndex = vn.ImageIndex, hue = Color.FromArgb(vn.hue), Number = vn.Number };

                // Only elements and groups produce nodes; any other type yields nothing, children
                // included.
                if (vn.Type != GroupNodeType.Element && vn.Type != GroupNodeType.Group)
                    yield break;

                ApplyExchangeItem(vn, etvn);

                RegistryProperty numberProperty = new RegistryProperty("Number");
                RegistryProperty identifierProperty = new RegistryProperty("Name");

                // Reads the stored Number and Name settings for the new node's ID into the two
                // property objects.
                global::AppState.AppSettings.GetProps(owner.SelectedElementType, etvn.ID, owner.SelectedElementType, false, new RegistryProperty[] { numberProperty, identifierProperty }, default(DateTime));

                // A number already carried by the exchange item takes precedence over the stored
                // one.
                if (String.IsNullOrEmpty(etvn.Number))
                    etvn.Number = numberProperty.value as string;
                etvn.Identifier = identifierProperty.value as string;
                bool needSaveElement = false;

                if (owner.SelectedElementType == ElementType.Element)
                {
                    etvn.SerialNo = GetSerialNumber(etvn);

                    if (vn.Type == GroupNodeType.Element)
                    {
                        // An element the form cannot include makes the branch below stop this node
                        // from being yielded.
                        bool needCreateSettings = !owner.CanIncludeElement(etvn);

                        if (needCreateSettings)
                            needSaveElement = true;
                    }
                }

                if (owner.SelectedElementType == ElementType.Indicator)
                    etvn.setCachedInformation();

                // Ending here skips both the node and the visited-set entry.
                if (needSaveElement)
                    yield break;

                // The ID is recorded before the node is yielded, so it is in the set even if the
                // caller stops after this item.
                nt.Add(etvn.ID);

                yield return etvn;

                // Children are parented to etvn.ID, which may be the newly generated GUID rather
                // than the exchange item's original ID.
                if (vn.Type == GroupNodeType.Group)
                    foreach (ElementExchangeItem vn1 in vn.Childs)
                        foreach (var i in owner.EnumerateElements(etvn.ID, vn1, nt))
                            yield return i;
            }
        }

        /// <summary>
        /// Predicate holder matching a module whose type full name equals the key of the stored
        /// pair; the pair's value is not used.
        /// </summary>
        private sealed class ModuleTypeFullNameFilter
        {
            public KeyValuePair<string, object> TypeFullNameKey;

            internal bool MatchesTypeFullName(InstalledModule module)
            {
                return module.ModuleInfo.TypeFullName == TypeFullNameKey.Key;
            }
        }

        /// <summary>
        /// Predicate holder matching a module by name against the key of the stored pair.
        /// </summary>
        private sealed class ModuleNameFilter
        {
            public KeyValuePair<string, object> NameKey;

            internal bool MatchesName(InstalledModule module)
            {
                return module.Name == NameKey.Key;
            }
        }

        private sealed class ClassTypeFullNameFilter
        {
            public KeyValuePair<string, object> TypeFullNameKey;

            internal bool MatchesTypeFullName(InstalledModule module)
            {
                return module.ModuleInfo.TypeFullName == TypeFullNameKey.Key;
            }
        }

        private sealed class ClassNameFilter
        {
            public KeyValuePair<string, object> NameKey;

            internal bool MatchesName(InstalledModule module)
            {
                return module.Name == NameKey.Key;
            }
        }

        private sealed class OptionsModuleMatcher
        {
            public OptionsExchangeItem OptionsItem;
            public SortedDictionary<SettingsSheetInfo, SecurityLevel> SecurityLevels;
            public ElementsForm Owner;

            /// <summary>
            /// A node with no module never matches.
            /// </summary>
            internal bool MatchesModuleOption(OptionsTreeViewNode node)
            {
                if (node.iModule == null)
                    return false;

                // Global and client settings are identified by the module's type full name; every
                // other settings type is identified by module name.
                if (OptionsItem.Type == SettingsType.IGlobalSettings || OptionsItem.Type == SettingsType.IClientSettings)
                    return node.iModule.ModuleInfo.TypeFullName == OptionsItem.FullName;

                return node.iModule.Name == OptionsItem.FullName;
            }
        }

        private sealed class OptionsRemoveState
        {
            public SortedDictionary<string, ServerSecurityInfo>.KeyCollection ServerNames;
            public OptionsModuleMatcher OptionsMatcher;

            /// <summary>
            /// Minimum security level for the named setting across the given server names, using
            /// the matcher's security levels, element type and settings type.
            /// </summary>
            internal SecurityLevel ResolveSecurityLevel(string name)
            {
                return SecurityLevelsExtenders.GetMinimumSecurityLevel(OptionsMatcher.SecurityLevels, ServerNames, OptionsMatcher.Owner.SelectedElementType, OptionsMatcher.OptionsItem.Type, name);
            }
        }

        private sealed class OptionsItemMatcher
        {
            public OptionsExchangeItem OptionsItem;

            /// <summary>
            /// These overloads all compare against OptionsItem.FullName, either by type full name
            /// or by name, for modules and for module/settings pairs.
            /// </summary>
            internal bool MatchesTypeFullName(InstalledModule module)
            {
                return module.ModuleInfo.TypeFullName == OptionsItem.FullName;
            }

            internal bool MatchesName(InstalledModule module)
            {
                return module.Name == OptionsItem.FullName;
            }

            internal bool MatchesName(KeyValuePair<ModuleClassInfo, IAutoGRAPHSettings[]> pair)
            {
                return pair.Key.TypeFullName == OptionsItem.FullName;
            }

            internal bool MatchesName(KeyValuePair<InstalledModule, IAutoGRAPHSettings[]> pair)
            {
                return pair.Key.Name == OptionsItem.FullName;
            }
        }

        private sealed class ControlSecurityLevelResolver
        {
            public InstalledModule Module;
            public string[] Names;
            public ElementsForm Owner;
            public SettingsType SettingsType;

            /// <summary>
            /// A null context yields the default SecurityLevel instead of a lookup.
            /// </summary>
            internal SecurityLevel ResolveControlSecurityLevel(global::ModuleSettingsContext context)
            {
                if (context == null)
                    return default(SecurityLevel);

                // context.Module must be a Control; its Name is the key passed to the
                // security-level lookup.
                string controlName = ((Control)context.Module).Name;
                return Module.GetMinimumSecurityLevel(Names, Owner.SelectedElementType, SettingsType, controlName);
            }
        }
    }

    /// <summary>
    /// Bundles an import's inputs with counters that are updated as the import proceeds and
    /// reported back through the progress form.
    /// </summary>
    public class HandlerThreadPrms
    {
        public CustomImportForm elementsImportFilesForm;
        public ImportMode importMode;
        public List<int> snList;
        public string[] fileNames;
        public TreeListNode parentNode;
        public bool addGroupsAndElements;
        public bool updateSettings;

        /// <summary>
        /// Counters start at zero; SelectFocusedNodes increments the group and element counts.
        /// </summary>
        public int newGroupsCount = 0;
        public int newElementsCount = 0;
        public int settingsUpdatesCount = 0;


        /// <summary>
        /// Created empty so nodes can be added without a null check.
        /// </summary>
        public List<TreeListNode> selectedNodes = new List<TreeListNode>();

        public HandlerThreadPrms(CustomImportForm elementsImportFilesForm, ImportMode importMode, List<int> snList, string[] fileNames, TreeListNode parentNode, bool addGroupsAndElements, bool updateSettings)
        {
            this.elementsImportFilesForm = elementsImportFilesForm;
            this.importMode = importMode;
            this.snList = snList;
            this.fileNames = fileNames;
            this.parentNode = parentNode;
            this.addGroupsAndElements = addGroupsAndElements;
            this.updateSettings = updateSettings;
        }
    }
}
