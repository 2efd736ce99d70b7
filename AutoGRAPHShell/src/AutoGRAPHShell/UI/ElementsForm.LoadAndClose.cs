/*
 * Runs the load and close lifecycle of the element settings form. On load it restores window
 * geometry, layout widths, column widths and sorting from the ElementsFormStore, sets captions and
 * columns for the selected element type, and binds the element tree to a BindingList. The element
 * tree is also indexed in a GUID dictionary that is shared through AppState.NodesByGuid. It then
 * builds the options tree from the installed module extenders and fills the module lookup. On
 * close it saves the same store fields through SaveFormStore, disposes the module controls hosted
 * in the tabs and clears the shared dictionary.
 */
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.UI.Extenders;
using DevExpress.Data;
using DevExpress.Skins;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DryIoc;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI {
    public partial class ElementsForm : CustomSetupForm {
        void ElementsFormLoad(object sender, EventArgs e) {
            // Returns at once in the designer, so none of the runtime state below is touched
            // there.
            if (DesignMode) {
                return;
            }

            // The skin's Window colour is passed as the lightest colour when the four icon fields
            // are loaded.
            var currentSkinSubset = CommonSkins.GetSkin(elementTree.LookAndFeel);
            var lightestColor = currentSkinSubset.Colors[CommonColors.Window];

            AppState.LoadFlipAwareIcons(lightestColor, out iconNormal, out iconHot, out iconPressed, out iconDisabled);

            // A direct cast, so an OptionsStore of any other type throws InvalidCastException
            // here.
            ElementsFormStore state = (ElementsFormStore)OptionsStore;

            // An empty formSize means no geometry was saved, so the designer size is kept and only
            // centering applies; a saved size is first trimmed to the working area of the main
            // window's screen.
            if (!state.formSize.IsEmpty) {
                Rectangle workingArea = Screen.GetWorkingArea(AppState.MainWindow);
                state.trimFormSize(workingArea);

                Size = state.formSize;
            }

            // Centering follows the size change, so the restored size is what gets centered;
            // window state and layout widths are applied only after it.
            CenterToParent();

            if (!state.formSize.IsEmpty) {
                WindowState = state.formState;
                leftLayoutItem.Width = state.leftLayoutWidth;
                middleLayoutItem.Width = state.middleLayoutWidth;
            }

            List<ElementTreeViewNode> elementTreeViewNodes;

            ElementType elementType = SelectedElementType;

            // Each case sets the title, caption and name column caption, and loads nodes from the
            // matching settings collection. Devices show the serial column and hide the value
            // column. Every other listed type hides the serial column and turns the value column
            // into a 100-wide identifier column.
            switch (elementType) {
                case ElementType.Device:
                    Text = GlobalSettings.CommonFields.str_MonitoringObjects;
                    currentCaption = str_MonitoringObjects;

                    nameColumn.Caption = GlobalSettings.CommonFields.str_Group + " - " + GlobalSettings.CommonFields.str_MonitoringObject;

                    elementTreeViewNodes = AppState.AppSettings.elementNodesToElementTreeViewNodeList(SelectedElementType, AppState.AppSettings.Devices.Nodes);

                    serialNoColumn.Caption = str_SerialNo;
                    serialNoColumn.ToolTip = str_SerialNoHint;

                    elementValueColumn.Visible = false;

                    break;
                case ElementType.GeoFence:
                    Text = GlobalSettings.CommonFields.str_GeoFences;

                    currentCaption = str_GeoFences;

                    nameColumn.Caption = GlobalSettings.CommonFields.str_Group + " - " + GlobalSettings.CommonFields.str_GeoFence;

                    elementTreeViewNodes = AppState.AppSettings.elementNodesToElementTreeViewNodeList(SelectedElementType, AppState.AppSettings.GeoFences.Nodes);

                    serialNoColumn.Visible = false;
                    addressColumn.Visible = false;

                    elementValueColumn.Width = 100;
                    elementValueColumn.Caption = str_Identifier;
                    elementValueColumn.ToolTip = str_IdentifierHint;

                    // Adding groups is disabled only for geofences.
                    addGroupItem.Enabled = false;

                    groupItem.Visibility = BarItemVisibility.Never;

                    break;
                case ElementType.Driver:
                    Text = GlobalSettings.CommonFields.str_Drivers;

                    currentCaption = str_Drivers;

                    nameColumn.Caption = GlobalSettings.CommonFields.str_Group + " - " + GlobalSettings.CommonFields.str_Driver;

                    elementTreeViewNodes = AppState.AppSettings.elementNodesToElementTreeViewNodeList(SelectedElementType, AppState.AppSettings.Drivers.Nodes);

                    serialNoColumn.Visible = false;

                    addressColumn.Visible = false;

                    elementValueColumn.Width = 100;
                    elementValueColumn.Caption = str_Identifier;
                    elementValueColumn.ToolTip = str_IdentifierHint;

                    groupItem.Visibility = BarItemVisibility.Never;

                    break;
                case ElementType.CalculationModule:
                    Text = GlobalSettings.CommonFields.str_Implements;

                    currentCaption = str_Implements;

                    nameColumn.Caption = GlobalSettings.CommonFields.str_Group + " - " + GlobalSettings.CommonFields.str_Implement;

                    elementTreeViewNodes = AppState.AppSettings.elementNodesToElementTreeViewNodeList(SelectedElementType, AppState.AppSettings.Implements.Nodes);

                    // Calculation modules are the one non-device type that keeps the address
                    // column, and it is made resizable.
                    addressColumn.OptionsColumn.AllowSize = true;

                    serialNoColumn.Visible = false;

                    elementValueColumn.Width = 100;
                    elementValueColumn.Caption = str_Identifier;
                    elementValueColumn.ToolTip = str_IdentifierHint;

                    groupItem.Visibility = BarItemVisibility.Never;

                    break;
                case ElementType.Task:
                    Text = GlobalSettings.CommonFields.str_Tasks;

                    currentCaption = str_Tasks;

                    nameColumn.Caption = GlobalSettings.CommonFields.str_Group + " - " + GlobalSettings.CommonFields.str_Task;

                    elementTreeViewNodes = AppState.AppSettings.elementNodesToElementTreeViewNodeList(SelectedElementType, AppState.AppSettings.Tasks.Nodes);

                    serialNoColumn.Visible = false;
                    addressColumn.Visible = false;

                    elementValueColumn.Width = 100;
                    elementValueColumn.Caption = str_Identifier;
                    elementValueColumn.ToolTip = str_IdentifierHint;

                    // Tasks alone also hide the export item.
                    exportItem.Visibility = BarItemVisibility.Never;
                    groupItem.Visibility = BarItemVisibility.Never;

                    break;
                default:
                    // An unlisted type gets an empty list and leaves the title and columns as they
                    // were.
                    elementTreeViewNodes = new List<ElementTreeViewNode>();
                    break;
            }

            // The BindingList wraps the same list object; ToDictionary throws ArgumentException if
            // two nodes share an ID.
            elementNodes = new BindingList<ElementTreeViewNode>(elementTreeViewNodes);
            nodesByGuid = elementTreeViewNodes.ToDictionary(n => n.ID, n => n);

            // Published for the form's lifetime and cleared again in HandleFormClosed.
            AppState.NodesByGuid = nodesByGuid;

            // Detached before binding and restoring focus, so these programmatic focus changes do
            // not run OnFocusedNodeChanged; it is reattached only after the options tree is built.
            elementTree.FocusedNodeChanged -= OnFocusedNodeChanged;
            elementTree.DataSource = elementNodes;

            elementTree.FocusedNode = elementTree.FindNodeByKeyID(state.guid);

            // A width of zero or less counts as never saved.
            if (state.nameColumnWidth > 0)
                nameColumn.Width = state.nameColumnWidth;

            if (state.numberColumnWidth > 0)
                addressColumn.Width = state.numberColumnWidth;

            // Saved arrays hold one entry per column index, as written by SaveFormStore. The loop
            // stops at the shorter of the array and the current column count; for example, five
            // saved entries and four columns apply only the first four.
            if (state.columnSortOrders != null) {
                for (int i = 0, visibleColumnCount = Math.Min(state.columnSortOrders.Length, elementTree.Columns.Count); i < visibleColumnCount; i++) {
                    elementTree.Columns[i].SortOrder = (System.Windows.Forms.SortOrder)state.columnSortOrders[i];
                }
            }

            if (state.columnSortIndexes != null) {
                for (int i = 0, visibleColumnCount = Math.Min(state.columnSortIndexes.Length, elementTree.Columns.Count); i < visibleColumnCount; i++) {
                    elementTree.Columns[i].SortIndex = state.columnSortIndexes[i];
                }
            }

            //модули
            ElementTreeViewNode focusedElementTreeViewNode = GetElementNode(elementTree.FocusedNode);

            // Builds the options tree for the selected type from all modules, auto-added ones
            // included, given the focused element and the store; its FocusedNode is the options
            // node to restore.
            GetModuleOptionsResult singletonOptionsTree = InstalledModuleExtenders.getOptionsTree(AppState.AppSettings.GetModulesIncludesAutoAdded(), SelectedElementType, null, nodesByGuid, OptionsStore, focusedElementTreeViewNode);

            OptionsTreeViewNode lastOptionsNode = singletonOptionsTree.FocusedNode;

            optionsNodes.AddRange(singletonOptionsTree.Nodes);

            optionsTree.FocusedNodeChanged -= OnOptionsNodeFocusChanged;
            optionsTree.DataSource = optionsNodes;
            optionsTree.ExpandAll();

            if (lastOptionsNode != null) {
                // The stored tab index is set on the node before it is focused.
                lastOptionsNode.TabIndex = state.tabIndex;

                optionsTree.FocusedNode = optionsTree.FindNodeByKeyID(lastOptionsNode.ID);

                // For a settings-group node, element focus moves to the group's owner node when
                // btn is set or the store asks to select the parent node.
                if (lastOptionsNode.SettingsGroupIndex >= 0) {
                    if (btn || state.selectParentNode) {
                        elementTree.FocusedNode = elementTree.FindNodeByKeyID(lastOptionsNode.SettingsOwnerNode.ID);
                    }
                }
            }

            // Collects each distinct module referenced by an options node, skipping nodes without
            // one.
            List<InstalledModule> controlModules =
                optionsNodes
                    .Select(elem => elem.iModule)
                    .Where(elem => elem != null)
                    .Distinct()
                    .ToList();

            controlModules.Sort(new InstalledModuleComparer());

            bool[] hasSameModuleNames = new bool[controlModules.Count];

            // Only neighbouring entries after sorting are compared, case-insensitively on both
            // ModuleName and Caption. For example, modules ordered A, A, B give flags true, true,
            // false. The loop bound keeps i + 1 in range, and an empty list skips it.
            for (var i = 0; i < controlModules.Count - 1; ++i) {
                if (String.Compare(controlModules[i].ModuleInfo.ModuleName, controlModules[i + 1].ModuleInfo.ModuleName, ignoreCase: true) == 0 &&
                    String.Compare(controlModules[i].Caption, controlModules[i + 1].Caption, ignoreCase: true) == 0) {
                    hasSameModuleNames[i] = hasSameModuleNames[i + 1] = true;
                }
            }

            // Slot 0 is the "All" entry with a null value, so module i sits at slot i + 1.
            var lookupEditItems = new LookUpEditItem[controlModules.Count + 1];

            lookupEditItems[0] = new LookUpEditItem(null, GlobalSettings.CommonFields.str_All);

            for (var i = 0; i < controlModules.Count; ++i) {
                var current = controlModules[i];

                // Flagged duplicates get the module Name appended to their caption so they can be
                // told apart.
                lookupEditItems[i + 1] = new LookUpEditItem(current, hasSameModuleNames[i] ? current.Caption + " (" + current.Name : current.Caption);
            }

            moduleLookUp.Properties.DataSource = lookupEditItems;
            moduleLookUp.Properties.NullText = GlobalSettings.CommonFields.str_All;
            // One drop-down row per entry, so the whole list shows at once.
            moduleLookUp.Properties.DropDownRows = lookupEditItems.Length;

            // Reattached only now, after both trees are bound and focused.
            optionsTree.FocusedNodeChanged += OnOptionsNodeFocusChanged;
            elementTree.FocusedNodeChanged += OnFocusedNodeChanged;

            FilterOptionsTree(true);

            autoExpandCheck.Checked = state.selectParentNode;
            autosaveCheckBox.Checked = AppState.OptionsViewSettings.OptionsFormStore.autosaving;

            // The exporter factory is resolved from the DryIoc container within its current scope.
            ExporterFactory = DryIoc.Resolver.Resolve<IObjectExporterFactoryUI>(GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope));
        }

        /// <summary>
        /// Brings the focused node of each tree into view, then fills the controls.
        /// </summary>
        void ScrollToFocusedNodes(object sender, EventArgs e) {
            TreeListNode selectedElementNode = elementTree.FocusedNode;

            if (selectedElementNode != null) {
                elementTree.MakeNodeVisible(elementTree.FocusedNode);
            }

            if (optionsTree.FocusedNode != null) {
                optionsTree.MakeNodeVisible(optionsTree.FocusedNode);
            }

            fillControlsWithoutErrorFlash();
        }

        void HandleFormClosing(object sender, FormClosingEventArgs e) {
            // Set on every close attempt, including ones cancelled below.
            closeAfterSave = true;

            bool processingThreadActive = backgroundWorker.IsBusy;
            // Closing is refused while the background worker is still busy.
            if (processingThreadActive) {
                e.Cancel = true;
            }
        }

        void HandleFormClosed(object sender, FormClosedEventArgs e) {
            // The refresh timer stops and state is saved before the module controls are torn down.
            StopRefreshTimer();

            SaveFormStore();

            // Each tab page's Tag must be a ModuleSettingsContext, or the cast throws. Its module
            // control is disposed, the context reference is cleared and the control is removed
            // from the page.
            foreach (var page in optionsTabs.TabPages.OfType<XtraTabPage>()) {
                var moduleControl = ((ModuleSettingsContext)page.Tag).Module;
                moduleControl.Dispose();
                ((ModuleSettingsContext)page.Tag).Module = null;
                page.Controls.Remove(moduleControl);
            }

            // Drops the shared dictionary that was published on load.
            AppState.NodesByGuid = null;
        }

        void HandleButtonClick(object sender, EventArgs e) {
            // Module settings are saved only when applying succeeds.
            bool settingsApplied = ApplySettings(false, false);

            if (settingsApplied) {
                SaveModuleSettings();

                // Only the browse button closes the form. It first sets isLayoutLocked, so
                // SaveFormStore also persists the checkbox states.
                if (sender == browseButton) {
                    isLayoutLocked = true;

                    Close();
                }
            }
        }

        /// <summary>
        /// Writes back the fields that ElementsFormLoad reads.
        /// </summary>
        void SaveFormStore() {
            ElementsFormStore state = (ElementsFormStore)OptionsStore;

            state.formState = WindowState;

            // When maximized or minimized, RestoreBounds gives the normal size, so the next load
            // restores that size while formState restores the maximized state.
            state.formSize = WindowState == FormWindowState.Normal ? Size : RestoreBounds.Size;

            state.leftLayoutWidth = leftLayoutItem.Width;
            state.middleLayoutWidth = middleLayoutItem.Width;

            // Cleared first, so no stale selection is kept when no options node is focused.
            state.selectedClassName = null;
            state.selectedModuleName = null;
            state.settingsGroupIndex = 0;

            // The saved guid is overwritten only when a focused element node resolves; otherwise
            // the previous value stays.
            if (elementTree.FocusedNode != null) {
                ElementTreeViewNode focusedElementTreeViewNode = GetElementNode(elementTree.FocusedNode);
                if (focusedElementTreeViewNode != null)
                    state.guid = focusedElementTreeViewNode.ID;
            }

            state.nameColumnWidth = nameColumn.Width;
            state.numberColumnWidth = addressColumn.Width;

            // One int per column in column order, matching the index used by the loading loops.
            state.columnSortOrders = elementTree.Columns.Select<TreeListColumn, int>(elem => (int)elem.SortOrder).ToArray();
            state.columnSortIndexes = elementTree.Columns.Select<TreeListColumn, int>(elem => elem.SortIndex).ToArray();

            if (optionsTree.FocusedNode != null) {
                OptionsTreeViewNode lastOptionsNode = GetOptionsNode(optionsTree.FocusedNode);

                // A focused module node with children is replaced by its first child, so the class
                // name and indexes come from a settings node.
                if (lastOptionsNode.Type == SettingsType.Module && optionsTree.FocusedNode.HasChildren) {
                    lastOptionsNode = GetOptionsNode(optionsTree.FocusedNode.FirstNode);
                }

                InstalledModule installedModule = lastOptionsNode.iModule;

                state.selectedClassName = installedModule.ModuleInfo.TypeName;

                // The module name is stored only for Point nodes.
                if (lastOptionsNode.Type == SettingsType.Point) {
                    state.selectedModuleName = installedModule.Name;
                }

                state.tabIndex = lastOptionsNode.TabIndex;
                state.settingsGroupIndex = lastOptionsNode.SettingsGroupIndex;
            }

            // Checkbox states are persisted only when isLayoutLocked is set, which happens on the
            // browse-button path.
            if (isLayoutLocked) {
                state.selectParentNode = autoExpandCheck.Checked;

                AppState.OptionsViewSettings.OptionsFormStore.autosaving = autosaveCheckBox.Checked;
            }
        }
    }
}
