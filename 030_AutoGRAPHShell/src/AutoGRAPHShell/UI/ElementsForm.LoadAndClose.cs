/*
 * Builds an element settings window from saved state on load, and writes that state back on close.
 * Loading reads the ElementsFormStore held in OptionsStore to restore size and layout, sets up the
 * title and columns for ElementKind, binds the element tree to nodes built from the app settings,
 * and builds the options tree from installed module extenders. It then fills the module filter
 * lookup. Tree focus handlers are detached while initial focus is restored and attached again at
 * the end. Closing is refused while the background worker runs; after close, state goes back into
 * the same store, hosted module controls are disposed and AppStartup.TreeDictionary is cleared.
 */
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Classes.GlobalSettings;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.UI.Extenders;
using DevExpress.Skins;
using DevExpress.XtraBars;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DryIoc;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI
{
    public partial class ElementsForm : CustomSetupForm
    {
        #region Methods
        private void OnFormLoad(object sender, EventArgs e)
        {
            // The designer gets the bare form, without theme icons, saved state or bound data.
            if (DesignMode)
                return;

            // The skin's window colour is passed to LoadThemeIcons, which returns the tree icons
            // through the out fields.
            Color borderColor = CommonSkins.GetSkin(elementTree.LookAndFeel).Colors[CommonColors.Window];
            AppStartup.LoadThemeIcons(borderColor, out focusedNodeIcon, out equalIndexIcon, out betweenIndexIcon, out skinBitmapFourth);

            ElementsFormStore data = (ElementsFormStore)OptionsStore;
            #region LoadIEFormStore
            // An empty saved size means no state was stored; otherwise the size is trimmed to the
            // working area of the main window's screen before it is applied.
            if (!data.formSize.IsEmpty)
            {
                data.trimFormSize(Screen.GetWorkingArea(AppStartup.MainWindow));
                Size = data.formSize;
            }

            // Centering runs after the size is set, so the restored size is what gets centered.
            CenterToParent();

            // Window state and panel widths are restored under the same saved-size test, so a
            // first open keeps the designer layout.
            if (!data.formSize.IsEmpty)
            {
                WindowState = data.formState;
                leftLayoutItem.Width = data.leftLayoutWidth;
                middleLayoutItem.Width = data.middleLayoutWidth;
            }
            #endregion
            #region Construct elementList
            List<ElementTreeViewNode> elementList;
            // Each kind sets the title, the element caption, column captions and visibility, and
            // the buttons shown; an unknown kind gets an empty list and keeps the default columns.
            switch (ElementKind)
            {
                case ElementType.MonitoringObject:
                    {
                        Text = CommonFields.str_MonitoringObjects;
                        elementCaption = str_MonitoringObjects;
                        // For a monitoring object this gives the group caption, a " - " separator
                        // and the object caption.
                        focusedColumn.Caption = CommonFields.str_Group + " - " + CommonFields.str_MonitoringObject;
                        elementList = AppStartup.AppSettings.elementNodesToElementTreeViewNodeList(ElementKind, AppStartup.AppSettings.Devices.Nodes);
                        serialNoColumn.Caption = str_SerialNo;
                        serialNoColumn.ToolTip = str_SerialNoHint;
                        identifierColumn.Visible = false;
                        break;
                    }
                case ElementType.GeoFence:
                    {
                        Text = CommonFields.str_GeoFences;
                        serialNoColumn.Visible = false;
                        focusedColumn.Caption = CommonFields.str_Group + " - " + CommonFields.str_GeoFence;
                        groupColumn.Visible = false;
                        insertItem.Enabled = false;
                        identifierColumn.ToolTip = str_IdentifierHint;
                        elementList = AppStartup.AppSettings.elementNodesToElementTreeViewNodeList(ElementKind, AppStartup.AppSettings.GeoFences.Nodes);
                        elementCaption = str_GeoFences;
                        identifierColumn.Width = 100;
                        identifierColumn.Caption = str_Identifier;
                        hideItemButton.Visibility = BarItemVisibility.Never;
                        break;
                    }
                case ElementType.Driver:
                    {
                        Text = CommonFields.str_Drivers;
                        elementCaption = str_Drivers;
                        focusedColumn.Caption = CommonFields.str_Group + " - " + CommonFields.str_Driver;
                        elementList = AppStartup.AppSettings.elementNodesToElementTreeViewNodeList(ElementKind, AppStartup.AppSettings.Drivers.Nodes);
                        serialNoColumn.Visible = false;
                        groupColumn.Visible = false;
                        identifierColumn.Width = 100;
                        identifierColumn.Caption = str_Identifier;
                        identifierColumn.ToolTip = str_IdentifierHint;
                        hideItemButton.Visibility = BarItemVisibility.Never;
                        break;
                    }
                case ElementType.Implement:
                    {
                        Text = CommonFields.str_Implements;
                        elementCaption = str_Implements;
                        focusedColumn.Caption = CommonFields.str_Group + " - " + CommonFields.str_Implement;
                        elementList = AppStartup.AppSettings.elementNodesToElementTreeViewNodeList(ElementKind, AppStartup.AppSettings.Implements.Nodes);
                        groupColumn.OptionsColumn.AllowSize = true;
                        serialNoColumn.Visible = false;
                        identifierColumn.Width = 100;
                        identifierColumn.Caption = str_Identifier;
                        identifierColumn.ToolTip = str_IdentifierHint;
                        hideItemButton.Visibility = BarItemVisibility.Never;
                        break;
                    }
                // Tasks hide the tasks button as well as the hide button.
                case ElementType.Task:
                    {
                        Text = CommonFields.str_Tasks;
                        elementList = AppStartup.AppSettings.elementNodesToElementTreeViewNodeList(ElementKind, AppStartup.AppSettings.Tasks.Nodes);
                        focusedColumn.Caption = CommonFields.str_Group + " - " + CommonFields.str_Task;
                        identifierColumn.Width = 100;
                        identifierColumn.Caption = str_Identifier;
                        identifierColumn.ToolTip = str_IdentifierHint;
                        groupColumn.Visible = false;
                        serialNoColumn.Visible = false;
                        tasksItemButton.Visibility = BarItemVisibility.Never;
                        hideItemButton.Visibility = BarItemVisibility.Never;
                        elementCaption = str_Tasks;
                        break;
                    }
                default:
                    elementList = new List<ElementTreeViewNode>();
                    break;
            }
            #endregion

            // ToDictionary throws if two nodes share an ID; the same dictionary is shared through
            // AppStartup.TreeDictionary until OnFormClosed clears it.
            elementNodes = new BindingList<ElementTreeViewNode>(elementList);
            elementNodesById = elementList.ToDictionary(x => x.ID, x => x);
            AppStartup.TreeDictionary = elementNodesById;
            // The handler is removed before binding and restoring focus, so these steps do not run
            // the focus-change logic; it is attached again further down.
            elementTree.FocusedNodeChanged -= ETV_FocusedNodeChanged;
            elementTree.DataSource = elementNodes;
            elementTree.FocusedNode = elementTree.FindNodeByKeyID(data.guid);
            // A width of zero or less counts as not saved, and the designer width stays.
            if (data.nameColumnWidth > 0)
                focusedColumn.Width = data.nameColumnWidth;
            if (data.numberColumnWidth > 0)
                groupColumn.Width = data.numberColumnWidth;
            // Saved sort settings are matched to columns by position; the Math.Min bound keeps a
            // saved array of another length from indexing past either collection.
            if (data.columnSortOrders != null)
                for (int i = 0, count = Math.Min(data.columnSortOrders.Length, elementTree.Columns.Count); i < count; i++)
                    elementTree.Columns[i].SortOrder = (SortOrder)data.columnSortOrders[i];
            if (data.columnSortIndexes != null)
                for (int i = 0, count = Math.Min(data.columnSortIndexes.Length, elementTree.Columns.Count); i < count; i++)
                    elementTree.Columns[i].SortIndex = data.columnSortIndexes[i];

            // The focused element lets getOptionsTree choose the options node that should start
            // focused.
            ElementTreeViewNode elementNode = GetElementNode(elementTree.FocusedNode);

            GetModuleOptionsResult optionsTreeNodes = InstalledModuleExtenders.getOptionsTree(
                AppStartup.AppSettings.GetModulesIncludesAutoAdded(),
                ElementKind,
                null,
                elementNodesById,
                OptionsStore,
                elementNode);

            OptionsTreeViewNode focusedOptionsNode = optionsTreeNodes.FocusedNode;
            optionsNodes.AddRange(optionsTreeNodes.Nodes);
            optionsTree.FocusedNodeChanged -= OTV_FocusedNodeChanged;
            optionsTree.DataSource = optionsNodes;
            optionsTree.ExpandAll();

            // When the focused options node belongs to a settings group (index 0 or more) and
            // parent selection is on, either by the field or by the saved checkbox, element focus
            // moves to that group's owner node.
            if (focusedOptionsNode != null)
            {
                focusedOptionsNode.TabIndex = data.tabIndex;
                optionsTree.FocusedNode = optionsTree.FindNodeByKeyID(focusedOptionsNode.ID);

                if (focusedOptionsNode.SettingsGroupIndex >= 0 && (settingsNodesParents || data.selectParentNode))
                    elementTree.FocusedNode = elementTree.FindNodeByKeyID(focusedOptionsNode.SettingsOwnerNode.ID);
            }

            #region DisplayComboBox
            // Each module appears once, without the null entries, and is sorted so that equal
            // modules sit side by side for the pass below.
            List<InstalledModule> modules = 
                optionsNodes.Select(x => x.iModule)
                .Where(x => x != null).Distinct()
                .ToList();
            modules.Sort(new InstalledModuleComparer());

            bool[] multipleModuleNames = new bool[modules.Count];
            // Only neighbours are compared: if modules 2 and 3 have the same module name and
            // caption, ignoring case, both are flagged and shown as "Caption - Name" so the user
            // can tell them apart.
            for (int i = 0, j = 1; j < modules.Count; i++, j++)
            {
                if (string.Compare(modules[i].ModuleInfo.ModuleName, modules[j].ModuleInfo.ModuleName, true) == 0 &&
                    string.Compare(modules[i].Caption, modules[j].Caption, true) == 0)
                        multipleModuleNames[i] = multipleModuleNames[j] = true;
            }

            // Slot 0 is the "All" entry with a null value, so module i sits at slot i + 1.
            LookUpEditItem[] displayOptions = new LookUpEditItem[modules.Count + 1];
            displayOptions[0] = new LookUpEditItem(null, CommonFields.str_All);
            for (int i = 0, j = 1; i < modules.Count; i++, j++)
            {
                InstalledModule crnt = modules[i];
                displayOptions[j] = new LookUpEditItem(crnt, multipleModuleNames[i] ?
                    crnt.Caption + " - " + crnt.Name : crnt.Caption);
            }
            moduleLookUp.Properties.DataSource = displayOptions;
            #endregion

            // One drop-down row per entry shows the whole list without scrolling.
            moduleLookUp.Properties.DropDownRows = displayOptions.Length;
            moduleLookUp.Properties.NullText = CommonFields.str_All;
            // Handlers are attached only after all initial focus is set; FilterAndFindNode then
            // applies the module filter.
            optionsTree.FocusedNodeChanged += OTV_FocusedNodeChanged;
            elementTree.FocusedNodeChanged += ETV_FocusedNodeChanged;
            FilterAndFindNode(true);
            selectParentCheckBox.Checked = data.selectParentNode;
            autosaveCheckBox.Checked = AppStartup.GlobalOptions.OptionsFormStore.autosaving;
            // The exporter factory is resolved from the DryIoc container bound to its current
            // scope.
            exporterFactory = Resolver.Resolve<IObjectExporterFactoryUI>
                (AutoGRAPHShell.Classes.GlobalSettings.Container.WithCurrentScope
                (AutoGRAPHShell.Classes.GlobalSettings.Container.CurrentScope));
        }

        /// <summary>
        /// Scrolls each tree to its focused node when there is one, then refreshes the button
        /// states.
        /// </summary>
        private void EnsureSelectedNodesVisible(object sender, EventArgs e)
        {
            TreeListNode selectedNode = elementTree.FocusedNode;
            if (selectedNode != null)
                elementTree.MakeNodeVisible(elementTree.FocusedNode);

            if (optionsTree.FocusedNode != null)
                optionsTree.MakeNodeVisible(optionsTree.FocusedNode);

            enableButtons();
        }

        /// <summary>
        /// The flag is set even when closing is cancelled because the background worker is still
        /// busy.
        /// </summary>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            closeWhenSaved = true;
            if (backgroundWorker.IsBusy)
                e.Cancel = true;
        }

        /// <summary>
        /// The timer stops before state is saved, and state is saved while the module controls
        /// still exist.
        /// </summary>
        private void OnFormClosed(object sender, FormClosedEventArgs e)
        {
            StopRefreshTimer();
            SaveFormState();

            foreach (XtraTabPage xtraPage in tabControl.TabPages)
            {
                // Every tab page's Tag must be a ModuleSettingsPair or the cast throws; the
                // control is disposed, unlinked from the pair and taken off the page.
                ModuleControl moduleControl = ((ModuleSettingsPair)xtraPage.Tag).Control;
                moduleControl.Dispose();
                ((ModuleSettingsPair)xtraPage.Tag).Control = null;
                xtraPage.Controls.Remove(moduleControl);
            }

            // Releases the dictionary shared with AppStartup in OnFormLoad.
            AppStartup.TreeDictionary = null;
        }

        /// <summary>
        /// Nothing is applied if SaveSettings fails. Only the close button closes the form, and
        /// settingsReset lets SaveFormState keep the checkbox values.
        /// </summary>
        private void HandleCloseButtonClick(object sender, EventArgs e)
        {
            if (!SaveSettings(false, false))
                return;

            ApplyAndSave();
            if (sender == closeButton)
            {
                settingsReset = true;
                Close();
            }
        }

        /// <summary>
        /// Writes window, layout, column, sort and focus state into the store that OnFormLoad
        /// reads.
        /// </summary>
        private void SaveFormState()
        {
            ElementsFormStore data = (ElementsFormStore)OptionsStore;
            data.formState = WindowState;
            // A maximized or minimized window saves its normal bounds, so the next load gets a
            // usable normal size.
            data.formSize = WindowState != FormWindowState.Normal ? RestoreBounds.Size : Size;
            data.leftLayoutWidth = leftLayoutItem.Width;
            data.middleLayoutWidth = middleLayoutItem.Width;
            // These are cleared first so they stay empty when no options node is focused.
            data.selectedClassName = null;
            data.selectedModuleName = null;
            data.settingsGroupIndex = 0;

            // Without a focused element the previously stored guid is kept.
            if (elementTree.FocusedNode != null)
            {
                ElementTreeViewNode elementNode = GetElementNode(elementTree.FocusedNode);
                if (elementNode != null)
                    data.guid = elementNode.ID;
            }
            data.nameColumnWidth = focusedColumn.Width;
            data.numberColumnWidth = groupColumn.Width;
            // Sort orders are stored as ints and cast back to SortOrder on load, indexed by column
            // position.
            data.columnSortOrders = elementTree.Columns.Select(x => (int)x.SortOrder).ToArray();
            data.columnSortIndexes = elementTree.Columns.Select(x => x.SortIndex).ToArray();

            if (optionsTree.FocusedNode != null)
            {
                OptionsTreeViewNode optionsNode = GetOptionsNode(optionsTree.FocusedNode);
                // A module node with children is replaced by its first child, so the saved
                // selection points at a settings page.
                if (optionsNode.Type == SettingsType.Module && optionsTree.FocusedNode.HasChildren)
                    optionsNode = GetOptionsNode(optionsTree.FocusedNode.FirstNode);

                InstalledModule module = optionsNode.iModule;
                data.selectedClassName = module.ModuleInfo.TypeName;
                // The module name is stored only for Common settings.
                if (optionsNode.Type == SettingsType.Common)
                    data.selectedModuleName = module.Name;
                data.tabIndex = optionsNode.TabIndex;
                data.settingsGroupIndex = optionsNode.SettingsGroupIndex;
            }

            // The checkbox values are kept only after a successful save through the close button.
            if (settingsReset)
            {
                data.selectParentNode = selectParentCheckBox.Checked;
                AppStartup.GlobalOptions.OptionsFormStore.autosaving = autosaveCheckBox.Checked;
            }
        }
        #endregion
    }
}
