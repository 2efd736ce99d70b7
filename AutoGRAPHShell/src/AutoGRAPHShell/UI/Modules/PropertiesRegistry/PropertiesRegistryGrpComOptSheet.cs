/*
 * Edits one element's registry properties (name, type, value and comment, optionally nested under
 * directory entries) in the upper tree and shows, read-only in the lower tree, the properties
 * defined by the element's ancestors. The settings handler that receives the element's settings
 * walks the element's ancestor chain, fills propertyList with the element's own entries and builds
 * the inherited rows. The Load handler then binds both trees and installs the editors, and the
 * other settings handler writes the list back sorted by name. allIDs holds the upper-cased names
 * of the element's own entries and decides which inherited rows are crossed out. The list-change
 * handler, the name validator and the override action keep it in step. Load reads elementGuid,
 * focusedPropertyName and _copyPastePopupMenu, so those only take effect if the settings have been
 * received before Load runs.
 */
using AGInterfaces;
using AGInterfaces.Extenders;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using AGInterfaces.UI;
using DevExpress.Utils;
using AutoGRAPHShell.UI.Classes;
using AutoGRAPHShell.Modules.PropertiesRegistry;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.Classes;
using DevExpress.XtraTreeList;
using DevExpress.XtraEditors;

namespace AutoGRAPHShell.UI.Modules.PropertiesRegistry
{
    using DevExpress.Utils.Menu;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors.Container;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraEditors.ViewInfo;
    using DevExpress.XtraLayout;
    using DevExpress.XtraLayout.Utils;
    using DevExpress.XtraTreeList.Columns;
    using DevExpress.XtraTreeList.Nodes;
    using System.Drawing.Drawing2D;

