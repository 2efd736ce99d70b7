/*
 * Edits the registry properties stored in one element's GrpComSettings and shows, beside them, the
 * properties the element inherits from its ancestor elements. The GetControlSettings handler runs
 * first. It records the element id, walks the ancestor chain, loads the element's own properties
 * into a binding list and builds the inherited list. The Load handler then reads that state to
 * create the value editors and bind both trees. SetControlSettings writes the own list back,
 * sorted by name. The upper-cased own names in editingGroupPropertyNames decide each inherited
 * row's Cross flag, and a crossed row is drawn struck through as overridden.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.Modules.PropertiesRegistry;
using AutoGRAPHShell.UI.Classes;
using AGInterfaces;
using AGInterfaces.Extenders;
using AGInterfaces.UI;
using AGInterfaces.UI.Extenders;
using AGInterfaces.UI.ModuleProviders;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid;
using DevExpress.XtraLayout;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using TreeListColumn = DevExpress.XtraTreeList.Columns.TreeListColumn;
using TreeListNode = DevExpress.XtraTreeList.Nodes.TreeListNode;

namespace AutoGRAPHShell.UI.Modules.PropertiesRegistry
{
    public partial class PropertiesRegistryGrpComOptSheet : ModuleControl, IWebLookups
    {
        private const string propertyString = "Property";
        private const string directoryString = "Directory";
        /// <summary>
        /// Clipboard slot read by TreeListPaste. It has the same text as the name passed to
        /// InitializeCopyPaste in GetControlSettings, so change both together.
        /// </summary>
        private const string registryPropertyListString = "RegistryPropertyList";
        /// <summary>
        /// Created at the end of GetControlSettings and stays null if that handler returns early.
        /// Load and the Add, Delete and name-editor buttons use it.
        /// </summary>
        private CopyPastePopupMenu copyPastePopupMenu;
        /// <summary>
        /// Public Translatable fields hold the user-facing texts, so they can be replaced per
        /// language before use.
        /// </summary>
        [Translatable] public string str_InvalidPropertyNameError = "Invalid property name.";
        [Translatable] public string str_SamePropertyNameError = "There is another property with the same name.";
        [Translatable] public string str_CantPaste = "Can't paste. Clipboard contains group equal to the current editing.";
        [Translatable] public string str_ClipboardNoData = "Clipboard doesn't contains some data.";
        [Translatable] public string StrGroupEditingToolTip = "To group editing.";
        [Translatable] public string StrDeletePropertyToolTip = "Delete property.";
        /// <summary>
        /// The check in directoryInsertButton_Click uses 10 * 1000 * 1000 = 10,000,000 bytes, a
        /// decimal limit.
        /// </summary>
        [Translatable] public string StrFileTooLarge = "File too large (>10MB)";
        [Translatable] public string StrWarning = "Warning";

        /// <summary>
        /// Cell editor for every column except the name of directory rows, in both trees. Directory
        /// rows therefore get no type, value or comment editor.
        /// </summary>
        private readonly RepositoryItem directoryEdit = new RepositoryItem();
        /// <summary>
        /// Own properties of the edited element and the data source of the upper tree. Being
        /// readonly keeps the ListChanged subscription and the binding on one instance.
        /// </summary>
        private readonly BindingList<RegistryProperty> properties = new BindingList<RegistryProperty>();
        /// <summary>
        /// Replaced by GetControlSettings and bound in Load. The replacement must happen before
        /// Load binds it, or the tree shows the stale list.
        /// </summary>
        private BindingList<InheritedRegistryProperty> inheritedProperties = new BindingList<InheritedRegistryProperty>();
        private readonly AGInterfaces.UI.IAutoGRAPHShell shellProvider;
        private Guid elementGuid;
        /// <summary>
        /// Name read from settings.Name. Load focuses the own property with exactly this name.
        /// </summary>
        private string editingGroup;
        /// <summary>
        /// Upper-cased names of the own properties, used for case-insensitive matching against
        /// inherited names. ValidatingEditorHandler and the Override command keep it current.
        /// </summary>
        private HashSet<string> editingGroupPropertyNames = new HashSet<string>();
        /// <summary>
        /// Upper-cased names already placed in the inherited list. A name met again at a farther
        /// ancestor is skipped, so the nearest ancestor's entry wins.
        /// </summary>
        private HashSet<string> inheritedPropertyNames = new HashSet<string>();
        /// <summary>
        /// Element id to tree node map filled by GetSettingsNodes. The Source column drawing reads
        /// it to find an element's icon and name.
        /// </summary>
        private Dictionary<Guid, ElementTreeViewNode> elements = new Dictionary<Guid, ElementTreeViewNode>();
        private readonly ElementType elementType;
        /// <summary>
        /// Ancestor chain from GetSettingsNodes: index 0 is the edited element, followed by its
        /// parent, grandparent and so on.
        /// </summary>
        private List<NodeSettings> settingsNodes;

        /// <summary>
        /// Passing true to Obsolete makes any call from code a compile error, so code must use the
        /// constructor taking an element type and shell.
        /// </summary>
        [Obsolete("Use constructor with parameters", true)]
        public PropertiesRegistryGrpComOptSheet()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Rows whose ParentID equals the RootValue Guid.Empty become top-level nodes of each tree.
        /// </summary>
        public PropertiesRegistryGrpComOptSheet(ElementType elementType, AGInterfaces.UI.IAutoGRAPHShell shellProvider)
        {
            InitializeComponent();
            this.elementType = elementType;
            this.shellProvider = shellProvider;
            properties.ListChanged += properties_ListChanged;
            TreeListPropertiesRegistry.RootValue = Guid.Empty;
            TreeListInheritedPropertiesRegistry.RootValue = Guid.Empty;
        }

        /// <summary>
        /// Shows root lines only when some row is nested under a directory. The name set is rebuilt
        /// only when the list count differs from the set size, so renames are left to
        /// ValidatingEditorHandler. Example: three properties and a set of three; adding one gives
        /// 4 versus 3, so the set is rebuilt and the Cross flags are rechecked. If two properties
        /// share an upper-cased name, the set stays smaller than the list, and every change then
        /// rebuilds it.
        /// </summary>
        private void properties_ListChanged(object sender, ListChangedEventArgs e)
        {
            BindingList<RegistryProperty> propertyList = (BindingList<RegistryProperty>)sender;
            TreeListPropertiesRegistry.OptionsView.ShowRoot = propertyList.Any(p => p.ParentID != Guid.Empty);
            if (propertyList.Count != editingGroupPropertyNames.Count)
            {
                editingGroupPropertyNames.Clear();
                foreach (var p in propertyList)
                    editingGroupPropertyNames.Add(p.name.ToUpper());
                properties_ListChanged();
            }
        }

        /// <summary>
        /// Sets each inherited row's Cross to whether an own property has the same name ignoring
        /// case. The tree is refreshed only if some flag changed. Example: inherited "Speed" is
        /// uncrossed; once the own list holds "SPEED" it becomes crossed and is drawn struck
        /// through.
        /// </summary>
        private void properties_ListChanged()
        {
            bool needRefresh = false;
            foreach (var item in inheritedProperties)
            {
                var p = editingGroupPropertyNames.Contains(item.name.ToUpper());
                if (!p && item.Cross)
                {
                    item.Cross = false;
                    needRefresh = true;
                    continue;
                }
                if (p && !item.Cross)
                {
                    item.Cross = true;
                    needRefresh = true;
                    continue;
                }
            }
            if (needRefresh)
                TreeListInheritedPropertiesRegistry.RefreshDataSource();
        }

        /// <summary>
        /// Relies on elementGuid, properties, inheritedProperties and copyPastePopupMenu, which
        /// GetControlSettings sets beforehand. Button indexes 0 and 1 follow the designer order: a
        /// default button, whose kind is Ellipsis and which starts group editing, then Delete.
        /// </summary>
        private void PropertiesRegistryRegistryValueEditor_Load(object sender, EventArgs e)
        {
            if (DesignMode) return;
            repositoryItemButtonEditName.Buttons[0].ToolTip = StrGroupEditingToolTip;
            repositoryItemButtonEditName.Buttons[1].ToolTip = StrDeletePropertyToolTip;
            var directoryRepository = new RegistryValuePersistentRepository(shellProvider, TreeListPropertiesRegistry.LookAndFeel,
                                                                            default(PropType[]), elementGuid,
                                                                            RepositoryButtonPressed,
                                                                            true, false, false);
            // The external repository must be set before the cell-edit handlers call
            // GetRepositoryItem on it.
            TreeListPropertiesRegistry.ExternalRepository = directoryRepository;

            TreeListColumnInheritedType.ColumnEdit = directoryRepository.Items[RepositoryItemName.XtraGridRepositoryRadioGroup.ToString()];
            TreeListPropertyTypeColumn.ColumnEdit = directoryRepository.Items[RepositoryItemName.XtraGridRepositoryRadioGroup.ToString()];
            // Both type columns share this radio-group item. Posting on every change makes
            // CellValueChanged fire right away, so the value is corrected to the new type at once.
            TreeListPropertyTypeColumn.ColumnEdit.EditValueChanged += ColumnEdit_EditValueChanged;
            TreeListPropertiesRegistry.DataSource = properties;

            TreeListInheritedPropertiesRegistry.DataSource = inheritedProperties;

            //Types of properties
            var typeImages = directoryRepository.GetTypeImages();
            // The designer places the "folder" image at index 0, so type images are appended from
            // index 1. GetSelectImage depends on this layout.
            for (int i = 0; i < typeImages.Length; i++)
            {
                var image = typeImages[i];
                xtraImageCollection.AddImage(image);
            }

            dropDownButtonAdd.DropDownControl = copyPastePopupMenu;
            dropDownButtonAdd.Click += dropDownButtonAdd_Click;
            simpleButtonDelete.Click += simpleButtonDelete_Click;

            // The match is case-sensitive. The node is both focused and scrolled into view.
            if (!string.IsNullOrWhiteSpace(editingGroup))
            {
                var selected = properties.FirstOrDefault(p => p.name == editingGroup);
                if (selected != null)
                {
                    var node = TreeListPropertiesRegistry.FindNodeByKeyID(selected.ID);
                    TreeListPropertiesRegistry.SetFocusedNode(node);
                    TreeListPropertiesRegistry.MakeNodeVisible(node);
                }
            }
            TreeListInheritedPropertiesRegistry.ExpandAll();
        }

        /// <summary>
        /// A null focused node leaves settings.Name as it was. An empty own list is stored as null,
        /// not as an empty array, and the list is sorted with the default string comparer.
        /// </summary>
        private void moduleControl1_SetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            var settings = e.SettingsObject as GrpComSettings;
            if (settings == null)
                return;
            if (this.TreeListPropertiesRegistry.FocusedNode != null)
                settings.Name = this.TreeListPropertiesRegistry.FocusedNode.GetValue(this.TreeListColumnName) as string;
            settings.properties = properties.Count > 0 ? properties.OrderBy(p => p.name).ToArray() : null;
        }

        /// <summary>
        /// Rebuilds the element map from the global settings, then climbs from elementGuid through
        /// ParentID. Each element contributes its first GrpComSettings for the properties-registry
        /// module, or null. Returns null when the edited element is not in the map.
        /// </summary>
        private List<NodeSettings> GetSettingsNodes(Guid current)
        {
            var tves = new ElementSources(elementType, (AutoGRAPHShell.UI.Classes.GlobalSettings)((ShellProvider)shellProvider).settings).ElementTreeViewNodes;
            elements = tves;
            List<NodeSettings> nodeSettings = null;
            if (elements != null && elements.ContainsKey(elementGuid))
            {
                nodeSettings = new List<NodeSettings>();
                var nodeElement = elements[elementGuid];
                while (nodeElement != null)
                {
                    IAutoGRAPHSettings[] settings = null;
                    if (elements[nodeElement.ID].GrpComSettings.Settings != null)
                        elements[nodeElement.ID].GrpComSettings.Settings.TryGetValue(((ShellProvider)shellProvider).settings.propertiesRegistryModule.ModuleInfo, out settings);
                    GrpComSettings groupSettings = null;
                    if (settings != null && settings.Length > 0)
                    {
                        var groupSetting = settings[0] as GrpComSettings;
                        if (groupSetting != null)
                            groupSettings = groupSetting;
                    }
                    nodeSettings.Add(new NodeSettings(nodeElement, groupSettings));

                    // When the parent id is not a key, TryGetValue sets nodeElement to null, which
                    // ends the climb.
                    elements.TryGetValue(nodeElement.ParentID, out nodeElement);
                }
            }
            return nodeSettings;
        }

        /// <summary>
        /// Walks ancestors nearest first and skips the edited element. For a property nested in a
        /// directory, an inherited directory with the same name ignoring case is reused. Otherwise
        /// that ancestor's directory is added at the root and its id used. Example: Engine holds
        /// Rpm, and Rpm comes first; Engine is added, Rpm is nested under it, and the later Engine
        /// entry is skipped because its name is already recorded.
        /// </summary>
        public BindingList<InheritedRegistryProperty> GetInheritedProperties()
        {
            var inheritances = new BindingList<InheritedRegistryProperty>();
            foreach (var node in settingsNodes)
            {
                if (node.Element.ID == elementGuid)
                    continue;
                var settings = node.Settings;
                if (settings == null)
                    continue;
                if (settings.properties == null)
                    continue;
                var nodeProperties = settings.properties;
                if (nodeProperties == null)
                    continue;
                for (int i = 0; i < nodeProperties.Length; i++)
                {
                    var propertyItem = nodeProperties[i];
                    if (inheritedPropertyNames.Contains(propertyItem.name.ToUpper()))
                        continue;
                    Guid memberID = Guid.Empty;
                    if (!propertyItem.IsDirectory)
                    {
                        if (propertyItem.ParentID != Guid.Empty)
                        {
                            var parent = nodeProperties.FirstOrDefault(p => p.ID == propertyItem.ParentID);
                            if (parent != null)
                            {
                                if (!(string.IsNullOrWhiteSpace(parent.name)))
                                {
                                    var dir = inheritances.FirstOrDefault(p => (string.Compare(p.name, parent.name, true) == 0) && (p.IsDirectory));
                                    if (dir != null)
                                        memberID = dir.ID;
                                    else
                                    {
                                        inheritances.Add(new InheritedRegistryProperty(parent, node.Element.ID, Guid.Empty, editingGroupPropertyNames.Contains(propertyItem.name.ToUpper())));
                                        inheritedPropertyNames.Add(parent.name.ToUpper());
                                        var internalDirectory = inheritances.FirstOrDefault(p => string.Compare(p.name, parent.name, true) == 0);
                                        memberID = internalDirectory == null ? Guid.Empty : internalDirectory.ID;
                                    }
                                }
                            }
                        }
                    }

                    // memberID is the inherited directory the row sits under, or Guid.Empty for a
                    // root row. The last argument marks rows already overridden by an own property
                    // of the same name.
                    inheritances.Add(new InheritedRegistryProperty(propertyItem, node.Element.ID, memberID, editingGroupPropertyNames.Contains(propertyItem.name.ToUpper())));
                    inheritedPropertyNames.Add(propertyItem.name.ToUpper());
                }
            }
            return inheritances;
        }

        private RegistryProperty CreateNewProperty()
        {
            // Passed to InitializeCopyPaste as the factory for newly inserted properties;
            // correctNewName receives the base name "NewProperty".
            return RegistryProperty.CreateProperty(correctNewName("NewProperty"), PropType.String);
        }

        private RegistryProperty CreateNewDirectory()
        {
            return RegistryProperty.CreateDirectory(correctNewName("NewDirectory"));
        }

        /// <summary>
        /// elementGuid and settingsNodes are set before the early returns, so they reflect the
        /// current element even when nothing is loaded. Own properties load only when the element
        /// itself has stored GrpComSettings. The inherited list is built in both branches.
        /// </summary>
        private void moduleControl1_GetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            elementGuid = e.Guid;
            settingsNodes = GetSettingsNodes(elementGuid);
            var settings = e.SettingsObject as GrpComSettings;
            if (settings == null)
                return;
            if (settingsNodes == null)
                return;
            if (settingsNodes.Count == 0)
                return;

            editingGroup = settings.Name;
            if (settingsNodes[0].Settings != null)
            {
                editingGroupPropertyNames = new HashSet<string>();
                if ((settings.properties != null) && (settings.properties.Length > 0))
                {
                    // Unsubscribed during the bulk add so each Add does not rebuild the name set.
                    // The set is filled in the loop, and ShowRoot is then set by hand.
                    properties.ListChanged -= properties_ListChanged;

                    HashSet<Guid> alreadyAddedIds = new HashSet<Guid>();
                    foreach (var p in settings.properties)
                    {
                        // Duplicate ids are replaced on the stored object itself. Example: with
                        // two entries sharing one id, the second gets fresh Guids until Add
                        // succeeds.
                        while (!alreadyAddedIds.Add(p.ID))
                            p.ID = Guid.NewGuid();
                        properties.Add(p);
                        if (!editingGroupPropertyNames.Contains(p.name.ToUpper()))
                            editingGroupPropertyNames.Add(p.name.ToUpper());
                        else
                            ((AGInterfaces.IAutoGRAPHShell)shellProvider).Logger.LogWarn($"Element {e.Guid} contains more than one property with name \"{p.name}\".");
                    }
                    properties.ListChanged += properties_ListChanged;
                    TreeListPropertiesRegistry.OptionsView.ShowRoot = properties.Any(p => p.ParentID != Guid.Empty);
                }

                inheritedProperties = GetInheritedProperties();
            }
            else
            {
                inheritedProperties = GetInheritedProperties();
            }

            copyPastePopupMenu = TreeListCopyPasteHelper<RegistryProperty>.InitializeCopyPaste(AutoGRAPHShell.Classes.GlobalSettings.CommonFields, TreeListPropertiesRegistry, barManager1,
                                                                                               "RegistryPropertyList",
                                                                                               CreateNewProperty,
                                                                                               CreateNewDirectory,
                                                                                               TreeListPaste);
            barManager1.SetPopupContextMenu(TreeListInheritedPropertiesRegistry, popupMenuInheritedSettings);
        }

        /// <summary>
        /// previousValue is read before the column test, from the row being edited. Only the name
        /// column is validated. A name must pass checkPropertyName and differ, by ordinal
        /// comparison ignoring case, from every other own property. The name set then swaps the old
        /// name for the new one. Crosses are rechecked only when either name is inherited. Example:
        /// renaming Speed to Rpm, where Rpm is inherited, crosses the inherited Rpm.
        /// </summary>
        private void ValidatingEditorHandler(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {
            var tree = (TreeList)sender;
            var prop = (RegistryProperty)tree.GetDataRecordByNode(tree.FocusedNode);
            string previousValue = (prop == null) ? null : prop.name;

            if (tree.FocusedColumn != TreeListColumnName) return;
            var v = (e.Value == null) ? null : e.Value.ToString();
            if (!RegistryProperty.checkPropertyName(v))
            {
                e.ErrorText = str_InvalidPropertyNameError;
                e.Valid = false;
                return;
            }
            var propertyAtEditing = (RegistryProperty)tree.GetDataRecordByNode(tree.FocusedNode);
            if (properties.Any(p => (p != propertyAtEditing) && (string.Compare(v, p.name, StringComparison.OrdinalIgnoreCase) == 0)))
            {
                e.ErrorText = str_SamePropertyNameError;
                e.Valid = false;
                return;
            }
            if ((!(string.IsNullOrWhiteSpace(previousValue))))
                editingGroupPropertyNames.Remove(previousValue.ToUpper());
            if ((!(string.IsNullOrWhiteSpace(v))))
                editingGroupPropertyNames.Add(v.ToUpper());
            if ((!(string.IsNullOrWhiteSpace(previousValue))) && (inheritedPropertyNames.Contains(previousValue.ToUpper()))
                ||
                (!(string.IsNullOrWhiteSpace(v))) && (inheritedPropertyNames.Contains(v.ToUpper())))
                 properties_ListChanged();
        }

        /// <summary>
        /// Delete narrows the selection to the focused row and reuses the popup menu's Delete, so
        /// only that row is removed. Ellipsis starts group editing. It is refused when the text is
        /// empty, no row is focused or the property is read-only. It stops with a warning if the
        /// request object passed to GetPropsTable for any element of this type reports read-only.
        /// </summary>
        private void TreeListRepositoryItemButtonEditProcessViewButton_Click(object sender, ButtonPressedEventArgs e)
        {
            switch (e.Button.Kind) {
                case ButtonPredefines.Delete:
                    {
                        var focusedNode = TreeListPropertiesRegistry.FocusedNode;
                        TreeListPropertiesRegistry.Selection.Clear();
                        TreeListPropertiesRegistry.SelectNode(focusedNode);
                        copyPastePopupMenu.DeleteButton.PerformClick();
                    }
                    break;
                case ButtonPredefines.Ellipsis://GroupEditing
                    {
                        var se = sender as ButtonEdit;
                        if (se == null) return;
                        if (String.IsNullOrEmpty(se.Text)) return;
                        if (this.TreeListPropertiesRegistry.FocusedNode == null) return;
                        var property = (RegistryProperty)TreeListPropertiesRegistry.GetDataRecordByNode(TreeListPropertiesRegistry.FocusedNode);
                        if (property.IsReadOnly)
                            return;
                        var shell = (AGInterfaces.IAutoGRAPHShell)shellProvider;
                        var elementNodes = AppStartup.AppSettings.elementNodesToElementTreeViewNodeList(elementType, shell.GetElementNodes(elementType, Guid.Empty, true) as ElementNode[]);
                        foreach (var element in elementNodes)
                        {
                            var requested = new RegistryProperty(property.name) { type = PropType.None };
                            shell.PropertiesRegistry.GetPropsTable(elementType, element.ID, false, new[] { requested }, true);
                            if (requested.IsReadOnly)
                            {
                                shell.Logger.LogWarn("Editing requested property is Read only.");
                                return;
                            }
                        }
                        GroupEditingHandlerSync(property);
                    }
                    break;
            }
        }

        /// <summary>
        /// PostEditor commits the pending edit to the record before the group editor receives it.
        /// </summary>
        private void GroupEditingHandlerSync(RegistryProperty property)
        {
            TreeListPropertiesRegistry.PostEditor();
            ((IPropertiesRegistryProvider)((AGInterfaces.IAutoGRAPHShell)shellProvider).PropertiesRegistry).ShowGroupPropertyEditor(elementType, elementGuid, property, true, false);
        }

        /// <summary>
        /// Directory rows keep the default editor on the name column, and directoryEdit on the
        /// others. Plain properties change only the value column, whose editor the repository picks
        /// from the row's type and current value.
        /// </summary>
        private void CustomNodeCellEditHandler(object sender, GetCustomNodeCellEditEventArgs e)
        {
            var tree = (TreeList)sender;
            var row = (RegistryProperty)(tree.GetDataRecordByNode(e.Node));
            if (row == null) return;
            if (row.IsDirectory)
            {
                if (e.Column == TreeListColumnName) return;
                e.RepositoryItem = directoryEdit;
                return;
            }
            if (e.Column != TreeListColumnValueProperties) return;
            e.RepositoryItem = ((RegistryValuePersistentRepository)TreeListPropertiesRegistry.ExternalRepository).GetRepositoryItem(row.type, row.value);
        }

        /// <summary>
        /// Only a change to the type column matters. correctByType lets the record adapt to its new
        /// type, and the focused node is redrawn so the value cell picks up the editor for that
        /// type.
        /// </summary>
        private void TreeListPropertiesRegistry_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (e.Column != TreeListPropertyTypeColumn) return;
            var t = (TreeList)sender;
            var property = (RegistryProperty)t.GetDataRecordByNode(e.Node);
            if (property != null)
                property.correctByType();
            t.RefreshNode(t.FocusedNode);
        }

        private void ColumnEdit_EditValueChanged(object sender, EventArgs e)
        {
            TreeListPropertiesRegistry.PostEditor();
        }

        private void dropDownButtonAdd_Click(object sender, EventArgs e)
        {
            copyPastePopupMenu.InsertButton.PerformClick();
        }

        private void simpleButtonDelete_Click(object sender, EventArgs e)
        {
            copyPastePopupMenu.DeleteButton.PerformClick();
        }

        /// <summary>
        /// Callback given to the value repository, dispatched on button kind. Ellipsis opens the
        /// table editor. Glyph toggles a boolean: Convert.ToBoolean returns false for null, so a
        /// null value becomes true. Right attaches a file for FileLink, Image and Blob properties.
        /// The editor is closed or hidden before the value is written, so it cannot write its old
        /// value back over the new one.
        /// </summary>
        private void RepositoryButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            var selectedNode = (RegistryProperty)TreeListPropertiesRegistry.GetDataRecordByNode(TreeListPropertiesRegistry.FocusedNode);
            if (selectedNode == null)
                return;
            if (e.Button.Kind == ButtonPredefines.Ellipsis)
            {
                TreeListPropertiesRegistry.PostEditor();
                ShowPropertyTableForm(selectedNode);
                return;
            }
            if (e.Button.Kind == ButtonPredefines.Glyph)
            {
                bool state = Convert.ToBoolean(selectedNode.value);
                state = !state;
                TreeListPropertiesRegistry.CloseEditor();
                selectedNode.value = state;
                TreeListPropertiesRegistry.RefreshCell(TreeListPropertiesRegistry.FocusedNode, TreeListColumnValueProperties);
                return;
            }
            if (e.Button.Kind != ButtonPredefines.Right)
                return;
            if (selectedNode.type == PropType.FileLink || selectedNode.type == PropType.Image || selectedNode.type == PropType.Blob)
            {
                TreeListPropertiesRegistry.HideEditor();
                directoryInsertButton_Click(selectedNode);
                TreeListPropertiesRegistry.RefreshNode(TreeListPropertiesRegistry.FocusedNode);
            }
        }

        /// <summary>
        /// Works on a clone of an existing table, or wraps a plain value and comment in a one-entry
        /// table, so cancelling leaves the property untouched. The form size is kept in the
        /// inherited Device view settings and saved whether or not OK is pressed.
        /// </summary>
        private void ShowPropertyTableForm(RegistryProperty property)
        {
            TreeListPropertiesRegistry.HideEditor();
            IAutoGRAPHSettings[] viewSettingsList = AppStartup.AppSettings.propertiesRegistryModule.ShellProvider.GetMySettings(SettingsType.ViewSettings, ElementType.Device, Guid.Empty, InheritType.Inherit);
            ViewSettings viewSettings = (viewSettingsList != null && viewSettingsList.Length >= 1) ? viewSettingsList[0] as ViewSettings : null;
            if (viewSettings == null)
                viewSettings = new ViewSettings();

            PropertyTable table;
            var existingTable = property.value as PropertyTable;
            if (existingTable != null)
                table = (PropertyTable)existingTable.Clone();
            else
            {
                var tableItem = new PropertyTableItem { value = property.value, comment = property.comment };
                table = new PropertyTable(property.type);
                table.addEntry(tableItem);
            }

            var tableForm = new PropertiesRegistryTableForm(shellProvider, elementGuid, elementGuid, table, property.name);
            if (viewSettings.propertyTableFormSize != Size.Empty)
                tableForm.Size = viewSettings.propertyTableFormSize;
            shellProvider.TranslateForm(tableForm);
            if (tableForm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                // Zero entries clear the value and comment. One entry with neither start nor end
                // date is stored as a plain value. Anything else keeps the table, so a single
                // dated entry stays a table.
                int entriesCount = table.Entries.Length;
                if (entriesCount == 0)
                {
                    property.value = null;
                    property.comment = null;
                    property.correctByType();
                }
                else if (entriesCount == 1)
                {
                    var entry = table.Entries[0];
                    if (entry != null && !entry.startDT.HasValue && !entry.endDT.HasValue)
                    {
                        property.value = entry.value;
                        property.comment = entry.comment;
                    }
                    else
                        property.value = table;
                }
                else
                    property.value = table;
                TreeListPropertiesRegistry.RefreshNode(TreeListPropertiesRegistry.FocusedNode);
            }
            viewSettings.propertyTableFormSize = tableForm.Size;
            tableForm.Dispose();
        }

        /// <summary>
        /// Image properties fall to the all-files filter. Blob and Image keep the bytes and the
        /// bare file name, while FileLink keeps only the full path as name. The value is assigned
        /// last, inside the try, so a failed open or read leaves it unchanged.
        /// </summary>
        private void directoryInsertButton_Click(RegistryProperty directory)
        {
            if (directory.type == PropType.Blob)
                openFileDialog1.Filter = "Binary Files (*.bin)|*.bin|All files (*.*)|*.*";
            else if (directory.type == PropType.FileLink)
                openFileDialog1.Filter = "Text Files (*.txt)|*.txt|All files (*.*)|*.*";
            else
                openFileDialog1.Filter = "All files (*.*)|*.*";

            if (openFileDialog1.ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
                return;

            try
            {
                using (Stream fs = openFileDialog1.OpenFile())
                {
                    if (fs.Length > 10 * 1000 * 1000)
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show(this,StrFileTooLarge, StrWarning,MessageBoxButtons.OK,MessageBoxIcon.Warning);
                        return; //Большой файл таак просто и спокойно не втащить в свойства.
                    }
                    var b = new byte[fs.Length];
                    fs.Read(b, 0, b.Length);
                    var data = new RegistryPropertyBinaryData();
                    if (directory.type != PropType.FileLink)
                    {
                        data.content = b;
                        data.name = Path.GetFileName(openFileDialog1.FileName);
                    }
                    else
                        data.name = openFileDialog1.FileName;
                    directory.value = data;
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Applies the copied properties to the other elements selected in the main elements form,
        /// not to this one. Each target's own settings are read without inheritance, starting from
        /// an empty GrpComSettings when none exist. An existing entry with the same id or exact
        /// name is replaced. Example: a target Speed with id a is dropped when a pasted Speed with
        /// id b arrives. Targets without GrpComSettings are skipped.
        /// </summary>
        private void TreeListPaste()
        {
            var propertyItems = CopyPaste<RegistryProperty[]>.Paste(registryPropertyListString).ToList();
            if ((!propertyItems.Any()) || (!(AppStartup.MainForm is ElementsForm)))
                return;
            var elementsForm = (ElementsForm)AppStartup.MainForm;
            var selectedGuids = elementsForm.GetSelectedGuids();
            selectedGuids.Remove(elementGuid); //На всякий случай, чтоб не было дублирования записи.
            foreach (var selectedGuid in selectedGuids)
            {
                var getProperties = ((AGInterfaces.IAutoGRAPHShell)shellProvider).GetMySettings(SettingsType.Settings, elementType, selectedGuid, InheritType.None);
                if (getProperties == null)
                    getProperties = new IAutoGRAPHSettings[] { new GrpComSettings() };
                getProperties = getProperties.CloneObject();
                var firstSetting = getProperties.OfType<GrpComSettings>().FirstOrDefault();
                if (firstSetting == null)
                    continue;

                var properties = firstSetting.properties == null ? new List<RegistryProperty>() : firstSetting.properties.ToList();

                foreach (var property in propertyItems)
                {
                    properties.RemoveAll(p => (p.ID == property.ID) || (p.name == property.name));
                    properties.Add(property);
                }

                firstSetting.properties = properties.OrderBy(p => p.name).ToArray();
                ((AGInterfaces.IAutoGRAPHShell)shellProvider).SetMySettings(getProperties, SettingsType.Settings, elementType, selectedGuid);
            }
        }

        /// <summary>
        /// Swallows every typed character except control characters, letters, digits and
        /// underscore. Control characters stay allowed so keys such as Backspace still reach the
        /// editor.
        /// </summary>
        private void moduleControlPropertiesRegistry_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = (!(char.IsControl(e.KeyChar))) && (!(char.IsLetterOrDigit(e.KeyChar))) && (e.KeyChar != '_');
        }

        /// <summary>
        /// Applies the same character rule to whole new values, such as pasted text. Example: "max
        /// speed" is rejected for its space, and a null value is rejected too.
        /// </summary>
        private void propertyName_EditValueChanging(object sender, ChangingEventArgs e)
        {
            string v = e.NewValue as string;
            e.Cancel = v == null ? true : (!v.All(i => (char.IsControl(i)||char.IsLetterOrDigit(i)||(i == '_'))));
        }

        /// <summary>
        /// Makes the comment popup as wide as the cell editor it opens from.
        /// </summary>
        private void repositoryItemMemoExEditCalib_QueryPopUp(object sender, CancelEventArgs e)
        {
            MemoExEdit edit = (MemoExEdit)sender;
            edit.Properties.PopupFormWidth = edit.Width;
        }

        /// <summary>
        /// Image index -1 means none and 0 is the folder for directories. A property of type value
        /// n uses n + 1, matching the order built in Load. Example: type value 2 uses image 3.
        /// </summary>
        private void TreeListRegistryProperties_GetSelectImage(object sender, GetSelectImageEventArgs e)
        {
            var row = (RegistryProperty)(((TreeList)sender).GetDataRecordByNode(e.Node));
            if (row == null)
            {
                e.NodeImageIndex = -1;
                return;
            }
            if (row.IsDirectory)
            {
                e.NodeImageIndex = 0;
                return;
            }
            int imageIndex = (int)row.type;
            e.NodeImageIndex = imageIndex == -1 ? -1 : imageIndex + 1;
        }

        /// <summary>
        /// A read-only row opens an editor only while Ctrl alone is held; Ctrl with another
        /// modifier still counts as blocked.
        /// </summary>
        private void TreeListPropertiesRegistry_ShowingEditor(object sender, CancelEventArgs e)
        {
            var t = (TreeList)sender;
            if (t.FocusedNode == null) return;
            var property = (RegistryProperty)t.GetDataRecordByNode(t.FocusedNode);
            e.Cancel = (Control.ModifierKeys != Keys.Control) && property.IsReadOnly;
        }

        /// <summary>
        /// For a read-only row opened with Ctrl, the editor stays open only when the mouse is over
        /// its last right-hand button. Only the horizontal position is tested, with a fixed y of 1,
        /// so buttons stay usable while the text stays unchanged.
        /// </summary>
        private void TreeListRegistryProperties_ShownEditor(object sender, EventArgs e)
        {
            var t = (TreeList)sender;
            var r = ((RegistryProperty)t.GetDataRecordByNode(t.FocusedNode)).IsReadOnly;
            if (!r) return;
            ButtonEdit edit = t.ActiveEditor as ButtonEdit;
            if (edit == null) return;

            var mousePosition = t.PointToClient(Control.MousePosition);
            var p = new Point(mousePosition.X - edit.Location.X, 1);
            ButtonEditViewInfo viewInfo = edit.GetViewInfo() as ButtonEditViewInfo;
            if (viewInfo == null) return;
            Rectangle rectangle = viewInfo.RightButtons[viewInfo.RightButtons.Count - 1].Bounds;
            if (!rectangle.Contains(p)) t.CloseEditor();
        }

        /// <summary>
        /// Acts only when no tooltip is already set. In the value column of either tree, a Blob row
        /// holding binary data gets an image supertip. Exceptions, such as content that is not a
        /// readable image, are logged instead of reaching the tooltip controller.
        /// </summary>
        private void toolTipController_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            try
            {
                ToolTipControlInfo info = e.Info;
                if (info != null)
                    return;

                Control sc = e.SelectedControl;
                TreeList t = this.TreeListPropertiesRegistry;

                if (ReferenceEquals(sc, t))
                {
                    TreeListHitInfo hi = this.TreeListPropertiesRegistry.CalcHitInfo(e.ControlMousePosition);
                    if (!ReferenceEquals(hi.Column, TreeListColumnValueProperties))
                        return;
                    if (hi.Node == null)
                        return;
                    var property = (RegistryProperty)(this.TreeListPropertiesRegistry.GetDataRecordByNode(hi.Node));
                    if (property == null || property.type != PropType.Blob)
                        return;
                    if (!(property.value is RegistryPropertyBinaryData))
                        return;
                    RegistryPropertyBinaryData data = property.value as RegistryPropertyBinaryData;
                    e.Info = new ToolTipControlInfo(property, string.Empty);
                    var result = CreateSuperTooltipHandle(data);
                    e.Info.SuperTip = result;
                }
                else
                    if (ReferenceEquals(e.SelectedControl, this.TreeListInheritedPropertiesRegistry))
                    {
                        TreeListHitInfo hi = this.TreeListInheritedPropertiesRegistry.CalcHitInfo(e.ControlMousePosition);
                        if (!ReferenceEquals(hi.Column, this.TreeListColumnInheritedValue))
                            return;
                        if (hi.Node == null)
                            return;
                        var property = (InheritedRegistryProperty)(this.TreeListInheritedPropertiesRegistry.GetDataRecordByNode(hi.Node));
                        if (property == null || property.type != PropType.Blob)
                            return;
                        if (!(property.value is RegistryPropertyBinaryData))
                            return;
                        var data = property.value as RegistryPropertyBinaryData;
                        e.Info = new ToolTipControlInfo(property, string.Empty);
                        var result = CreateSuperTooltipHandle(data);
                        e.Info.SuperTip = result;
                    } else return;
            }
            catch (Exception ex)
            {
                ((AGInterfaces.IAutoGRAPHShell)shellProvider).Logger.LogError("PropertiesRegistryEditor.ToolTip crashed: " + ex.Message);
            }
        }

        /// <summary>
        /// Scales the longer side to 300 pixels and keeps the aspect ratio. Example: 600x200 gives
        /// a ratio of 0.333 and 300x100; 100x400 gives 0.25 and 75x300. The resized copy does not
        /// depend on the stream, so it stays usable after the using block closes it.
        /// </summary>
        private SuperToolTip CreateSuperTooltipHandle(RegistryPropertyBinaryData data)
        {
            SuperToolTip tip = new SuperToolTip();
            SuperToolTipSetupArgs args = new SuperToolTipSetupArgs();
            using (var ms = new MemoryStream(data.content))
            {
                Bitmap bit = new Bitmap(ms);
                Size size;
                if (bit.Width > bit.Height)
                {
                    double ratio = (double)bit.Height / (double)bit.Width;
                    if (ratio == 0) ratio = 1;
                    size = new Size(300, (int)(300 * ratio));
                }
                else
                {
                    double dratio = (double)bit.Width / (double)bit.Height;
                    if (dratio == 0) dratio = 1;
                    size = new Size((int)(300 * dratio), 300);
                }
                bit = new Bitmap(bit, size);
                args.Contents.Image = bit;
                if (data.name != string.Empty)
                {
                    args.ShowFooterSeparator = true;
                    args.Footer.Font = new System.Drawing.Font("Tahoma", 12F);
                    args.Footer.Text = data.name;
                }
                tip.Setup(args);
                return tip;
            }
        }

        /// <summary>
        /// Same index scheme as the upper tree: -1 none, 0 folder, type value plus one.
        /// </summary>
        private void TreeListInheritedPropertiesRegistry_GetSelectImage(object sender, GetSelectImageEventArgs e)
        {
            var row = (InheritedRegistryProperty)(((TreeList)sender).GetDataRecordByNode(e.Node));
            if (row == null)
            {
                e.NodeImageIndex = -1;
                return;
            }
            if (row.IsDirectory)
            {
                e.NodeImageIndex = 0;
                return;
            }
            int imageIndex = (int)row.type;
            e.NodeImageIndex = imageIndex == -1 ? -1 : imageIndex + 1;
        }

        /// <summary>
        /// Mirrors CustomNodeCellEditHandler for the non-editable inherited tree. The editors only
        /// shape the display, and they come from the upper tree's repository, so Load must have
        /// run.
        /// </summary>
        private void TreeListInheritedPropertiesRegistry_CustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e)
        {
            var row = (InheritedRegistryProperty)(((TreeList)sender).GetDataRecordByNode(e.Node));
            if (row == null) return;
            if (row.IsDirectory)
            {
                if (e.Column == TreeListColumnInheritedName) return;
                e.RepositoryItem = directoryEdit;
                return;
            }
            if (e.Column != TreeListColumnInheritedValue) return;
            e.RepositoryItem = ((RegistryValuePersistentRepository)TreeListPropertiesRegistry.ExternalRepository).GetRepositoryItem(row.type, row.value);
        }

        /// <summary>
        /// Crossed names are struck through and also grayed unless selected, which keeps selected
        /// text readable. The Source column draws the source element's icon and name instead of its
        /// id. A group uses the group icon with the element image overlaid. Example: with a scale
        /// of 0.5 the overlay is 13x13 at Left+1, Top+2. The locks stop two draws from using one
        /// shared Image at the same time.
        /// </summary>
        private void TreeListInheritedPropertiesRegistry_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            if (ReferenceEquals(e.Column, TreeListColumnInheritedName))
            {
                var crossedRow = TreeListInheritedPropertiesRegistry.GetDataRecordByNode(e.Node) as InheritedRegistryProperty;
                if (crossedRow == null || !crossedRow.Cross)
                    return;
                e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Strikeout);
                if (e.Node.Selected)
                    return;
                e.Appearance.ForeColor = Color.Gray;
                return;
            }
            if (!ReferenceEquals(e.Column, TreeListColumnInheritedSource))
                return;
            var row = TreeListInheritedPropertiesRegistry.GetDataRecordByNode(e.Node) as InheritedRegistryProperty;
            if (row == null)
                return;
            ElementTreeViewNode element;
            if (!elements.TryGetValue(row.ParentElementGuid, out element))
                return;

            var images = AppStartup.AppSettings.GetModuleImages(elementType)[1].ToDEImageCollection();
            var imageAttributes = new ImageAttributes();
            var s = element.Name;
            var gLayout = e.Graphics.MeasureString(s, e.Appearance.Font);
            Image image = images.Images[element.ImageIndex];
            switch (element.Type)
            {
                case GroupNodeType.Group:
                    {
                        var groupImage = images.Images["styles-list-icon"];
                        if (groupImage == null)
                            break;
                        lock (groupImage)
                        {
                            e.Graphics.DrawImage(groupImage, new Rectangle(e.Bounds.Left, e.Bounds.Top, 16, 16)
                                , 0, 0, groupImage.Width, groupImage.Height, GraphicsUnit.Pixel);
                            if (image != null)
                            {
                                lock (image)
                                {
                                    float overlayScale = 0.5f;
                                    imageAttributes.SetColorMatrix(element.hue.getColorMatrix());
                                    e.Graphics.DrawImage(
                                        image,
                                        new Rectangle(
                                            (int)(e.Bounds.Left + 3f * overlayScale),
                                            (int)(e.Bounds.Top + 5f * overlayScale),
                                            (int)(16f - 6f * overlayScale),
                                            (int)(16f - 6f * overlayScale)),
                                        0,
                                        0,
                                        image.Width,
                                        image.Height,
                                        GraphicsUnit.Pixel,
                                        imageAttributes);
                                }
                            }
                        }
                    }
                    break;
                case GroupNodeType.Element:
                    if (image == null)
                        break;
                    lock (image)
                    {
                        imageAttributes.SetColorMatrix(element.hue.getColorMatrix());
                        e.Graphics.DrawImage(image, new Rectangle(e.Bounds.Left, e.Bounds.Top, 16, 16)
                            , 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, imageAttributes);
                    }
                    break;
            }
            // Text starts 16 pixels right when an element image exists and is centered vertically.
            // Example: a cell 20 high with text 13 high starts 3.5 pixels down.
            e.Graphics.DrawString(element.Name, e.Appearance.Font,
                e.Appearance.GetForeBrush(e.Cache),
                new RectangleF(
                    e.Bounds.Left + ((image != null) ? 16 : 0),
                    e.Bounds.Top + ((e.Bounds.Height - gLayout.Height) / 2),
                    e.Bounds.Width - ((image != null) ? 16 : 0),
                    gLayout.Height));
        }

        /// <summary>
        /// Adds every descendant of cat to the selection, depth first.
        /// </summary>
        private void CollapseCat(TreeListNode cat)
        {
            foreach (TreeListNode item in cat.Nodes)
            {
                TreeListInheritedPropertiesRegistry.SelectNode(item);
                if (item.Nodes.Count > 0)
                    CollapseCat(item);
            }
        }

        /// <summary>
        /// Widens the selection to the descendants of each selected row, so Override also covers
        /// directory contents. Override is enabled if at least one selected row is not crossed.
        /// </summary>
        private void popupMenuInheritedSettings_BeforePopup(object sender, CancelEventArgs e)
        {
            TreeListNode[] selectedRows = TreeListInheritedPropertiesRegistry.Selection.ToArray();
            TreeListInheritedPropertiesRegistry.Selection.Clear();
            foreach (var selectedRow in selectedRows)
            {
                TreeListInheritedPropertiesRegistry.SelectNode(selectedRow);
                CollapseCat(selectedRow);
            }

            foreach (var level in TreeListInheritedPropertiesRegistry.Selection)
            {
                if (!((InheritedRegistryProperty)TreeListInheritedPropertiesRegistry.GetDataRecordByNode(level)).Cross)
                {
                    barButtonItemInheritedOverride.Enabled = true;
                    return;
                }
            }
            barButtonItemInheritedOverride.Enabled = false;
        }

        /// <summary>
        /// Copies selected inherited rows into the own list with new ids. Rows already present by
        /// name, crossed or read-only are skipped. Adding the name before properties.Add keeps the
        /// set size equal to the list count, so properties_ListChanged does not rebuild it, and
        /// Cross is set here instead.
        /// </summary>
        private void InternalBarButtonItem1_ItemClick(object sender, ItemClickEventArgs e)
        {
            bool refresh = false;
            foreach (TreeListNode node in TreeListInheritedPropertiesRegistry.Selection)
            {
                var p = (InheritedRegistryProperty)TreeListInheritedPropertiesRegistry.GetDataRecordByNode(node);
                if (editingGroupPropertyNames.Contains(p.name.ToUpper()) || p.Cross || p.Property.IsReadOnly)
                    continue;
                editingGroupPropertyNames.Add(p.name.ToUpper());

                var property = p.Property.CloneObject();
                property.ID = Guid.NewGuid();
                Guid parentId = Guid.Empty;
                // A copy is nested only if an own directory with the exact parent name exists when
                // it is processed; otherwise it goes to the root.
                if (p.ParentID != Guid.Empty)
                {
                    var parentDirectory = inheritedProperties.FirstOrDefault(c => c.IsDirectory && c.ID == p.ParentID);
                    var parentName = parentDirectory == null ? null : parentDirectory.name;
                    if (!string.IsNullOrEmpty(parentName))
                    {
                        var localDirectory = properties.FirstOrDefault(c => c.IsDirectory && c.name == parentName);
                        parentId = localDirectory == null ? Guid.Empty : localDirectory.ID;
                    }
                }
                property.ParentID = parentId;
                properties.Add(property);
                refresh = true;
                p.Cross = true;
            }
            if (refresh)
            {
                TreeListInheritedPropertiesRegistry.RefreshDataSource();
                TreeListPropertiesRegistry.RefreshDataSource();
            }
        }

        /// <summary>
        /// Opens the group editor for the element the inherited property comes from, not for the
        /// element being edited.
        /// </summary>
        private void TreeListInheritedPropertiesRegistry_DoubleClick(object sender, EventArgs e)
        {
            var mouseArgs = e as DXMouseEventArgs;
            if (mouseArgs == null)
                return;
            TreeListHitInfo hi = TreeListInheritedPropertiesRegistry.CalcHitInfo(mouseArgs.Location);
            if (hi.Node == null)
                return;
            var row = TreeListInheritedPropertiesRegistry.GetDataRecordByNode(hi.Node) as InheritedRegistryProperty;
            if (row == null)
                return;
            var property = row.Property;
            if (property != null)
                ((IPropertiesRegistryProvider)((AGInterfaces.IAutoGRAPHShell)shellProvider).PropertiesRegistry).ShowGroupPropertyEditor(elementType, row.ParentElementGuid, property, true, false);
        }

        /// <summary>
        /// Handles custom sorting in both trees. Two strings are ordered by NumCompare, and any
        /// other pair keeps the tree's default result.
        /// </summary>
        private void TreeListNodeColumn_AfterSorting(object sender, CompareNodeValuesEventArgs e)
        {
            var v1 = e.NodeValue1 as string;
            if (v1 == null) return;
            var v2 = e.NodeValue2 as string;
            if (v2 == null) return;

            e.Result = StringExtenders.NumCompare(v1, v2);
        }

        /// <summary>
        /// Strikes through a crossed row at its vertical middle, starting after the indent.
        /// Example: level 1 with Left 0 starts at x 16; Top 20 and Bottom 39 give middle 29 by
        /// integer division.
        /// </summary>
        private void TreeListInheritedPropertiesRegistry_CustomDrawRow(object sender, CustomDrawRowEventArgs e)
        {
            bool cross = ((InheritedRegistryProperty)TreeListInheritedPropertiesRegistry.GetDataRecordByNode(e.RowInfo.Node)).Cross;
            if (!cross)
                return;

            float middle;
            Rectangle rect = e.Bounds;
            middle = (rect.Top + rect.Bottom) / 2;

            e.Graphics.DrawLine(
                                    e.Appearance.GetForePen(e.Cache),
                                    e.RowInfo.Node.Level * 16 + e.Bounds.Left,
                                    middle,
                                    e.Bounds.Right,
                                    middle);
        }

        /// <summary>
        /// Disposes the designer container and its components before the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout: the own-properties tree above a splitter and the read-only
        /// inherited tree below it. Most event handlers are attached here, while the Add and Delete
        /// clicks and the type editor's change handler are attached in Load. The name editor's two
        /// buttons are created in the order that Load's index-based tooltips expect.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PropertiesRegistryGrpComOptSheet));
            this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barButtonItemInheritedOverride = new DevExpress.XtraBars.BarButtonItem();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.TreeListPropertiesRegistry = new DevExpress.XtraTreeList.TreeList();
            this.TreeListColumnName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repositoryItemButtonEditName = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.TreeListPropertyTypeColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.TreeListColumnValueProperties = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.TreeListColumnComment = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repositoryItemMemoExEditComment = new DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit();
            this.xtraImageCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.groupControlProperties = new DevExpress.XtraEditors.GroupControl();
            this.panelControlButtons = new DevExpress.XtraEditors.PanelControl();
            this.simpleButtonDelete = new DevExpress.XtraEditors.SimpleButton();
            this.dropDownButtonAdd = new DevExpress.XtraEditors.DropDownButton();
            this.groupControlInherited = new DevExpress.XtraEditors.GroupControl();
            this.TreeListInheritedPropertiesRegistry = new DevExpress.XtraTreeList.TreeList();
            this.TreeListColumnInheritedName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.TreeListColumnInheritedType = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.TreeListColumnInheritedValue = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.TreeListColumnInheritedComment = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.TreeListColumnInheritedSource = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.layoutControlGroupRoot = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemInherited = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemProperties = new DevExpress.XtraLayout.LayoutControlItem();
            this.splitterItem = new DevExpress.XtraLayout.SplitterItem();
            this.popupMenuInheritedSettings = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TreeListPropertiesRegistry)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoExEditComment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraImageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlProperties)).BeginInit();
            this.groupControlProperties.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlButtons)).BeginInit();
            this.panelControlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlInherited)).BeginInit();
            this.groupControlInherited.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TreeListInheritedPropertiesRegistry)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupRoot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemInherited)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuInheritedSettings)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItemInheritedOverride});
            this.barManager1.MaxItemId = 7;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new System.Drawing.Size(654, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 470);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new System.Drawing.Size(654, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 470);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(654, 0);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 470);
            // 
            // barButtonItemInheritedOverride
            // 
            this.barButtonItemInheritedOverride.Caption = "Override";
            this.barButtonItemInheritedOverride.Id = 6;
            this.barButtonItemInheritedOverride.Name = "barButtonItemInheritedOverride";
            this.barButtonItemInheritedOverride.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.InternalBarButtonItem1_ItemClick);
            // 
            // TreeListPropertiesRegistry
            // 
            this.TreeListPropertiesRegistry.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.TreeListPropertiesRegistry.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.TreeListPropertiesRegistry.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.TreeListColumnName,
            this.TreeListPropertyTypeColumn,
            this.TreeListColumnValueProperties,
            this.TreeListColumnComment});
            this.TreeListPropertiesRegistry.Cursor = System.Windows.Forms.Cursors.Default;
            this.TreeListPropertiesRegistry.DataSource = null;
            this.TreeListPropertiesRegistry.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TreeListPropertiesRegistry.Location = new System.Drawing.Point(2, 20);
            this.TreeListPropertiesRegistry.Name = "TreeListPropertiesRegistry";
            this.TreeListPropertiesRegistry.OptionsBehavior.EditorShowMode = DevExpress.XtraTreeList.TreeListEditorShowMode.MouseDownFocused;
            this.TreeListPropertiesRegistry.OptionsCustomization.AllowColumnMoving = false;
            this.TreeListPropertiesRegistry.OptionsCustomization.AllowQuickHideColumns = false;
            this.TreeListPropertiesRegistry.OptionsDragAndDrop.DragNodesMode = DevExpress.XtraTreeList.DragNodesMode.Single;
            this.TreeListPropertiesRegistry.OptionsDragAndDrop.DropNodesMode = DevExpress.XtraTreeList.DropNodesMode.Standard;
            this.TreeListPropertiesRegistry.OptionsMenu.EnableColumnMenu = false;
            this.TreeListPropertiesRegistry.OptionsMenu.EnableFooterMenu = false;
            this.TreeListPropertiesRegistry.OptionsMenu.ShowAutoFilterRowItem = false;
            this.TreeListPropertiesRegistry.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.TreeListPropertiesRegistry.OptionsSelection.MultiSelect = true;
            this.TreeListPropertiesRegistry.OptionsSelection.SelectNodesOnRightClick = true;
            this.TreeListPropertiesRegistry.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            this.TreeListPropertiesRegistry.OptionsView.ShowHorzLines = false;
            this.TreeListPropertiesRegistry.OptionsView.ShowIndicator = false;
            this.TreeListPropertiesRegistry.OptionsView.ShowVertLines = false;
            this.TreeListPropertiesRegistry.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemButtonEditName,
            this.repositoryItemMemoExEditComment});
            this.TreeListPropertiesRegistry.SelectImageList = this.xtraImageCollection;
            this.TreeListPropertiesRegistry.Size = new System.Drawing.Size(646, 177);
            this.TreeListPropertiesRegistry.TabIndex = 5;
            this.TreeListPropertiesRegistry.ToolTipController = this.toolTipController;
            this.TreeListPropertiesRegistry.CompareNodeValues += new DevExpress.XtraTreeList.CompareNodeValuesEventHandler(this.TreeListNodeColumn_AfterSorting);
            this.TreeListPropertiesRegistry.GetSelectImage += new DevExpress.XtraTreeList.GetSelectImageEventHandler(this.TreeListRegistryProperties_GetSelectImage);
            this.TreeListPropertiesRegistry.CustomNodeCellEdit += new DevExpress.XtraTreeList.GetCustomNodeCellEditEventHandler(this.CustomNodeCellEditHandler);
            this.TreeListPropertiesRegistry.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.ValidatingEditorHandler);
            this.TreeListPropertiesRegistry.ShownEditor += new System.EventHandler(this.TreeListRegistryProperties_ShownEditor);
            this.TreeListPropertiesRegistry.CellValueChanged += new DevExpress.XtraTreeList.CellValueChangedEventHandler(this.TreeListPropertiesRegistry_CellValueChanged);
            this.TreeListPropertiesRegistry.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.TreeListPropertiesRegistry_ShowingEditor);
            // 
            // TreeListColumnName
            // 
            this.TreeListColumnName.Caption = "Name";
            this.TreeListColumnName.ColumnEdit = this.repositoryItemButtonEditName;
            this.TreeListColumnName.FieldName = "name";
            this.TreeListColumnName.MinWidth = 34;
            this.TreeListColumnName.Name = "TreeListColumnName";
            this.TreeListColumnName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.TreeListColumnName.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.TreeListColumnName.Visible = true;
            this.TreeListColumnName.VisibleIndex = 0;
            this.TreeListColumnName.Width = 246;
            // 
            // repositoryItemButtonEditName
            // 
            this.repositoryItemButtonEditName.AutoHeight = false;
            this.repositoryItemButtonEditName.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.repositoryItemButtonEditName.Name = "repositoryItemButtonEditName";
            this.repositoryItemButtonEditName.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.TreeListRepositoryItemButtonEditProcessViewButton_Click);
            this.repositoryItemButtonEditName.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.propertyName_EditValueChanging);
            this.repositoryItemButtonEditName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.moduleControlPropertiesRegistry_KeyPress);
            // 
            // TreeListPropertyTypeColumn
            // 
            this.TreeListPropertyTypeColumn.Caption = "Type";
            this.TreeListPropertyTypeColumn.FieldName = "type";
            this.TreeListPropertyTypeColumn.Name = "TreeListPropertyTypeColumn";
            this.TreeListPropertyTypeColumn.Visible = true;
            this.TreeListPropertyTypeColumn.VisibleIndex = 1;
            this.TreeListPropertyTypeColumn.Width = 98;
            // 
            // TreeListColumnValueProperties
            // 
            this.TreeListColumnValueProperties.Caption = "Value";
            this.TreeListColumnValueProperties.FieldName = "value";
            this.TreeListColumnValueProperties.Name = "TreeListColumnValueProperties";
            this.TreeListColumnValueProperties.Visible = true;
            this.TreeListColumnValueProperties.VisibleIndex = 2;
            this.TreeListColumnValueProperties.Width = 176;
            // 
            // TreeListColumnComment
            // 
            this.TreeListColumnComment.Caption = "Comment";
            this.TreeListColumnComment.ColumnEdit = this.repositoryItemMemoExEditComment;
            this.TreeListColumnComment.FieldName = "comment";
            this.TreeListColumnComment.Name = "TreeListColumnComment";
            this.TreeListColumnComment.Visible = true;
            this.TreeListColumnComment.VisibleIndex = 3;
            this.TreeListColumnComment.Width = 128;
            // 
            // repositoryItemMemoExEditComment
            // 
            this.repositoryItemMemoExEditComment.AutoHeight = false;
            this.repositoryItemMemoExEditComment.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemMemoExEditComment.Name = "repositoryItemMemoExEditComment";
            this.repositoryItemMemoExEditComment.PopupFormMinSize = new System.Drawing.Size(10, 10);
            this.repositoryItemMemoExEditComment.ShowIcon = false;
            this.repositoryItemMemoExEditComment.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.repositoryItemMemoExEditCalib_QueryPopUp);
            // 
            // xtraImageCollection
            // 
            this.xtraImageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("xtraImageCollection.ImageStream")));
            this.xtraImageCollection.Images.SetKeyName(0, "folder");
            // 
            // toolTipController
            // 
            this.toolTipController.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            this.toolTipController.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.toolTipController_GetActiveObjectInfo);
            // 
            // layoutControl
            // 
            this.layoutControl.AllowCustomization = false;
            this.layoutControl.Controls.Add(this.groupControlProperties);
            this.layoutControl.Controls.Add(this.groupControlInherited);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(0, 0);
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(3076, 257, 650, 592);
            this.layoutControl.Root = this.layoutControlGroupRoot;
            this.layoutControl.Size = new System.Drawing.Size(654, 470);
            this.layoutControl.TabIndex = 10;
            // 
            // groupControlProperties
            // 
            this.groupControlProperties.Controls.Add(this.TreeListPropertiesRegistry);
            this.groupControlProperties.Controls.Add(this.panelControlButtons);
            this.groupControlProperties.Location = new System.Drawing.Point(2, 2);
            this.groupControlProperties.MinimumSize = new System.Drawing.Size(650, 130);
            this.groupControlProperties.Name = "groupControlProperties";
            this.groupControlProperties.Size = new System.Drawing.Size(650, 230);
            this.groupControlProperties.TabIndex = 10;
            this.groupControlProperties.Text = "Properties";
            // 
            // panelControlButtons
            // 
            this.panelControlButtons.Controls.Add(this.simpleButtonDelete);
            this.panelControlButtons.Controls.Add(this.dropDownButtonAdd);
            this.panelControlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControlButtons.Location = new System.Drawing.Point(2, 197);
            this.panelControlButtons.Name = "panelControlButtons";
            this.panelControlButtons.Size = new System.Drawing.Size(646, 31);
            this.panelControlButtons.TabIndex = 11;
            // 
            // simpleButtonDelete
            // 
            this.simpleButtonDelete.Location = new System.Drawing.Point(111, 5);
            this.simpleButtonDelete.Name = "simpleButtonDelete";
            this.simpleButtonDelete.Size = new System.Drawing.Size(100, 22);
            this.simpleButtonDelete.TabIndex = 7;
            this.simpleButtonDelete.Text = "Delete";
            // 
            // dropDownButtonAdd
            // 
            this.dropDownButtonAdd.Location = new System.Drawing.Point(5, 5);
            this.dropDownButtonAdd.MenuManager = this.barManager1;
            this.dropDownButtonAdd.Name = "dropDownButtonAdd";
            this.dropDownButtonAdd.Size = new System.Drawing.Size(100, 22);
            this.dropDownButtonAdd.TabIndex = 8;
            this.dropDownButtonAdd.Text = "Add";
            // 
            // groupControlInherited
            // 
            this.groupControlInherited.Controls.Add(this.TreeListInheritedPropertiesRegistry);
            this.groupControlInherited.Location = new System.Drawing.Point(2, 241);
            this.groupControlInherited.MinimumSize = new System.Drawing.Size(650, 130);
            this.groupControlInherited.Name = "groupControlInherited";
            this.groupControlInherited.Size = new System.Drawing.Size(650, 227);
            this.groupControlInherited.TabIndex = 9;
            this.groupControlInherited.Text = "Inherited properties";
            // 
            // TreeListInheritedPropertiesRegistry
            // 
            this.TreeListInheritedPropertiesRegistry.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.TreeListInheritedPropertiesRegistry.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.TreeListInheritedPropertiesRegistry.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.TreeListColumnInheritedName,
            this.TreeListColumnInheritedType,
            this.TreeListColumnInheritedValue,
            this.TreeListColumnInheritedComment,
            this.TreeListColumnInheritedSource});
            this.TreeListInheritedPropertiesRegistry.Cursor = System.Windows.Forms.Cursors.Default;
            this.TreeListInheritedPropertiesRegistry.DataSource = null;
            this.TreeListInheritedPropertiesRegistry.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TreeListInheritedPropertiesRegistry.Location = new System.Drawing.Point(2, 20);
            this.TreeListInheritedPropertiesRegistry.Name = "TreeListInheritedPropertiesRegistry";
            this.TreeListInheritedPropertiesRegistry.OptionsBehavior.Editable = false;
            this.TreeListInheritedPropertiesRegistry.OptionsBehavior.EditorShowMode = DevExpress.XtraTreeList.TreeListEditorShowMode.MouseDownFocused;
            this.TreeListInheritedPropertiesRegistry.OptionsCustomization.AllowColumnMoving = false;
            this.TreeListInheritedPropertiesRegistry.OptionsCustomization.AllowQuickHideColumns = false;
            this.TreeListInheritedPropertiesRegistry.OptionsMenu.EnableColumnMenu = false;
            this.TreeListInheritedPropertiesRegistry.OptionsMenu.EnableFooterMenu = false;
            this.TreeListInheritedPropertiesRegistry.OptionsMenu.ShowAutoFilterRowItem = false;
            this.TreeListInheritedPropertiesRegistry.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.TreeListInheritedPropertiesRegistry.OptionsSelection.MultiSelect = true;
            this.TreeListInheritedPropertiesRegistry.OptionsSelection.SelectNodesOnRightClick = true;
            this.TreeListInheritedPropertiesRegistry.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            this.TreeListInheritedPropertiesRegistry.OptionsView.ShowHorzLines = false;
            this.TreeListInheritedPropertiesRegistry.OptionsView.ShowIndicator = false;
            this.TreeListInheritedPropertiesRegistry.OptionsView.ShowVertLines = false;
            this.TreeListInheritedPropertiesRegistry.SelectImageList = this.xtraImageCollection;
            this.TreeListInheritedPropertiesRegistry.Size = new System.Drawing.Size(646, 205);
            this.TreeListInheritedPropertiesRegistry.TabIndex = 6;
            this.TreeListInheritedPropertiesRegistry.ToolTipController = this.toolTipController;
            this.TreeListInheritedPropertiesRegistry.CompareNodeValues += new DevExpress.XtraTreeList.CompareNodeValuesEventHandler(this.TreeListNodeColumn_AfterSorting);
            this.TreeListInheritedPropertiesRegistry.GetSelectImage += new DevExpress.XtraTreeList.GetSelectImageEventHandler(this.TreeListInheritedPropertiesRegistry_GetSelectImage);
            this.TreeListInheritedPropertiesRegistry.CustomNodeCellEdit += new DevExpress.XtraTreeList.GetCustomNodeCellEditEventHandler(this.TreeListInheritedPropertiesRegistry_CustomNodeCellEdit);
            this.TreeListInheritedPropertiesRegistry.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.TreeListInheritedPropertiesRegistry_CustomDrawNodeCell);
            this.TreeListInheritedPropertiesRegistry.CustomDrawRow += new DevExpress.XtraTreeList.CustomDrawRowEventHandler(this.TreeListInheritedPropertiesRegistry_CustomDrawRow);
            this.TreeListInheritedPropertiesRegistry.DoubleClick += new System.EventHandler(this.TreeListInheritedPropertiesRegistry_DoubleClick);
            // 
            // TreeListColumnInheritedName
            // 
            this.TreeListColumnInheritedName.Caption = "Name";
            this.TreeListColumnInheritedName.FieldName = "name";
            this.TreeListColumnInheritedName.MinWidth = 34;
            this.TreeListColumnInheritedName.Name = "TreeListColumnInheritedName";
            this.TreeListColumnInheritedName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.TreeListColumnInheritedName.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.TreeListColumnInheritedName.Visible = true;
            this.TreeListColumnInheritedName.VisibleIndex = 0;
            this.TreeListColumnInheritedName.Width = 211;
            // 
            // TreeListColumnInheritedType
            // 
            this.TreeListColumnInheritedType.Caption = "Type";
            this.TreeListColumnInheritedType.FieldName = "type";
            this.TreeListColumnInheritedType.Name = "TreeListColumnInheritedType";
            this.TreeListColumnInheritedType.Visible = true;
            this.TreeListColumnInheritedType.VisibleIndex = 1;
            this.TreeListColumnInheritedType.Width = 67;
            // 
            // TreeListColumnInheritedValue
            // 
            this.TreeListColumnInheritedValue.Caption = "Value";
            this.TreeListColumnInheritedValue.FieldName = "value";
            this.TreeListColumnInheritedValue.Name = "TreeListColumnInheritedValue";
            this.TreeListColumnInheritedValue.Visible = true;
            this.TreeListColumnInheritedValue.VisibleIndex = 2;
            this.TreeListColumnInheritedValue.Width = 151;
            // 
            // TreeListColumnInheritedComment
            // 
            this.TreeListColumnInheritedComment.Caption = "Comment";
            this.TreeListColumnInheritedComment.FieldName = "comment";
            this.TreeListColumnInheritedComment.Name = "TreeListColumnInheritedComment";
            this.TreeListColumnInheritedComment.Visible = true;
            this.TreeListColumnInheritedComment.VisibleIndex = 3;
            this.TreeListColumnInheritedComment.Width = 111;
            // 
            // TreeListColumnInheritedSource
            // 
            this.TreeListColumnInheritedSource.Caption = "Source";
            this.TreeListColumnInheritedSource.FieldName = "ParentElementGuid";
            this.TreeListColumnInheritedSource.Name = "TreeListColumnInheritedSource";
            this.TreeListColumnInheritedSource.Visible = true;
            this.TreeListColumnInheritedSource.VisibleIndex = 4;
            this.TreeListColumnInheritedSource.Width = 104;
            // 
            // layoutControlGroupRoot
            // 
            this.layoutControlGroupRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroupRoot.GroupBordersVisible = false;
            this.layoutControlGroupRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemInherited,
            this.layoutControlItemProperties,
            this.splitterItem});
            this.layoutControlGroupRoot.Name = "layoutControlGroupRoot";
            this.layoutControlGroupRoot.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroupRoot.Size = new System.Drawing.Size(654, 470);
            this.layoutControlGroupRoot.TextVisible = false;
            // 
            // layoutControlItemInherited
            // 
            this.layoutControlItemInherited.Control = this.groupControlInherited;
            this.layoutControlItemInherited.Location = new System.Drawing.Point(0, 239);
            this.layoutControlItemInherited.Name = "layoutControlItemInherited";
            this.layoutControlItemInherited.Size = new System.Drawing.Size(654, 231);
            this.layoutControlItemInherited.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemInherited.TextVisible = false;
            // 
            // layoutControlItemProperties
            // 
            this.layoutControlItemProperties.Control = this.groupControlProperties;
            this.layoutControlItemProperties.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemProperties.Name = "layoutControlItemProperties";
            this.layoutControlItemProperties.Size = new System.Drawing.Size(654, 234);
            this.layoutControlItemProperties.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemProperties.TextVisible = false;
            // 
            // splitterItem
            // 
            this.splitterItem.AllowHotTrack = true;
            this.splitterItem.Location = new System.Drawing.Point(0, 234);
            this.splitterItem.Name = "splitterItem";
            this.splitterItem.Size = new System.Drawing.Size(654, 5);
            // 
            // popupMenuInheritedSettings
            // 
            this.popupMenuInheritedSettings.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemInheritedOverride)});
            this.popupMenuInheritedSettings.Manager = this.barManager1;
            this.popupMenuInheritedSettings.Name = "popupMenuInheritedSettings";
            this.popupMenuInheritedSettings.BeforePopup += new System.ComponentModel.CancelEventHandler(this.popupMenuInheritedSettings_BeforePopup);
            // 
            // PropertiesRegistryGrpComOptSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "PropertiesRegistryGrpComOptSheet";
            this.Size = new System.Drawing.Size(654, 470);
            this.Text = "Properties registry";
            this.SetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.moduleControl1_SetControlSettings);
            this.GetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.moduleControl1_GetControlSettings);
            this.Load += new System.EventHandler(this.PropertiesRegistryRegistryValueEditor_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TreeListPropertiesRegistry)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoExEditComment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraImageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControlProperties)).EndInit();
            this.groupControlProperties.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlButtons)).EndInit();
            this.panelControlButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControlInherited)).EndInit();
            this.groupControlInherited.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TreeListInheritedPropertiesRegistry)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupRoot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemInherited)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuInheritedSettings)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.BindingSource bindingSource;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        /// <summary>
        /// Shared file dialog; directoryInsertButton_Click resets its filter on every use.
        /// </summary>
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        /// <summary>
        /// Editable tree bound to properties; its ExternalRepository supplies the value editors for
        /// both trees.
        /// </summary>
        private DevExpress.XtraTreeList.TreeList TreeListPropertiesRegistry;
        private DevExpress.XtraTreeList.Columns.TreeListColumn TreeListColumnName;
        private DevExpress.XtraTreeList.Columns.TreeListColumn TreeListPropertyTypeColumn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn TreeListColumnValueProperties;
        private DevExpress.XtraTreeList.Columns.TreeListColumn TreeListColumnComment;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEditName;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit repositoryItemMemoExEditComment;
        /// <summary>
        /// Holds the "folder" image at index 0 from resources, with type images appended in Load.
        /// </summary>
        private DevExpress.Utils.ImageCollection xtraImageCollection;
        private DevExpress.XtraLayout.LayoutControl layoutControl;
        private DevExpress.XtraEditors.DropDownButton dropDownButtonAdd;
        private DevExpress.XtraEditors.SimpleButton simpleButtonDelete;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupRoot;
        private DevExpress.Utils.ToolTipController toolTipController;
        private DevExpress.XtraEditors.GroupControl groupControlInherited;
        private DevExpress.XtraEditors.PanelControl panelControlButtons;
        private DevExpress.XtraEditors.GroupControl groupControlProperties;
        /// <summary>
        /// Read-only tree bound to inheritedProperties, showing crossed rows for overridden names.
        /// </summary>
        private DevExpress.XtraTreeList.TreeList TreeListInheritedPropertiesRegistry;
        private DevExpress.XtraTreeList.Columns.TreeListColumn TreeListColumnInheritedType;
        private DevExpress.XtraTreeList.Columns.TreeListColumn TreeListColumnInheritedValue;
        private DevExpress.XtraTreeList.Columns.TreeListColumn TreeListColumnInheritedComment;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemProperties;
        private DevExpress.XtraLayout.SplitterItem splitterItem;
        private DevExpress.XtraTreeList.Columns.TreeListColumn TreeListColumnInheritedName;
        private DevExpress.XtraTreeList.Columns.TreeListColumn TreeListColumnInheritedSource;
        /// <summary>
        /// Attached as the inherited tree's context menu at the end of GetControlSettings.
        /// </summary>
        private DevExpress.XtraBars.PopupMenu popupMenuInheritedSettings;
        /// <summary>
        /// Copies the selected inherited rows into the own list; BeforePopup enables or disables
        /// it.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem barButtonItemInheritedOverride;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemInherited;
    }
}