    public partial class PropertiesRegistryGrpComOptSheet : 
        ModuleControl,
        IWebLookups
    {
        #region Private fields

        /// <summary>
        /// Name template for new properties. GetNewName returns "Property", then "Property2",
        /// "Property3" and so on until a free name is found.
        /// </summary>
        private const string propertyParam = "Property";
        /// <summary>
        /// Name template for new directories, numbered by GetNewName in the same way as properties.
        /// </summary>
        private const string directoryParam = "Directory";
        /// <summary>
        /// Clipboard format key that the copy/paste helper uses for registry property arrays.
        /// </summary>
        private const string registryPropertiesParam = "RegistryPropertyList";
        /// <summary>
        /// Built in the settings handler and shown from the Copy/Paste button. The button click
        /// handlers and the Delete button on the name editor trigger its InsertButton and
        /// DeleteButton instead of acting on the tree themselves.
        /// </summary>
        private CopyPastePopupMenu _copyPastePopupMenu;
        /// <summary>
        /// Shell services. The code casts this to ShellProvider, to the AGInterfaces shell
        /// interface and to the properties registry provider, depending on the call.
        /// </summary>
        private readonly AGInterfaces.UI.IAutoGRAPHShell shellProvider;
        /// <summary>
        /// Guid of the element being edited. It is taken from the settings event and is later used
        /// to find the element in the element tree and to open editors.
        /// </summary>
        private Guid elementGuid;
        /// <summary>
        /// Name of the property to focus once the control loads. It comes from the saved settings
        /// and is matched exactly, so case matters.
        /// </summary>
        private string focusedPropertyName;
        private readonly AGInterfaces.ElementType elementType;
        /// <summary>
        /// Bare repository item given to directory rows for every column except the name, so
        /// directories get no type, value or comment editor.
        /// </summary>
        private readonly RepositoryItem repositoryItem = new RepositoryItem();
        /// <summary>
        /// Data source of the upper tree. Its ListChanged handler keeps allIDs and the crossed-out
        /// state of inherited rows in step with it.
        /// </summary>
        private readonly BindingList<RegistryProperty> propertyList = new BindingList<RegistryProperty>();
        /// <summary>
        /// One entry per element from this element up to the root, nearest first. Entry 0 is always
        /// the element itself, and its Settings are null when the element has no settings of its
        /// own.
        /// </summary>
        private List<NodeSettings> inheritedProperties;
        /// <summary>
        /// Flattened rows shown in the lower tree. Each row records which ancestor element it came
        /// from.
        /// </summary>
        private BindingList<InheritedRegistryProperty> _inheritedProperties = new BindingList<InheritedRegistryProperty>();
        /// <summary>
        /// Upper-cased names of the element's own properties. An inherited row whose upper-cased
        /// name is in this set is drawn crossed out because the element overrides it.
        /// </summary>
        private HashSet<string> allIDs = new HashSet<string>();
        /// <summary>
        /// Upper-cased names already turned into inherited rows. Ancestors are visited nearest
        /// first, so the nearest definition of a name wins and later ones are skipped.
        /// </summary>
        private HashSet<string> allSavedIDs = new HashSet<string>();
        /// <summary>
        /// Element tree nodes by Guid. These are used to walk parent links and to draw the Element
        /// column of the inherited tree.
        /// </summary>
        private Dictionary<Guid, ElementTreeViewNode> currentElementTreeViewNodes = new Dictionary<Guid, ElementTreeViewNode>();
        #region Translatable strings

        /// <summary>
        /// Public fields marked Translatable carry the user-visible texts. The constructor assigns
        /// the same English defaults again before InitializeComponent runs.
        /// </summary>
        [Translatable]
        public string str_InvalidPropertyNameError = "Not allowed character was used." + Environment.NewLine + "Allowed both alphabetical in upper and lower cases, digit characters and \"_\".";

        /// <summary>
        /// Shown by the name validator when another own property already has the same name,
        /// compared case-insensitively.
        /// </summary>
        [Translatable]
        public string str_SamePropertyNameError = "Name of the property must be unique.";

        [Translatable]
	    public string str_CantPaste = "The not appropriate data for paste method.";


        [Translatable]
        public string str_ClipboardNoData = "The required information for paste is not avaliable.";

        /// <summary>
        /// Set in Load as the tooltip of the first (ellipsis) button of the name editor.
        /// </summary>
        [Translatable]
        public string StrGroupEditingToolTip = "Group editing (Ctrl+Shift+E)";

        /// <summary>
        /// Set in Load as the tooltip of the Delete button of the name editor.
        /// </summary>
        [Translatable]
        public string StrDeletePropertyToolTip = "Delete property (Ctrl+Shift+Delete)";

        /// <summary>
        /// Shown by OpenFile when the chosen file is larger than 10,000,000 bytes. In that case
        /// nothing is stored.
        /// </summary>
        [Translatable]
        public string StrFileTooLarge = "The selected file is too large and will not be saved";

        [Translatable]
        public string StrWarning = "Warning";

        #endregion Translatable strings

        #endregion Private fields

        #region Constructors

        /// <summary>
        /// The true flag turns any source call into a compile error. Only InitializeComponent runs
        /// here, so shellProvider and elementType stay unset.
        /// </summary>
        [Obsolete("Use constructor with parameters", true)]
        public PropertiesRegistryGrpComOptSheet()
        {
            this.InitializeComponent();
        }

		/// <summary>
		/// Collections are created before InitializeComponent. The ListChanged subscription and
		/// tree roots are set afterwards because they need the designer-created trees.
		/// </summary>
		public PropertiesRegistryGrpComOptSheet(
            ElementType elementType, 
            AGInterfaces.UI.IAutoGRAPHShell shellProvider)
        {
            #region InitTranslatableStrings

			str_InvalidPropertyNameError = "Not allowed character was used." + Environment.NewLine + "Allowed both alphabetical in upper and lower cases, digit characters and \"_\".";

            str_SamePropertyNameError = "Name of the property must be unique.";

			str_CantPaste = "The not appropriate data for paste method.";


            str_ClipboardNoData = "The required information for paste is not avaliable.";

            StrGroupEditingToolTip = "Group editing (Ctrl+Shift+E)";

            StrDeletePropertyToolTip = "Delete property (Ctrl+Shift+Delete)";

            StrFileTooLarge = "The selected file is too large and will not be saved";

            StrWarning = "Warning";
            #endregion InitTranslatableStrings

            // Each instance gets fresh collections, so no list or name set is shared between
            // sheets.
            this.repositoryItem = new RepositoryItem();
            this.propertyList = new BindingList<RegistryProperty>();
            this._inheritedProperties = new BindingList<InheritedRegistryProperty>();
            this.allIDs = new HashSet<string>();
            this.allSavedIDs = new HashSet<string>();
            this.currentElementTreeViewNodes = new Dictionary<Guid, ElementTreeViewNode>();
            this.InitializeComponent();
            this.shellProvider = shellProvider;
            // Rows whose ParentID equals Guid.Empty become top-level nodes, because that is the
            // value the tree treats as "no parent".
            this.treeListJointProperties.RootValue = Guid.Empty;
            // Subscribed after the collections exist. The settings handler detaches it while
            // bulk-loading so that a load does not rebuild allIDs once per added item.
            this.propertyList.ListChanged += this._propertyList_ListChanged;
            this.treeListInheritedProperties.RootValue = Guid.Empty;
            this.elementType = elementType;
        }

        #endregion Constructors

        #region Update tree methods

        /// <summary>
        /// Fires on every change to the own list, including edits to an item's fields, so the
        /// handler keeps its work cheap unless items were added or removed.
        /// </summary>
        private void _propertyList_ListChanged(object sender, ListChangedEventArgs e)
        {
            BindingList<RegistryProperty> newPropertyList = (BindingList<RegistryProperty>)sender;
            // Expand buttons are shown only when at least one property sits under a directory. A
            // flat list is drawn without the root indent.
            this.treeListJointProperties.OptionsView.ShowRoot = newPropertyList.Any(p => p.ParentID != Guid.Empty);
            // A differing count is taken as an add or remove. Renames keep the count and are
            // handled in the name validator instead. Example: three items and three names means no
            // rebuild; adding one makes 4 against 3, so allIDs is rebuilt and the crosses are
            // rechecked.
            if (newPropertyList.Count != this.allIDs.Count)
            {
                this.allIDs.Clear();

                foreach (RegistryProperty propertyItem in newPropertyList)
                {
                    this.allIDs.Add(propertyItem.name.ToUpper());
                }
                this.RefreshInheritedTree();
            }
        }

        /// <summary>
        /// Sets each inherited row's Cross flag to whether the element now has an own property with
        /// the same upper-cased name.
        /// </summary>
        private void RefreshInheritedTree()
        {
            bool somethingChanged = false;

            foreach (InheritedRegistryProperty inheritedRegistryProperty in this._inheritedProperties)
            {
                // Both sides are upper-cased, so "Speed" and "SPEED" count as the same name.
                bool propertyExistsNow = this.allIDs.Contains(inheritedRegistryProperty.name.ToUpper());
                
                // Clears the cross when the overriding own property has been removed or renamed
                // away.
                if (inheritedRegistryProperty.Cross && !propertyExistsNow)
                {
                    inheritedRegistryProperty.Cross = false;
                    somethingChanged = true;
                }

                // Sets the cross when an own property with this name now exists.
                if (!inheritedRegistryProperty.Cross && propertyExistsNow)
                {
                    inheritedRegistryProperty.Cross = true;
                    somethingChanged = true;
                }
            }
            // Refreshes the lower tree only when some flag actually changed, which avoids a redraw
            // on every edit.
            if (somethingChanged)
            {
                this.treeListInheritedProperties.RefreshDataSource();
            }
        }

        #endregion Update tree methods

        #region EVENTS

        private void PropertiesRegistrySheet_Load(object sender, EventArgs e)
        {
            // In the designer there is no shell or settings, so none of the runtime wiring is
            // done.
            if (this.DesignMode)
                return;

            // Buttons[0] is the default ellipsis button and Buttons[1] the Delete button, in the
            // order the designer adds them.
            this.buttonEditPropertyName.Buttons[0].ToolTip = this.StrGroupEditingToolTip;
            this.buttonEditPropertyName.Buttons[1].ToolTip = this.StrDeletePropertyToolTip;

            // The repository supplies the type editor and the per-type value editors.
            // ButtonPressedAction is handed in as the handler for buttons on those value editors.
            AutoGRAPHShell.UI.Classes.RegistryValuePersistentRepository persistentRepository =
                new AutoGRAPHShell.UI.Classes.RegistryValuePersistentRepository(
                    this.shellProvider,
                    this.treeListJointProperties.LookAndFeel,
                    null,
                    this.elementGuid,
                    this.ButtonPressedAction,
                    true,
                    false,
                    false);

            this.treeListJointProperties.ExternalRepository = persistentRepository;

            // Both trees share the one type editor from the repository, so they show the same type
            // list and icons.
            this.inheritedPropertiesColumnType.ColumnEdit = persistentRepository.Items[RepositoryItemName.PropertyType.ToString()];
            this.jointPropertyType.ColumnEdit = persistentRepository.Items[RepositoryItemName.PropertyType.ToString()];
            // Posting on every change commits a new type at once. That raises CellValueChanged,
            // which corrects the value to fit the type.
            this.jointPropertyType.ColumnEdit.EditValueChanged += this.typeColumnEdit_EditValueChanged;

            // Data sources are bound only after the external repository is set, so the first draw
            // already finds the custom cell editors.
            this.treeListJointProperties.DataSource = this.propertyList;
            this.treeListInheritedProperties.DataSource = this._inheritedProperties;

            // The designer puts directory.png at index 0, so type images go in from index 1. This
            // matches the +1 shift in the GetSelectImage handlers.
            var defaultImages = persistentRepository.GetTypeImages();

            foreach (var img in defaultImages)
            {
                imageCollection.AddImage(img);
            }

            // Uses the menu built in the settings handler. If the settings never arrived, the
            // field is still null here.
            this.dropDownButtonCopyPaste.DropDownControl = this._copyPastePopupMenu;
            this.dropDownButtonCopyPaste.Click += this.dropDownButtonCopyPaste_Click;
            this.simpleButtonGroupEditing.Click += this.simpleButtonGroupEditing_Click;

            // Restores the focused row saved in the settings by matching its name exactly, then
            // scrolls it into view.
            if (!string.IsNullOrWhiteSpace(this.focusedPropertyName))
            {
                RegistryProperty focusedProperty = this.propertyList.FirstOrDefault(p => p.name == this.focusedPropertyName);

                if (focusedProperty != null)
                {
                    // The node is looked up by the property's ID, which the settings handler made
                    // unique when loading.
                    TreeListNode focusedNode = treeListJointProperties.FindNodeByKeyID(focusedProperty.ID);
                    this.treeListJointProperties.SetFocusedNode(focusedNode);
                    this.treeListJointProperties.MakeNodeVisible(focusedNode);
                }
            }
            // Inherited rows are shown fully expanded, so nested entries under directories are
            // visible without clicking.
            this.treeListInheritedProperties.ExpandAll();
        }

        /// <summary>
        /// PostEditor pushes the chosen type into the row immediately, rather than waiting for the
        /// editor to lose focus.
        /// </summary>
        private void typeColumnEdit_EditValueChanged(object sender, EventArgs e)
        {
            this.treeListJointProperties.PostEditor();
        }

        /// <summary>
        /// Clicking the main part of the Copy/Paste button runs the menu's Insert action directly.
        /// </summary>
        private void dropDownButtonCopyPaste_Click(object sender, EventArgs e)
        {
            this._copyPastePopupMenu.InsertButton.PerformClick();
        }

        /// <summary>
        /// Runs the popup menu's DeleteButton action.
        /// </summary>
        private void simpleButtonGroupEditing_Click(object sender, EventArgs e)
        {
            this._copyPastePopupMenu.DeleteButton.PerformClick();
        }

        /// <summary>
        /// Writes the focused row's name and the own list sorted by name into the settings. An
        /// empty list is stored as null instead of an empty array.
        /// </summary>
        void PropertiesRegistryGrpComOptSheet_SetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            GrpComSettings myProperty = e.SettingsObject as GrpComSettings;
            if (myProperty == null)
            {
                return;
            }
            if (this.treeListJointProperties.FocusedNode != null)
            {
                myProperty.Name = this.treeListJointProperties.FocusedNode.GetValue(this.jointProperiesNameColumn) as string;
            }
            myProperty.properties = this.propertyList.Count <= 0 ? null : this.propertyList.OrderBy(p => p.name).ToArray();
        }

		/// <summary>
		/// Builds a fresh element source from the shell's global settings on each call. It then
		/// walks from elementGuid up through ParentID links, pairing each element with its registry
		/// settings. It returns null when the element tree is missing or does not contain
		/// elementGuid. Example: for element E under group G1 under root G0, the result is [E, G1,
		/// G0].
		/// </summary>
		private List<NodeSettings> GetInheritedNodeSettings(Guid currentElementID)
        {
            this.currentElementTreeViewNodes =
                new AutoGRAPHShell.UI.Classes.ElementSources(
                    this.elementType,
                    (AutoGRAPHShell.UI.Classes.GlobalSettings)((ShellProvider)this.shellProvider).settings)
                .ElementTreeViewNodes;

            List<NodeSettings> inheritedPropertiesNodeSettings = null;
            if (this.currentElementTreeViewNodes != null)
            {
                if (this.currentElementTreeViewNodes.ContainsKey(this.elementGuid))
                {
                    ElementTreeViewNode elementTreeViewNode = this.currentElementTreeViewNodes[this.elementGuid];

                    inheritedPropertiesNodeSettings = new List<NodeSettings>();

                    while (elementTreeViewNode != null)
                    {
                        IAutoGRAPHSettings[] settings = null;
                        // An element may have no settings dictionary at all. settings then stays
                        // null and the pair is added with null settings.
                        if (this.currentElementTreeViewNodes[elementTreeViewNode.ID].GrpComSettings.Settings != null)
                        {
                            // Settings are keyed by module, so only this registry module's entry
                            // is fetched.
                            this.currentElementTreeViewNodes[elementTreeViewNode.ID].GrpComSettings.Settings.TryGetValue(
                                ((ShellProvider)this.shellProvider).settings.propertiesRegistryModule.ModuleInfo,
                                out settings);
                        }

                        GrpComSettings settings1 = null;
                        // Only the first entry is used, and only when it is a GrpComSettings.
                        // Otherwise the element is recorded with null settings.
                        if (settings != null &&
                            settings.Length > 0 &&
                            settings[0] is GrpComSettings)
                        {
                            settings1 = (GrpComSettings)settings[0];
                        }

                        // Every element on the path is added, even one without settings. This
                        // keeps entry 0 as the element itself.
                        inheritedPropertiesNodeSettings.Add(new NodeSettings(elementTreeViewNode, settings1));

                        // TryGetValue sets the node to null when the parent Guid is not in the
                        // map, which ends the walk at the root.
                        this.currentElementTreeViewNodes.TryGetValue(elementTreeViewNode.ParentID, out elementTreeViewNode);
                    }
                }
            }
            return inheritedPropertiesNodeSettings;
        }

        /// <summary>
        /// Flattens the ancestors' properties into one list, nearest ancestor first, skipping the
        /// element itself and ancestors without properties. A name already in allSavedIDs is
        /// skipped, so a nearer ancestor's definition hides a farther one's. Directories are placed
        /// at the root. A property in a directory is attached to a directory row of the same name
        /// (case-insensitive), which is created when none exists yet. This can merge same-named
        /// directories from different ancestors.
        /// </summary>
        public BindingList<InheritedRegistryProperty> GetInheritedProperties()
        {
            BindingList<InheritedRegistryProperty> returnBindingList = new BindingList<InheritedRegistryProperty>();

            foreach (NodeSettings nodeSetting in this.inheritedProperties)
            {
                // The element's own entries are in the upper tree, so they are not repeated as
                // inherited rows.
                if (nodeSetting.Element.ID == this.elementGuid)
                {
                    continue;
                }
                GrpComSettings myProperty = nodeSetting.Settings;
                if (myProperty == null)
                {
                    continue;// no group property for parent
                }
                RegistryProperty[] repObjects = myProperty.properties;
                if (repObjects == null)
                {
                    continue;// no group property for parent
                }
                GrpComSettings myProperty1 = nodeSetting.Settings;
                RegistryProperty[] properties;
                if (myProperty1 == null)
                {
                    properties = null;
                }
                else
                {
                    properties = myProperty1.properties;
                }
                RegistryProperty[] itemList = properties;
                if (itemList == null)
                {
                    continue;// no group property for parent
                }

                // itemList is also searched below to find a property's parent directory within the
                // same ancestor.
                repObjects = itemList;

                for (int i = 0; i < repObjects.Length; i++)
                {
                    RegistryProperty repObject = repObjects[i];

                    // The first ancestor to define a name wins. This also skips a directory that a
                    // child earlier in the array already caused to be added.
                    if (allSavedIDs.Contains(repObject.name.ToUpper()))
                    {
                        continue;
                    }
                    Guid parentID = Guid.Empty;
                    // Directory rows always stay top-level, and only plain properties are nested.
                    if (!repObject.IsDirectory)
                    {
                        if (repObject.ParentID != Guid.Empty)
                        {
                            // The parent directory is searched for only in this ancestor's own
                            // array, by ID.
                            RegistryProperty parentProperty = itemList.FirstOrDefault(p => p.ID == repObject.ParentID);
                            if (parentProperty != null)
                            {
                                if (!string.IsNullOrWhiteSpace(parentProperty.name))
                                {
                                    // Reuses a directory row added earlier, from this ancestor or
                                    // a nearer one. Example: the ancestor holds property P in
                                    // directory D and lists P before D. P creates the D row and
                                    // marks "D" saved, so D itself is skipped when reached; with D
                                    // listed first, P attaches to the existing row.
                                    InheritedRegistryProperty existingParentProperty = returnBindingList.FirstOrDefault(
                                        p => string.Compare(p.name, parentProperty.name, true) == 0 && p.IsDirectory);
                                    if (existingParentProperty != null)
                                    {
                                        parentID = existingParentProperty.ID;
                                    }
                                    else
                                    {
                                        // The parent directory row is added at the root with the
                                        // ancestor element's ID as its origin.
                                        returnBindingList.Add(
                                            new InheritedRegistryProperty(
                                                parentProperty,
                                                nodeSetting.Element.ID,
                                                Guid.Empty,
                                                this.allIDs.Contains(repObject.name.ToUpper())));

                                        // Marks the directory name as used, so the directory's own
                                        // entry in the array is not added a second time.
                                        this.allSavedIDs.Add(parentProperty.name.ToUpper());

                                        // Looks the new row up again to get the ID that the child
                                        // row must point at.
                                        var bindingList1 = returnBindingList.FirstOrDefault(p => string.Compare(p.name, parentProperty.name, true) == 0);

                                        parentID = bindingList1 == null ? Guid.Empty : bindingList1.ID;
                                    }
                                }
                            }
                        }
                    }

                    // Adds the row, crossed out when the element has an own property with the same
                    // upper-cased name.
                    returnBindingList.Add(
                            new InheritedRegistryProperty(
                                repObject,
                                nodeSetting.Element.ID,
                                parentID,
                                this.allIDs.Contains(repObject.name.ToUpper())));
                    this.allSavedIDs.Add(repObject.name.ToUpper());
                }
            }

            return returnBindingList;
        }

        /// <summary>
        /// Receives the element's settings. It resolves the ancestor chain, loads the element's own
        /// properties into propertyList with unique IDs, builds the inherited rows and creates the
        /// copy/paste menu. It returns early, leaving the control empty and the menu unset, when
        /// the settings object is not a GrpComSettings or the element is not found in the element
        /// tree.
        /// </summary>
        void PropertiesRegistryGrpComOptSheet_GetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            this.elementGuid = e.Guid;

            this.inheritedProperties = this.GetInheritedNodeSettings(this.elementGuid);

            GrpComSettings myProperty = e.SettingsObject as GrpComSettings;

            if (myProperty == null ||
                this.inheritedProperties == null ||
                this.inheritedProperties.Count == 0)
            {
                return;
            }

            this.focusedPropertyName = myProperty.Name;

            // Entry 0 is the element itself, so null here means the element has no registry
            // settings of its own.
            if (this.inheritedProperties[0].Settings == null)
            {
                this.Enabled = false; // the element takes a group's registry, whose settings these are: shown, not edited nor written back
                this._inheritedProperties = this.GetInheritedProperties();
            }
            else
            {
                // Rebuilt from the loaded list, so the crosses computed below reflect exactly
                // these names.
                this.allIDs = new HashSet<string>();

                if (myProperty.properties != null && myProperty.properties.Length > 0)
                {
                    // Detached so that adding each item does not run the count check and inherited
                    // refresh each time. The root flag is set by hand afterwards.
                    this.propertyList.ListChanged -= this._propertyList_ListChanged;

                    RegistryProperty[] repObjects = myProperty.properties;

                    // Tree nodes are keyed by ID, so two properties with the same ID would
                    // collide. A repeated ID is replaced by new Guids until one is free. A child
                    // whose ParentID held that ID stays under the first holder.
                    HashSet<Guid> checkUniqueIDHashSet = new HashSet<Guid>();

                    for (int i = 0; i < repObjects.Length; i++)
                    {
                        RegistryProperty repObject = repObjects[i];

                        while (!checkUniqueIDHashSet.Add(repObject.ID))
                        {
							repObject.ID = Guid.NewGuid();
                        }

                        this.propertyList.Add(repObject);

                        // A duplicate name is still added to the list but only logged. allIDs
                        // keeps a single entry for it.
                        if (!this.allIDs.Contains(repObject.name.ToUpper()))
                        {
                            this.allIDs.Add(repObject.name.ToUpper());
                        }
                        else
                        {
                            ((AGInterfaces.IAutoGRAPHShell)this.shellProvider).Logger.LogWarn(string.Format("An attempt to add a property \"{0}\" with an identical name when loading property grid of the element with guid \"{1}\"", repObject.name, e.Guid));
                        }
                    }
                    // Reattached before the inherited rows are built, so later user edits update
                    // allIDs again.
                    this.propertyList.ListChanged += this._propertyList_ListChanged;

                    // Computed here because the handler that normally sets it was detached during
                    // the load.
                    this.treeListJointProperties.OptionsView.ShowRoot = this.propertyList.Any(p => p.ParentID != Guid.Empty);
                }

                this._inheritedProperties = this.GetInheritedProperties();
            }

            // The helper gets factories for new properties and directories with free names, plus a
            // callback that pastes into other selected elements.
            this._copyPastePopupMenu = TreeListCopyPasteHelper<RegistryProperty>.InitializeCopyPaste(
                AutoGRAPHShell.Classes.GlobalSettings.CommonFields,
                this.treeListJointProperties,
                this.barManager1,
                registryPropertiesParam,
                this.CreateProperty,
                this.CreateDirectory,
                this.PasteToSelectedElements);

            // The override menu is offered only on the inherited tree.
            this.barManager1.SetPopupContextMenu(
                this.treeListInheritedProperties,
                this.procedurePropertiesContextMenu);
        }

        /// <summary>
        /// Checks a new name in the name column: allowed characters first, then uniqueness among
        /// own properties, ignoring case. On success it moves the upper-cased name in allIDs from
        /// old to new. The list count is unchanged, so the ListChanged handler would not do this.
        /// Example: renaming "speed" to "Speed2" removes "SPEED" and adds "SPEED2".
        /// </summary>
        private void treeListProperties_ValidatingEditor(
            object sender,
            BaseContainerValidateEditorEventArgs e)
        {
            // The old name is read before the column check, from the focused row being edited.
            RegistryProperty selectedRepObject = this.treeListJointProperties.GetDataRecordByNode(this.treeListJointProperties.FocusedNode) as RegistryProperty;
            string nameTobeEdited = null;
            if (selectedRepObject != null)
            {
                nameTobeEdited = selectedRepObject.name;
            }
            TreeList treeListProperties1 = (TreeList)sender;
            if (treeListProperties1.FocusedColumn != this.jointProperiesNameColumn)
            {
                return;
            }
            string newName = e.Value == null ? null : e.Value.ToString();
            if (!RegistryProperty.checkPropertyName(newName))
            {
                e.ErrorText = this.str_InvalidPropertyNameError;
                e.Valid = false;
                return;
            }

            RegistryProperty repObject = (RegistryProperty)treeListProperties1.GetDataRecordByNode(treeListProperties1.FocusedNode);
            // The row being edited is excluded, so re-entering its own name in another case ("abc"
            // to "ABC") is allowed.
            if (this.propertyList.Any(p => p != repObject &&
                String.Compare(newName, p.name, StringComparison.OrdinalIgnoreCase) == 0))
            {
                e.Valid = false;
                e.ErrorText = this.str_SamePropertyNameError;
            }
            else
            {
                if (!string.IsNullOrWhiteSpace(nameTobeEdited))
                    allIDs.Remove(nameTobeEdited.ToUpper());
                
                if (!string.IsNullOrWhiteSpace(newName))
                    allIDs.Add(newName.ToUpper());

                // The inherited tree is rechecked only when the old or new name matches an
                // inherited name, since only then can a cross change.
                if (!string.IsNullOrWhiteSpace(nameTobeEdited) && allSavedIDs.Contains(nameTobeEdited.ToUpper()))
                {
                    RefreshInheritedTree();
                }
                else if (!string.IsNullOrWhiteSpace(newName) && allSavedIDs.Contains(newName.ToUpper()))
                {
                    RefreshInheritedTree();
                }
            }
        }

        /// <summary>
        /// Handles the buttons of the name editor: Delete removes the focused row, and Ellipsis
        /// opens the group editor for that property.
        /// </summary>
        private void buttonEditPropertyName_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            switch (e.Button.Kind)
            {
                case DevExpress.XtraEditors.Controls.ButtonPredefines.Delete:
                    {
                        // Narrows the selection to the focused row, so the menu's delete action
                        // sees just the row whose button was pressed.
                        TreeListNode focusedNode = this.treeListJointProperties.FocusedNode;
                        this.treeListJointProperties.Selection.Clear();
                        this.treeListJointProperties.SelectNode(focusedNode);
                        this._copyPastePopupMenu.DeleteButton.PerformClick();
                        return;
                    }
                // The designer's first button is a default EditorButton, which is of the Ellipsis
                // kind.
                case DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis:
                    {
                        ButtonEdit buttonEdit = sender as ButtonEdit;
                        if (buttonEdit == null)
                            return;

                        if (string.IsNullOrEmpty(buttonEdit.Text))
                            return;

                        if (this.treeListJointProperties.FocusedNode == null)
                            return;

                        RegistryProperty propNode = (RegistryProperty)this.treeListJointProperties.GetDataRecordByNode(this.treeListJointProperties.FocusedNode);

                        if (propNode.IsReadOnly)
                            return;

                        // Queries the property in every element of this type. If any of them
                        // reports it as read-only, a warning is logged and the editor is not
                        // opened.
                        List<ElementTreeViewNode> specificList = AppState.AppSettings.elementNodesToElementTreeViewNodeList(
                            this.elementType,
                            ((AGInterfaces.IAutoGRAPHShell)this.shellProvider).GetElementNodes(this.elementType, Guid.Empty, true) as ElementNode[]);

                        foreach (ElementTreeViewNode item in specificList)
                        {
                            // A fresh entry with only the name and an undefined type is passed in,
                            // so the lookup fills its state, including IsReadOnly.
                            RegistryProperty repProp = new RegistryProperty(propNode.name)
                            {
                                type = PropType.UNDEFINED
                            };
                            ((AGInterfaces.IAutoGRAPHShell)this.shellProvider).PropertiesRegistry.GetPropsTable(
                                this.elementType,
                                item.ID,
                                false,
                                new RegistryProperty[] { repProp },
                                true);

                            if (repProp.IsReadOnly)
                            {
                                ((AGInterfaces.IAutoGRAPHShell)this.shellProvider).Logger.LogWarn("The property is read-only in one of the elements.");

                                return;
                            }
                        }
                        PasteByContextMenu(propNode);
                        break;
                    }
            }
        }

        /// <summary>
        /// Posts the editor first, so a name typed in the cell is committed before the group editor
        /// opens for this element.
        /// </summary>
        private void PasteByContextMenu(RegistryProperty area)
        {
            this.treeListJointProperties.PostEditor();
            ((AGInterfaces.UI.ModuleProviders.IPropertiesRegistryProvider)((AGInterfaces.IAutoGRAPHShell)this.shellProvider).PropertiesRegistry).ShowGroupPropertyEditor(
                this.elementType,
                this.elementGuid,
                area,
                true,
                false);
        }

        /// <summary>
        /// Gives directory rows only a name editor by putting the bare item in their other cells.
        /// For plain rows, the value cell gets an editor chosen by the repository from the row's
        /// type and current value. The type and comment columns keep their designer editors.
        /// </summary>
        private void treeListProperties_CustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e)
        {
            RegistryProperty propNode = (RegistryProperty)((TreeList)sender).GetDataRecordByNode(e.Node);
            if (propNode == null)
            {
                return;
            }
            if (propNode.IsDirectory)
            {
                if (e.Column == this.jointProperiesNameColumn)
                {
                    return;
                }
                else
                {
                    e.RepositoryItem = this.repositoryItem;
                    return;
                }
            }
            if (e.Column != this.jointProperiesValueColumn)
            {
                return;
            }

            e.RepositoryItem = ((RegistryValuePersistentRepository)this.treeListJointProperties.ExternalRepository).GetRepositoryItem(
                propNode.type,
                propNode.value);
        }

        /// <summary>
        /// After a type change, correctByType fits the stored value to the new type. The node is
        /// then redrawn so the value cell picks a matching editor.
        /// </summary>
        private void treeListJointProperties_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (e.Column != this.jointPropertyType)
            {
                return;
            }
            TreeList treeListProperties1 = (TreeList)sender;
            RegistryProperty prop = (RegistryProperty)treeListProperties1.GetDataRecordByNode(e.Node);
            if (prop != null)
            {
                prop.correctByType();
            }
            treeListProperties1.RefreshNode(treeListProperties1.FocusedNode);
        }

        /// <summary>
        /// Handles buttons on the value editors supplied by the repository. Ellipsis opens the
        /// property table form, Glyph toggles a boolean value, and Plus picks a file for file,
        /// file-link and image types. Other button kinds do nothing.
        /// </summary>
        private void ButtonPressedAction(object sender, ButtonPressedEventArgs e)
        {
            RegistryProperty prop = (RegistryProperty)this.treeListJointProperties.GetDataRecordByNode(this.treeListJointProperties.FocusedNode);
            if (prop == null)
            {
                return;
            }

            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis)
            {
                this.treeListJointProperties.PostEditor();
                this.OpenPropertyTableForm(prop);
                return;
            }

            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph)
            {
                // Convert.ToBoolean turns a null value into false, so the first toggle of an empty
                // value stores true.
                bool checkState = Convert.ToBoolean(prop.value);
                checkState = !checkState;
                // The editor is closed before the value is set, so its old value is not posted
                // over the new one.
                this.treeListJointProperties.CloseEditor();
                prop.value = checkState;
                this.treeListJointProperties.RefreshCell(this.treeListJointProperties.FocusedNode, this.jointProperiesValueColumn);
                return;
            }

            if (e.Button.Kind != DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)
            {
                return;
            }

            if (prop.type == PropType.FILE_LINK || prop.type == PropType.FILE || prop.type == PropType.IMAGE)
            {
                // The editor is hidden before the file dialog opens, and the row is redrawn after,
                // so the cell shows the stored file.
                this.treeListJointProperties.HideEditor();
                this.OpenFile(prop);
                this.treeListJointProperties.RefreshNode(this.treeListJointProperties.FocusedNode);
            }
        }

        /// <summary>
        /// Applies only to read-only rows, which can be opened only with Ctrl held. The editor
        /// stays open only when the mouse is over the editor's last right-hand button; otherwise it
        /// is closed at once, so the value itself cannot be typed over.
        /// </summary>
        private void treeListProperties_ShownEditor(object sender, EventArgs e)
        {
            TreeList treeListProperties1 = (TreeList)sender;

            if (!((RegistryProperty)treeListProperties1.GetDataRecordByNode(treeListProperties1.FocusedNode)).IsReadOnly)
            {
                return;
            }

            ButtonEdit buttonEdit = treeListProperties1.ActiveEditor as ButtonEdit;
            if (buttonEdit == null)
            {
                return;
            }

            Point mousePosition = treeListProperties1.PointToClient(Control.MousePosition);
            // The mouse X is shifted into the editor's coordinates. Y is fixed at 1 inside the
            // editor, so the test turns on the horizontal position.
            Point editorPoint = new Point(mousePosition.X - buttonEdit.Location.X, 1);

            ButtonEditViewInfo viewInfo = buttonEdit.GetViewInfo() as ButtonEditViewInfo;
            if (viewInfo == null)
            {
                return;
            }

            // The bounds of the right-most button are taken, and a click anywhere else closes the
            // editor.
            Rectangle lastButtonBounds = viewInfo.RightButtons[viewInfo.RightButtons.Count - 1].Bounds;
            if (!lastButtonBounds.Contains(editorPoint))
            {
                treeListProperties1.CloseEditor();
            }
        }

        /// <summary>
        /// Read-only rows open an editor only while Control alone is held. Ctrl+Shift, or no
        /// modifier, cancels it.
        /// </summary>
        private void treeListProperties_ShowingEditor(object sender, CancelEventArgs e)
        {
            TreeList treeListProperties1 = (TreeList)sender;
            if (treeListProperties1.FocusedNode == null)
            {
                return;
            }
            e.Cancel = 
                Control.ModifierKeys != Keys.Control && 
                ((RegistryProperty)
                    treeListProperties1.GetDataRecordByNode(
                        treeListProperties1.FocusedNode))
                        .IsReadOnly;
        }

        /// <summary>
        /// Index 0 (directory.png) is used for directories. Property types are shifted by one
        /// because the type images follow it. Example: a type value of 2 shows image 3. A type
        /// value of -1 shows no image.
        /// </summary>
        private void treeListProperties_GetSelectImage(object sender, GetSelectImageEventArgs e)
        {
            RegistryProperty repObject = (RegistryProperty)((TreeList)sender).GetDataRecordByNode(e.Node);
            if (repObject == null)
            {
                e.NodeImageIndex = -1;
                return;
            }
            if (repObject.IsDirectory)
            {
                e.NodeImageIndex = 0;
                return;
            }
            int imageNumber = (int)repObject.type;
            e.NodeImageIndex = imageNumber == -1 ? -1 : imageNumber + 1;
        }

        /// <summary>
        /// Shows a scaled preview of image values in the value column of either tree. It leaves any
        /// tooltip already set by another handler alone. A failure while building the preview is
        /// logged, and no tooltip is shown.
        /// </summary>
        private void toolTipControllerProperties_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            try
            {
                if (e.Info != null)
                {
                    return;
                }

                if (e.SelectedControl == this.treeListJointProperties)
                {
                    TreeListHitInfo hitInfo = this.treeListJointProperties.CalcHitInfo(e.ControlMousePosition);
                    if (hitInfo.Column != this.jointProperiesValueColumn || hitInfo.Node == null)
                    {
                        return;
                    }

                    RegistryProperty prop = (RegistryProperty)this.treeListJointProperties.GetDataRecordByNode(hitInfo.Node);
                    // Only IMAGE rows whose value holds binary data get a preview. File links
                    // carry a name without content.
                    if (prop == null || prop.type != PropType.IMAGE || !(prop.value is RegistryPropertyBinaryData))
                    {
                        return;
                    }

                    RegistryPropertyBinaryData binaryData = prop.value as RegistryPropertyBinaryData;
                    e.Info = new ToolTipControlInfo(prop, string.Empty);
                    e.Info.SuperTip = this.CreateImageToolTip(binaryData);
                }
                else if (e.SelectedControl == this.treeListInheritedProperties)
                {
                    TreeListHitInfo hitInfo = this.treeListInheritedProperties.CalcHitInfo(e.ControlMousePosition);
                    if (hitInfo.Column != this.inheritedPropertiesColumnValue || hitInfo.Node == null)
                    {
                        return;
                    }

                    InheritedRegistryProperty inheritedProperty = (InheritedRegistryProperty)this.treeListInheritedProperties.GetDataRecordByNode(hitInfo.Node);
                    if (inheritedProperty == null || inheritedProperty.type != PropType.IMAGE || !(inheritedProperty.value is RegistryPropertyBinaryData))
                    {
                        return;
                    }

                    RegistryPropertyBinaryData binaryData = inheritedProperty.value as RegistryPropertyBinaryData;
                    e.Info = new ToolTipControlInfo(inheritedProperty, string.Empty);
                    e.Info.SuperTip = this.CreateImageToolTip(binaryData);
                }
            }
            catch (Exception ex)
            {
                ((AGInterfaces.IAutoGRAPHShell)this.shellProvider).Logger.LogError("Error while showing the tooltip: " + ex.Message);
            }
        }

        /// <summary>
        /// Scales the stored image so its longer side is 300 pixels, keeping the aspect ratio. The
        /// file name is shown in the footer. Example: 600x300 gives ratio 0.5 and a 300x150
        /// preview; 200x800 gives ratio 0.25 and 75x300; a square image takes the second branch and
        /// becomes 300x300.
        /// </summary>
        private SuperToolTip CreateImageToolTip(RegistryPropertyBinaryData binaryData)
        {
            SuperToolTip superToolTip = new SuperToolTip();
            SuperToolTipSetupArgs setupArgs = new SuperToolTipSetupArgs();

            using (MemoryStream stream = new MemoryStream(binaryData.content))
            {
                Bitmap bitmap = new Bitmap(stream);
                Size previewSize;

                if (bitmap.Width > bitmap.Height)
                {
                    double ratio = (double)bitmap.Height / (double)bitmap.Width;
                    // A zero ratio occurs only when the shorter side is 0. It is replaced by 1, so
                    // the preview is square instead of having no height.
                    if (ratio == 0d)
                    {
                        ratio = 1d;
                    }
                    previewSize = new Size(300, (int)(300d * ratio));
                }
                else
                {
                    double ratio = (double)bitmap.Width / (double)bitmap.Height;
                    if (ratio == 0d)
                    {
                        ratio = 1d;
                    }
                    previewSize = new Size((int)(300d * ratio), 300);
                }

                // The scaled copy is a separate bitmap, so it stays usable after the memory stream
                // is disposed at the end of the using block.
                bitmap = new Bitmap(bitmap, previewSize);
                setupArgs.Contents.Image = bitmap;

                if (binaryData.name != string.Empty)
                {
                    setupArgs.ShowFooterSeparator = true;
                    setupArgs.Footer.Font = new Font("Tahoma", 12f);
                    setupArgs.Footer.Text = binaryData.name;
                }

                superToolTip.Setup(setupArgs);
            }

            return superToolTip;
        }

        /// <summary>
        /// Edits the value as a property table. An existing table is cloned, so Cancel leaves the
        /// row unchanged. A plain value is wrapped into a one-entry table. On OK, the edited table
        /// is folded back: no entries clears the value, and a single entry with no start or end
        /// date becomes a plain value again. Anything else is stored as the table.
        /// </summary>
        private void OpenPropertyTableForm(RegistryProperty repObject)
        {
            this.treeListJointProperties.HideEditor();

            // The remembered dialog size comes from the group view settings with inheritance, or
            // from a new ViewSettings object when none exist.
            IAutoGRAPHSettings[] myPropertiesViewList = AppState.AppSettings.propertiesRegistryModule.ShellProvider.GetMySettings(
                SettingsType.VIEW,
                ElementType.GROUP,
                Guid.Empty,
                InheritType.ALWAYS);
            ViewSettings targetSettings = myPropertiesViewList != null && myPropertiesViewList.Length >= 1
                ? myPropertiesViewList[0] as ViewSettings
                : null;
            if (targetSettings == null)
            {
                targetSettings = new ViewSettings();
            }

            AGInterfaces.PropertyTable propertyTable = repObject.value as AGInterfaces.PropertyTable;
            if (propertyTable != null)
            {
                propertyTable = (PropertyTable)propertyTable.Clone();
            }
            else
            {
                PropertyTableItem item = new PropertyTableItem
                {
                    value = repObject.value,
                    comment = repObject.comment
                };
                propertyTable = new PropertyTable(repObject.type);
                propertyTable.addEntry(item);
            }

            PropertiesRegistryTableForm propertyTableForm =
                new PropertiesRegistryTableForm(
                    this.shellProvider,
                    this.elementGuid,
                    this.elementGuid,
                    propertyTable,
                    repObject.name);

            // An empty saved size means none was stored, and the form keeps its own default size.
            if (targetSettings.propertyTableFormSize != Size.Empty)
            {
                propertyTableForm.Size = targetSettings.propertyTableFormSize;
            }
            this.shellProvider.TranslateForm(propertyTableForm);
            if (propertyTableForm.ShowDialog(this) == DialogResult.OK)
            {
                // The edited table is read back after the dialog closes, so the result depends on
                // the form changing the table it was given.
                int entryCount = propertyTable.Entries.Length;

                if (entryCount == 0)
                {
                    repObject.value = null;
                    repObject.comment = null;
                    // After the value and comment are cleared, correctByType sets the value the
                    // type expects.
                    repObject.correctByType();
                }
                else if (entryCount == 1)
                {
                    PropertyTableItem entry = propertyTable.Entries[0];
                    if (entry != null &&
                        entry.startDT == null &&
                        entry.endDT == null)
                    {
                        repObject.value = entry.value;
                        repObject.comment = entry.comment;
                    }
                    else
                    {
                        repObject.value = propertyTable;
                    }
                }
                else
                {
                    repObject.value = propertyTable;
                }
                this.treeListJointProperties.RefreshNode(this.treeListJointProperties.FocusedNode);
            }

            // The size is written back on OK and on Cancel alike, so the next dialog opens at the
            // last size.
            targetSettings.propertyTableFormSize = propertyTableForm.Size;
            propertyTableForm.Dispose();
        }

        /// <summary>
        /// Reads the chosen file into binary data on the row. IMAGE and FILE store the bytes
        /// together with the bare file name. FILE_LINK stores only the full path and no content.
        /// Files over 10,000,000 bytes are refused with a warning. The value is assigned last, so
        /// if reading fails the row keeps its old value.
        /// </summary>
        private void OpenFile(RegistryProperty prop)
        {
            if (prop.type == PropType.IMAGE)
            {
                this.openFileDialog.Filter =
                    "JPEG Files *.jpg (*.jpg)|*.jpg|" +
                    "PNG Files *.png (*.png)|*.png|" +
                    "TIFF Files *.tiff (*.tiff)|*.tiff|" +
                    "BITMAP Files *.bmp (*.bmp)|*.bmp|" +
                    "All Files *.* (*.*)|*.*";
            }
            else if (prop.type == PropType.FILE_LINK)
            {
                this.openFileDialog.Filter = "All Files *.* (*.*)|*.*";
            }
            else
            {
                this.openFileDialog.Filter = "All Files *.* (*.*)|*.*";
            }
            if (this.openFileDialog.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }
            try
            {
                using (Stream fileStream = this.openFileDialog.OpenFile())
                {
                    // A limit of 10,000,000 bytes, checked before any bytes are read.
                    if (fileStream.Length > 10000000)
                    {
                        XtraMessageBox.Show(
                            this,
                            this.StrFileTooLarge,
                            this.StrWarning,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        return;
                    }

                    byte[] byteArray = new byte[fileStream.Length];
                    fileStream.Read(byteArray, 0, byteArray.Length);

					RegistryPropertyBinaryData obj = new RegistryPropertyBinaryData();
                    byte[] data = byteArray;

					if (prop.type != PropType.FILE_LINK)
                    {
                        obj.content = data;
                        obj.name = Path.GetFileName(this.openFileDialog.FileName);
                    }
                    else
                    {
                        obj.name = this.openFileDialog.FileName;
                    }
                    prop.value = obj;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Pastes clipboard properties into every element selected in the elements window except
        /// this one. It works only when that window is open. Each target's own settings, without
        /// inheritance, are cloned and created if missing. Properties with the same ID or exactly
        /// the same name are replaced, and the result is re-sorted by name and saved. Example:
        /// target A,B plus pasted B,C gives A,B,C, with B from the clipboard.
        /// </summary>
        private void PasteToSelectedElements()
        {
            List<RegistryProperty> addedRepObjectList = CopyPaste<RegistryProperty[]>.Paste(
                "The not appropriate data for paste method.").ToList();

            if (!addedRepObjectList.Any())
            {
                return;
            }

            if (AppState.CustomSetupWindow is ElementsForm)
            {
                List<Guid> selectedElements = ((ElementsForm)AppState.CustomSetupWindow)
                    .GetSelectedGuids();
                // The current element is edited in the upper tree, so it is not written here.
                selectedElements.Remove(this.elementGuid);

                foreach (Guid guid in selectedElements)
                {
                    IAutoGRAPHSettings[] allSettings = ((AGInterfaces.IAutoGRAPHShell)this.shellProvider).GetMySettings(
                        SettingsType.EXT_GRP_COM_OPT_SH,
                        this.elementType,
                        guid,
                        InheritType.NEVER);

                    if (allSettings == null)
                    {
                        allSettings = new IAutoGRAPHSettings[] { new GrpComSettings() };
                    }
                    // The settings read from the shell are cloned before being changed, and the
                    // clone is what is saved.
                    allSettings = AutoGRAPHShell.Extenders.GlobalSettingsExtenders.CloneObject(allSettings);
                    
                    GrpComSettings myProperty = allSettings.OfType<GrpComSettings>().FirstOrDefault();
                    if (myProperty != null)
                    {
                        List<RegistryProperty> repObjectList =
                            myProperty.properties == null ?
                                new List<RegistryProperty>() :
                                myProperty.properties.ToList();

                        foreach (RegistryProperty addedRepObject in addedRepObjectList)
                        {
                            // The name match here is ordinal and case-sensitive, unlike the
                            // case-insensitive checks in the tree.
                            repObjectList.RemoveAll(p => p.ID == addedRepObject.ID || p.name == addedRepObject.name);
                            repObjectList.Add(addedRepObject);
                        }

                        myProperty.properties = repObjectList.OrderBy(p => p.name).ToArray();

                        ((AGInterfaces.IAutoGRAPHShell)this.shellProvider).SetMySettings(allSettings, SettingsType.EXT_GRP_COM_OPT_SH, this.elementType, guid);
                    }
                }
                return;
            }
        }

        #endregion EVENTS
        #region Private methods

        /// <summary>
        /// Factory given to the copy/paste helper. A new property is a string at the root with the
        /// first free "Property" name.
        /// </summary>
        private RegistryProperty CreateProperty()
        {
            return RegistryProperty.CreateProperty(this.GetNewName(propertyParam), PropType.STRING, Guid.Empty);
        }

        /// <summary>
        /// Factory for new directories at the root, named "Directory", "Directory2" and so on.
        /// </summary>
        private RegistryProperty CreateDirectory()
        {
            return RegistryProperty.CreateDirectory(this.GetNewName(directoryParam), Guid.Empty);
        }

        /// <summary>
        /// Tries the template alone, then with 2, 3 and so on appended, and returns the first name
        /// no own property uses, ignoring case. Example: with "property" and "Property2" present it
        /// returns "Property3". The loop has no upper bound and stops only on a free name.
        /// </summary>
        private string GetNewName(string nameTemplate)
        {
            for (int suffix = 1; ; suffix++)
            {
                StringBuilder newName = new StringBuilder(nameTemplate);

                if (suffix > 1)
                {
                    newName.Append(suffix.ToString());
                }
                if (this.propertyList.All(p => string.Compare(newName.ToString(), p.name, StringComparison.OrdinalIgnoreCase) != 0))
                {
                    return newName.ToString();
                }
            }
        }

        /// <summary>
        /// Blocks typed characters other than letters, digits and "_". Control characters pass so
        /// that Backspace and shortcuts still work.
        /// </summary>
        private void BuffOrCommandName_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = !(char.IsControl(e.KeyChar) || char.IsLetterOrDigit(e.KeyChar) || e.KeyChar == '_');
        }

        /// <summary>
        /// Applies the same character rule to the whole new text, which also catches pasted text. A
        /// null value is refused.
        /// </summary>
        private void buttonEditPropertyName_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            string newName = e.NewValue as string;
            e.Cancel = newName == null || !newName.All(c => char.IsControl(c) || char.IsLetterOrDigit(c) || c == '_');
        }

        /// <summary>
        /// Makes the comment popup as wide as the cell, so it lines up with the column.
        /// </summary>
        private void MemoEdit_QueryPopUp(object sender, CancelEventArgs e)
        {
            MemoExEdit editor = (MemoExEdit)sender;
            editor.Properties.PopupFormWidth = editor.Width;
        }

        /// <summary>
        /// When both values are strings, the NumCompare extension orders them. Other value pairs
        /// keep the tree's default result. The name columns use custom sorting, so their order goes
        /// through here.
        /// </summary>
        private void treeListProperties_CompareNodeValues(object sender, CompareNodeValuesEventArgs e)
        {
            string strNode1 = e.NodeValue1 as string;
            if (strNode1 != null)
            {
                string strNode2 = e.NodeValue2 as string;
                if (strNode2 != null)
                {
                    e.Result = strNode1.NumCompare(strNode2);
                }
            }
        }

        /// <summary>
        /// Same image mapping as the upper tree: directory at 0, type images shifted by one.
        /// </summary>
        private void treeListInheritedProperties_GetSelectImage(object sender, DevExpress.XtraTreeList.GetSelectImageEventArgs e)
        {
            InheritedRegistryProperty propertyList = (InheritedRegistryProperty)((DevExpress.XtraTreeList.TreeList)sender).GetDataRecordByNode(e.Node);
            if (propertyList == null)
            {
                e.NodeImageIndex = -1;
                return;
            }
            if (propertyList.IsDirectory)
            {
                e.NodeImageIndex = 0;
                return;
            }
            int taskStatus = (int)propertyList.type;
            e.NodeImageIndex = taskStatus == -1 ? -1 : taskStatus + 1;
        }

        /// <summary>
        /// Uses the upper tree's repository to pick the value editor, so inherited values are shown
        /// like own ones. Directory rows get the bare item in every column but the name.
        /// </summary>
        private void treeListInheritedProperties_CustomNodeCellEdit(object sender, DevExpress.XtraTreeList.GetCustomNodeCellEditEventArgs e)
        {
            InheritedRegistryProperty propertyList = (InheritedRegistryProperty)((DevExpress.XtraTreeList.TreeList)sender).GetDataRecordByNode(e.Node);
            if (propertyList == null)
            {
                return;
            }
            if (propertyList.IsDirectory)
            {
                if (e.Column == this.inheritedPropertiesColumnName)
                {
                    return;
                }
                else
                {
                    e.RepositoryItem = this.repositoryItem;
                    return;
                }
            }
            if (!(e.Column == this.inheritedPropertiesColumnValue))
            {
                return;
            }

            e.RepositoryItem = 
                ((RegistryValuePersistentRepository)treeListJointProperties.ExternalRepository)
                .GetRepositoryItem(
                propertyList.type,
                propertyList.value);
        }

        /// <summary>
        /// Draws overridden names struck through, and gray unless the row is selected. In the
        /// Element column it replaces the stored element Guid with the element's icon (tinted by
        /// its hue) and name. For GROUPS_SUBMENU the group-manager icon is drawn with the element
        /// icon inset over it. The inset is delta 0.5: left +1 (1.5 truncated), top +2 (2.5
        /// truncated), and a 13x13 size (16-3).
        /// </summary>
        private void treeListInheritedProperties_CustomDrawNodeCell(object sender, DevExpress.XtraTreeList.CustomDrawNodeCellEventArgs e)
        {
            if (e.Column == this.inheritedPropertiesColumnName)
            {
                InheritedRegistryProperty inheritedRepObject = this.treeListInheritedProperties.GetDataRecordByNode(e.Node) as InheritedRegistryProperty;
                if (inheritedRepObject == null)
                {
                    return;
                }
                if (!inheritedRepObject.Cross)
                {
                    return;
                }
                e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Strikeout);
                if (!e.Node.Selected)
                {
                    e.Appearance.ForeColor = Color.Gray;
                }
                return;
            }

            if (e.Column != this.inheritedPropertiesColumnElement)
            {
                return;
            }

            InheritedRegistryProperty inheritedProperty = this.treeListInheritedProperties.GetDataRecordByNode(e.Node) as InheritedRegistryProperty;

            if (inheritedProperty == null)
            {
                return;
            }

            ElementTreeViewNode currentElement;
            // Rows whose element is not in the current element map keep the default drawing.
            if (!this.currentElementTreeViewNodes.TryGetValue(inheritedProperty.ParentElementGuid, out currentElement))
            {
                return;
            }

            // Uses module image collection 1 for this element type. Icons are picked by the
            // element's image index, or by key for the group-manager icon.
            DevExpress.Utils.ImageCollection moduleImages = AGInterfaces.UI.Extenders.GraphicsExtenders.ToDEImageCollection(
                AppState.AppSettings.GetModuleImages(this.elementType)[1]);

            ImageAttributes attributes = new ImageAttributes();
            string text = currentElement.Name;
            SizeF textSize = e.Graphics.MeasureString(text, e.Appearance.Font);
            Image image = moduleImages.Images[currentElement.ImageIndex];

            switch (currentElement.Type)
            {
                case GroupNodeType.GROUPS_SUBMENU:
                    {
                        Image imageGrp = moduleImages.Images["groupsManager.png"];

                        if (imageGrp == null)
                        {
                            break;
                        }
                        // The shared images are locked while drawing, so no other drawing of the
                        // same image overlaps.
                        lock (imageGrp)
                        {
                            e.Graphics.DrawImage(imageGrp,
                                new Rectangle(
                                    e.Bounds.Left,
                                    e.Bounds.Top,
                                    16,
                                    16),
                                0,
                                0,
                                imageGrp.Width,
                                imageGrp.Height,
                                GraphicsUnit.Pixel);

                            if (image != null)
                            {
                                lock (image)
                                {
                                    float deltaPixel = 0.5f;

                                    attributes.SetColorMatrix(AGInterfaces.Extenders.ColorExtenders.getColorMatrix(currentElement.hue));

                                    e.Graphics.DrawImage(image,
                                        new Rectangle(
                                            (int)(e.Bounds.Left + 3 * deltaPixel),
                                            (int)(e.Bounds.Top + 5 * deltaPixel),
                                            (int)(16 - 6 * deltaPixel),
                                            (int)(16 - 6 * deltaPixel)),
                                        0,
                                        0,
                                        image.Width,
                                        image.Height,
                                        GraphicsUnit.Pixel,
                                        attributes);
                                }
                            }
                        }
                        break;
                    }
                case GroupNodeType.GROUP:
                    {
                        if (image == null)
                        {
                            break;
                        }
                        lock (image)
                        {
                            attributes.SetColorMatrix(AGInterfaces.Extenders.ColorExtenders.getColorMatrix(currentElement.hue));

                            e.Graphics.DrawImage(image,
                                new Rectangle(
                                    e.Bounds.Left,
                                    e.Bounds.Top,
                                    16,
                                    16),
                                0,
                                0,
                                image.Width,
                                image.Height,
                                GraphicsUnit.Pixel,
                                attributes);
                        }
                        break;
                    }
            }

            // Text starts 16 pixels right when the element icon exists and is centred vertically.
            // Example: bounds height 20 with text height 14 puts the text 3 pixels below the top.
            e.Graphics.DrawString(
                text,
                e.Appearance.Font,
                e.Appearance.GetForeBrush(e.Cache),
                new RectangleF(
                    e.Bounds.Left + (image != null ? 16 : 0),
                    e.Bounds.Top + (e.Bounds.Height - textSize.Height) / 2f,
                    e.Bounds.Width - (image != null ? 16 : 0),
                    textSize.Height));
        }

        /// <summary>
        /// Draws a horizontal line through the middle of each overridden row. It starts after the
        /// row's indent of 16 pixels per level, so for a level-1 row with Left 0 it starts at 16.
        /// The middle uses integer division, so Top 10 and Bottom 31 give 20.
        /// </summary>
        private void treeListInheritedProperties_CustomDrawRow(object sender, CustomDrawRowEventArgs e)
        {
            InheritedRegistryProperty repObject = (InheritedRegistryProperty)this.treeListInheritedProperties.GetDataRecordByNode(e.RowInfo.Node);

            if (!repObject.Cross)
            {
                return;
            }
            float slashY = (e.Bounds.Top + e.Bounds.Bottom) / 2;
            e.Graphics.DrawLine(
                e.Appearance.GetForePen(e.Cache),
                e.RowInfo.Node.Level * 16 + e.Bounds.Left, 
                slashY, 
                e.Bounds.Right, 
                slashY);
        }

        /// <summary>
        /// Double-clicking an inherited row opens the group property editor on the ancestor element
        /// that defines it, not on this element.
        /// </summary>
        private void treeListInheritedProperties_DoubleClick(object sender, EventArgs e)
        {
            DXMouseEventArgs mouse = e as DXMouseEventArgs;

            if (mouse != null)
            {
                TreeListHitInfo nodeHitInfo = this.treeListInheritedProperties.CalcHitInfo(mouse.Location);
                if (nodeHitInfo.Node != null)
                {
                    InheritedRegistryProperty inheritedRegistryProperty = this.
                        treeListInheritedProperties.GetDataRecordByNode(nodeHitInfo.Node) as InheritedRegistryProperty;
                    if (inheritedRegistryProperty != null)
                    {
                        RegistryProperty property = inheritedRegistryProperty.Property;
                        if (property != null)
                        {
                            ((AGInterfaces.UI.ModuleProviders.IPropertiesRegistryProvider)((AGInterfaces.IAutoGRAPHShell)this.shellProvider).PropertiesRegistry).ShowGroupPropertyEditor(
                                this.elementType,
                                inheritedRegistryProperty.ParentElementGuid,
                                property,
                                true,
                                false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Extends the selection to the children of each selected row and enables "Override by
        /// internal property" only when at least one selected row is not yet overridden.
        /// </summary>
        private void procedurePropertiesContextMenu_BeforePopup(object sender, CancelEventArgs e)
        {
            int i = 0;

            // The selection is copied first because it is cleared and rebuilt inside the loop.
            TreeListNode[] selectedNodes = this.treeListInheritedProperties.Selection.ToArray();

            this.treeListInheritedProperties.Selection.Clear();
            TreeListNode[] nodes1 = selectedNodes;
            
            while (i < nodes1.Length)
            {
                TreeListNode nodeTobeSelected = nodes1[i];
                this.treeListInheritedProperties.SelectNode(nodeTobeSelected);
                this.SelectChildNodes(nodeTobeSelected);
                i++;
            }

            foreach (TreeListNode node in this.treeListInheritedProperties.Selection)
            {
                if (!((InheritedRegistryProperty)this.treeListInheritedProperties.GetDataRecordByNode(node)).Cross)
                {
                    this.barButtonItemOverridePropertyByInternal.Enabled = true;
                    return;
                }
            }
            this.barButtonItemOverridePropertyByInternal.Enabled = false;
        }

        /// <summary>
        /// Copies each selected inherited row that is neither crossed out, read-only nor already an
        /// own name into the own list. Each copy is cloned with a new ID, and the inherited row is
        /// then marked crossed out.
        /// </summary>
        private void barButtonItemOverridePropertyByInternal_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            bool somethingChanged = false;

            foreach (TreeListNode node in this.treeListInheritedProperties.Selection)
            {
                InheritedRegistryProperty inheritedRegistryProperty = (InheritedRegistryProperty)
                    this.treeListInheritedProperties.GetDataRecordByNode(node);

                // An own property with this name already exists, so the row is already overridden.
                if (this.allIDs.Contains(inheritedRegistryProperty.name.ToUpper()))
                {
                    continue;
                }
                
                if (inheritedRegistryProperty.Cross || inheritedRegistryProperty.Property.IsReadOnly)
                {
                    continue;
                }

                // The name goes into allIDs before the add. The list count then matches allIDs
                // after the add, so the ListChanged handler skips its rebuild, and the crosses are
                // set here.
                this.allIDs.Add(inheritedRegistryProperty.name.ToUpper());

                RegistryProperty propertyToBeAdded = AutoGRAPHShell.Extenders.GlobalSettingsExtenders
                    .CloneObject(inheritedRegistryProperty.Property);
                // A new ID keeps the copy from clashing with IDs already used as tree keys in the
                // own list.
                propertyToBeAdded.ID = Guid.NewGuid();

                Guid parentID = Guid.Empty;

                // The copy is placed under an own directory whose name matches its inherited
                // parent exactly. Otherwise it goes to the root.
                if (inheritedRegistryProperty.ParentID != Guid.Empty)
                {
                    InheritedRegistryProperty parentRegistryProperty = this._inheritedProperties.FirstOrDefault(
                        p => p.IsDirectory && p.ID == inheritedRegistryProperty.ParentID);
                    string parentName = parentRegistryProperty == null ? null : parentRegistryProperty.name;

                    if (!string.IsNullOrEmpty(parentName))
                    {
                        RegistryProperty existingParentRegistryProperty = this.propertyList.FirstOrDefault(
                            p => p.IsDirectory && p.name == parentName);

                        parentID = existingParentRegistryProperty == null ? Guid.Empty : existingParentRegistryProperty.ID;
                    }
                }
                propertyToBeAdded.ParentID = parentID;

                this.propertyList.Add(propertyToBeAdded);
                somethingChanged = true;

                inheritedRegistryProperty.Cross = true;
            }

            // Both trees are refreshed once after the loop, and only when something was added.
            if (somethingChanged)
            {
                this.treeListInheritedProperties.RefreshDataSource();
                this.treeListJointProperties.RefreshDataSource();
            }
        }
        #endregion Private methods
    }
}
