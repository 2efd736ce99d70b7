/*
 * Edits a tree of context bar commands and menus held by a DeviceCommandsSettings object.
 * GetControlSettings copies the settings' items into a binding list bound to a DevExpress
 * TreeList, which builds the hierarchy from each item's Id and ParentId. SetControlSettings writes
 * the nodes back in their current tree order. Buttons, popup items and their shortcuts add,
 * remove, reorder and re-parent nodes, and copy or paste subtrees through the clipboard with fresh
 * Ids. Focusing a node hands its item to the side panel for editing, and bar shortcuts fire only
 * while the tree has focus.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.Modules.DeviceCommandSender.Settings;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DryIoc;

namespace AutoGRAPHShell.UI.Modules.DeviceCommandSender.Controls {
    public partial class CommandsSettingsForm : ModuleControl {
        #region Constants

        private const string MenuKey = "ContextBarItem_330141EB-DED0-4B81-87B3-8FF7B308578F";

        #endregion

        #region Vars

        /// <summary>
        /// Hatch brush behind _dottedPen, which CustomPaintRow uses to draw group separators.
        /// </summary>
        private Brush _dottedBrush;

        private Pen _dottedPen;

        /// <summary>
        /// Data source of the tree. Adding an item here is what creates its node, so new nodes are
        /// found afterwards by key.
        /// </summary>
        private BindingList<IContextBarItem> _commands;

        /// <summary>
        /// True only while the tree has focus. OnCustomCommandClick cancels every bar shortcut
        /// while it is false.
        /// </summary>
        private bool _shortcutKeysAllowed;

        #endregion
        
        /// <summary> 
        /// Обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region Controls

        private LabelControl labelControl1;
        private PopupMenu popupMenu1;
        private BarButtonItem barButtonItem_AddToThis;
        private BarButtonItem barButtonItem_AddToRoot;
        private BarManager barManager1;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private CommandSettingsControl _cmdRender;
        private SplitContainerControl splitContainerControl1;
        private TreeList _treeCommands;
        private LabelControl labelControl2;
        private SimpleButton _btnRemove;
        private SimpleButton _btnDown;
        private SimpleButton _btnUp;
        private DropDownButton _btnAdd;
        private TreeListColumn treeListColumn1;
        private DevExpress.Utils.ImageCollection imageCollection1;
        private BarButtonItem barButtonItemAddToRoot;
        private BarButtonItem barButtonItemAdd;
        private BarButtonItem barButtonItemRemove;
        private PopupMenu popupMenuEdit;
        private BarButtonItem barButtonItemCopy;
        private BarButtonItem barButtonItemPaste;
        private BarButtonItem barButtonItemProperties;
        private BarButtonItem barButtonItemDown;
        private BarButtonItem barButtonItemUp;

        #endregion

        #region Translate

        /// <summary>
        /// Caption given to buttons created by AddCommand().
        /// </summary>
        [Translatable]
        public string str_NewCommand = "Новая команда";

        [Translatable]
        public string str_NewMenu = "Новое меню";

        #endregion Translate

        public CommandsSettingsForm() {
            InitializeComponent();

            // Items whose ParentId is Guid.Empty become root nodes. This is set before any data
            // source is bound.
            _treeCommands.RootValue = Guid.Empty;

            _treeCommands.GotFocus += OnPanelEnter;
            _treeCommands.LostFocus += OnPanelLeave;

            // Shortcuts go through OnCustomCommandClick, so they can be cancelled when the tree is
            // not focused.
            barManager1.ShortcutItemClick += OnCustomCommandClick;

            CreateDottedPen();
        }

        private void CreateDottedPen() {
            // The LightVertical hatch in default fore and back colours makes a line drawn with
            // this brush look dotted.
            _dottedBrush = new HatchBrush(HatchStyle.LightVertical, Control.DefaultForeColor, Control.DefaultBackColor);
            _dottedPen = new Pen(_dottedBrush);
        }

        private void CommandsSettingsForm_GetControlSettings(object sender, ControlSettingsEventArgs e) {
            if (!(e.SettingsObject is DeviceCommandsSettings settingsObject)) {
                return;
            }

            // Builds a new list from the settings' items, or an empty list when they are null. The
            // items themselves are the same objects.
            _commands = new BindingList<IContextBarItem>(new List<IContextBarItem>(settingsObject.ContextBarItems ?? new IContextBarItem[0]));

            _treeCommands.DataSource = _commands;

            // Together with OnBeforeCollapse, the tree stays fully expanded.
            _treeCommands.ExpandAll();
        }

        private void CommandsSettingsForm_SetControlSettings(object sender, ControlSettingsEventArgs e) {
            if (!(e.SettingsObject is DeviceCommandsSettings settingsObject)) {
                return;
            }

            // NodesIterator.All walks the tree in display order, so moves made with SetNodeIndex
            // or MoveNode show up in the saved order. Each node is converted back to its bound
            // item.
            settingsObject.ContextBarItems =
                _treeCommands.NodesIterator.All
                    .Select(Converter)
                    .ToArray(_commands.Count);
        }

        #region Events - Code

        private void OnPanelLeave(object sender, EventArgs e) {
            _shortcutKeysAllowed = false;
        }

        private void OnCustomCommandClick(object e, ShortcutItemClickEventArgs f) {
            if (!_shortcutKeysAllowed) {
                f.Cancel = true;
            }
        }

        /// <summary>
        /// Only rows whose item has BeginGroup get custom drawing. Every other row returns early
        /// and is drawn by the tree as usual.
        /// </summary>
        private void CustomPaintRow(object e, CustomDrawRowEventArgs f) {
            TreeListNode node = f.RowInfo.Node;

            var item = GetItem(node);

            if (item is null || !item.BeginGroup) {
                return;
            }

            // Draws the normal row first, then a dotted line along its top edge marks where the
            // group starts. Handled stops the tree from drawing the row again over it.
            f.DefaultDraw();

            var bound = f.Bounds;

            f.Cache.DrawLine(_dottedPen, bound.Location, new Point(bound.Right, bound.Top));

            f.Handled = true;
        }

        private void OnPanelEnter(object sender, EventArgs e) {
            _shortcutKeysAllowed = true;
        }

        /// <summary>
        /// The side panel always shows the item of the focused node, or null when no node is
        /// focused.
        /// </summary>
        private void OnChangeCurrentNode(object sender, FocusedNodeChangedEventArgs e) {
            _cmdRender.CurrentItem = GetFocusedItem();
        }

        private void OnBeforeCollapse(object sender, BeforeCollapseEventArgs e) {
            e.CanCollapse = false;
        }

        /// <summary>
        /// Drops beside any node are allowed. Drops as a child are refused unless the target item
        /// is a menu, so buttons never get children by dragging.
        /// </summary>
        private void _treeCommands_DragOver(object sender, DragEventArgs e) {
            var dragEventArgs = _treeCommands.GetDXDragEventArgs(e);

            if (dragEventArgs.DragInsertPosition == DragInsertPosition.AsChild) {
                if (!(GetItem(dragEventArgs.TargetNode) is IContextBarMenu)) {
                    e.Effect = DragDropEffects.None;
                }
            }
        }

        private void btn_Add_Standard(object e, EventArgs f) {
            AddCommand();
        }

        private void btn_Add_DropDown(object e, ItemClickEventArgs f) {
            AddCommand();
        }

        private void btn_Add_DropDownEx(object e, ItemClickEventArgs f) {
            AddCommandToEnd();
        }

        private void barButtonItemProperties_ItemClick(object e, ItemClickEventArgs f) {
            FocusRender();
        }

        private void barButtonItemRemove_ItemClick(object e, ItemClickEventArgs f) {
            if (!CheckNodesFocused()) {
                return;
            }

            MoveUpNode();
        }

        private void barButtonItemAddToRoot_ItemClick(object e, ItemClickEventArgs f) {
            if (!CheckNodesFocused()) {
                return;
            }

            MoveDownNode();
        }

        private void _btnUp_Click(object e, EventArgs f) {
            if (!CheckNodesFocused()) {
                return;
            }

            MoveUpNode();
        }

        private void _btnDown_Click(object e, EventArgs f) {
            if (!CheckNodesFocused()) {
                return;
            }

            MoveDownNode();
        }

        /// <summary>
        /// Takes a snapshot of the selection first, so removal works from a fixed list rather than
        /// the live Selection collection.
        /// </summary>
        private void btn_Up_Standard(object e, EventArgs f) {
            List<TreeListNode> nodes = _treeCommands.Selection.ToList(_treeCommands.Selection.Count);

            RemoveNodes(nodes);
        }

        private void barButtonItemCopy_ItemClick(object e, ItemClickEventArgs f) {
            // When every node is selected, only the root nodes are passed on. GetItems already
            // appends each node's descendants, so passing the whole selection would copy children
            // twice.
            if (_treeCommands.AllNodesCount == _treeCommands.Selection.Count) {
                CopyToClipboard(_treeCommands.Nodes.ToList());
            } else {
                CopyToClipboard(_treeCommands.Selection.ToList(_treeCommands.Selection.Count));
            }
        }

        private void barButtonItemPaste_ItemClick(object e, ItemClickEventArgs f) {
            if (!HasClipboardData()) {
                return;
            }

            var commands = PaseFromClipboard();

            if (!(commands is object)) {
                return;
            }

            // The focused item is read once, so every pasted item is placed relative to the same
            // target.
            var focusedItem = GetFocusedItem();

            var resultNodes = new List<TreeListNode>(commands.Count);

            foreach (var cmd in commands) {
                resultNodes.Add(AddCommand(cmd, focusedItem));
            }

            // Leaves only the pasted nodes selected.
            _treeCommands.Selection.Clear();

            _treeCommands.Selection.Add(resultNodes);
        }

        /// <summary>
        /// Creates a button captioned str_NewCommand next to or inside the focused item, then
        /// focuses it, which also shows it in the side panel.
        /// </summary>
        private TreeListNode AddCommand() {
            TreeListNode resultNode;

            var newCommand = new ContextBarButton { Caption = str_NewCommand };

            resultNode = AddCommand(newCommand, GetFocusedItem());

            _treeCommands.FocusedNode = resultNode;

            return resultNode;
        }

        /// <summary>
        /// Chooses the parent when the command has none. If the focused item is menu M, the new
        /// command becomes M's child. If the focused item is a button under parent P, the new
        /// command becomes P's child. With no focused item it stays at the root. In each of these
        /// cases index stays -1, so the node is appended at the end of its siblings.
        /// </summary>
        private TreeListNode AddCommand(IContextBarItem command, IContextBarItem currentItem) {
            TreeListNode resultNode;

            var id = Guid.Empty;

            if (command.ParentId == Guid.Empty && currentItem != null) {
                id = currentItem is ContextBarMenu ? currentItem.Id : currentItem.ParentId;
            }

            int index = -1;
            // This test runs before ParentId is filled in below. Only commands that already carry
            // a parent, such as pasted children, are moved to just after the focused node.
            if (!(currentItem is ContextBarMenu) && command.ParentId != Guid.Empty) {
                index = _treeCommands.GetNodeIndex(_treeCommands.FocusedNode) + 1;
            }

            if (command.ParentId == Guid.Empty) {
                command.ParentId = id;
            }

            _commands.Add(command);

            // The node exists only after the binding list has been added to, so it is looked up by
            // its Guid key.
            resultNode = _treeCommands.FindNodeByKeyID(command.Id);

            if (index != -1) {
                _treeCommands.SetNodeIndex(resultNode, index);
            }

            _treeCommands.ExpandAll();

            return resultNode;
        }

        private void FocusRender() {
            _cmdRender.Focus();
            _cmdRender.FocusStart();
        }

        /// <summary>
        /// Swaps the node with its previous sibling. At index 0 nothing changes.
        /// BeginUpdate/EndUpdate in finally keeps the tree from repainting mid-move, even on the
        /// early returns.
        /// </summary>
        private void MoveUpNode(TreeListNode node = null) {
            _treeCommands.BeginUpdate();

            try {
                if (node == null) {
                    node = _treeCommands.FocusedNode;
                }

                if (node == null) {
                    return;
                }

                int i = _treeCommands.GetNodeIndex(node) - 1;

                if (i < 0) {
                    return;
                }

                _treeCommands.SetNodeIndex(node, i);
            } finally {
                _treeCommands.EndUpdate();
            }
        }

        private void barButtonItemDown_ItemClick(object e, ItemClickEventArgs f) {
            if (!CheckNodesFocused()) {
                return;
            }

            LevelUpNode();
        }

        private void MoveDownNode(TreeListNode node = null) {
            _treeCommands.BeginUpdate();

            try {
                if (node == null) {
                    node = _treeCommands.FocusedNode;
                }

                if (node == null) {
                    return;
                }

                // Moves the node one position later among its siblings.
                int i = _treeCommands.GetNodeIndex(node) + 1;

                _treeCommands.SetNodeIndex(node, i);
            } finally {
                _treeCommands.EndUpdate();
            }
        }

        private void barButtonItemUp_ItemClick(object e, ItemClickEventArgs f) {
            if (!CheckNodesFocused()) {
                return;
            }

            MoveNodeTopLevel();
        }

        /// <summary>
        /// Moves the node inside the sibling directly below it, as that menu's first child. Nothing
        /// happens if there is no next sibling or it is not a menu.
        /// </summary>
        private void MoveNodeTopLevel(TreeListNode node = null) {
            _treeCommands.BeginUpdate();

            try {
                if (node == null) {
                    node = _treeCommands.FocusedNode;
                }

                if (node == null) {
                    return;
                }

                var item = GetItem(node);

                var refNode = node.NextNode;

                var menu = GetItem(refNode) as IContextBarMenu;

                if (item is null || refNode is null || menu is null) {
                    return;
                }

                _treeCommands.MoveNode(node, refNode, true);

                _treeCommands.SetNodeIndex(node, 0);
            } finally {
                _treeCommands.EndUpdate();
            }
        }

        /// <summary>
        /// Moves a node out of its parent to the grandparent's level. Setting its index to the
        /// former parent's index places it just before that parent. Root nodes return early because
        /// their parent item is null.
        /// </summary>
        private void LevelUpNode(TreeListNode node = null) {
            _treeCommands.BeginUpdate();

            try {
                if (node == null) {
                    node = _treeCommands.FocusedNode;
                }

                if (node == null) {
                    return;
                }

                var item = GetItem(node);

                var refNode = node.ParentNode;

                var parent = GetItem(refNode);

                if (item is null || parent is null) {
                    return;
                }

                _treeCommands.MoveNode(node, refNode.ParentNode, true);

                _treeCommands.SetNodeIndex(node, _treeCommands.GetNodeIndex(refNode));
            } finally {
                _treeCommands.EndUpdate();
            }
        }

        #endregion

        #region Methods

        private void RemoveNode(TreeListNode node = null) {
            node ??= _treeCommands.FocusedNode;

            node?.Remove();
        }

        /// <summary>
        /// Skips nodes that are no longer in the tree, such as children removed together with a
        /// parent that came earlier in the list.
        /// </summary>
        private void RemoveNodes(List<TreeListNode> nodes) {
            foreach (var node in nodes) {
                TreeListNode res;
                if ((res = _treeCommands.FindNodeByID(node.Id)) == null) {
                    continue;
                }

                RemoveNode(node);
            }
        }

        private void CopyToClipboard(IList<TreeListNode> nodes) {
            if (nodes is null) {
                throw new ArgumentNullException(nameof(nodes));
            }

            CopyToClipboard(GetItems(nodes, true).ToList());
        }

        /// <summary>
        /// Yields cloned items depth-first, each parent before its descendants. PaseFromClipboard
        /// depends on that order.
        /// </summary>
        private IEnumerable<IContextBarItem> GetItems(IEnumerable<TreeListNode> source, bool includeChildren) {
            foreach (var item in source) {
                var converted = (IContextBarItem)((ICloneable)GetItem(item))?.Clone();

                if (converted is null) {
                    continue;
                }

                if (includeChildren) {
                    // Only the top-level copies lose their parent, so pasting attaches them to the
                    // focused item. Descendants are visited with includeChildren false and keep
                    // ParentId pointing at their copied parent.
                    converted.ParentId = Guid.Empty;
                }

                yield return converted;

                if (item.HasChildren) {
                    var childs = GetItems(item.Nodes, false);

                    foreach (var child in childs) {
                        yield return child;
                    }
                }
            }
        }

        private static void CopyToClipboard(List<IContextBarItem> source) {
            if (source is null) {
                throw new ArgumentNullException(nameof(source));
            }

            // "ContextBarList" is the clipboard format name shared by Copy, Paste and
            // CheckDataFormat.
            CopyPaste<List<IContextBarItem>>.Copy(source, "ContextBarList");
        }

        /// <summary>
        /// Gives each pasted item a new Guid, so pasting the same data twice never collides with
        /// existing keys. Parent links are rewritten to the new Ids.
        /// </summary>
        private List<IContextBarItem> PaseFromClipboard() {
            if (!HasClipboardData()) {
                return null;
            }

            var source = CopyPaste<List<IContextBarItem>>.Paste("ContextBarList");

            if (source is null) {
                return null;
            }

            // Maps each old Id to its new Id. A repeated old Id is overwritten, so later children
            // link to the most recent copy.
            var keyPair = new Dictionary<Guid, Guid>();

            var target = new List<IContextBarItem>(source.Count);

            foreach (var container in source) {
                var id = Guid.NewGuid();

                if (!keyPair.ContainsKey(container.Id)) {
                    keyPair.Add(container.Id, id);
                } else {
                    keyPair[container.Id] = id;
                }

                container.Id = id;

                if (container.ParentId != Guid.Empty) {
                    // The parent's old Id must already be in keyPair. This holds because GetItems
                    // lists every parent before its children.
                    container.ParentId = keyPair[container.ParentId];
                }

                target.Add(container);
            }

            return target;
        }

        private static bool HasClipboardData() => CopyPaste<List<IContextBarItem>>.CheckDataFormat("ContextBarList");

        private IContextBarItem GetFocusedItem() => GetItem(_treeCommands.FocusedNode);

        /// <summary>
        /// Looks up the bound row by the node's internal integer id, not by the item's Guid key.
        /// FindNodeByKeyID is used for the Guid.
        /// </summary>
        private IContextBarItem GetItem(TreeListNode node) => node is null
                           ? null
                           : (IContextBarItem)_treeCommands.GetRow(node.Id);

        /// <summary>
        /// True when nothing is selected, or when exactly one node is selected and it is the
        /// focused one. With several nodes selected, the move commands do nothing.
        /// </summary>
        private bool CheckNodesFocused() {
            if (_treeCommands.Selection.Count <= 1 && !_treeCommands.Selection.Any()) {
                return true;
            }

            if (_treeCommands.Selection.Count == 1 && _treeCommands.Selection[0] == _treeCommands.FocusedNode) {
                return true;
            }

            return false;
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Designer

        /// <summary>
        /// Designer setup. KeyFieldName "Id" and ParentFieldName "ParentId" make the tree build its
        /// hierarchy from the items. MultiSelect and multiple-node dragging are enabled, and the
        /// SetControlSettings/GetControlSettings handlers are attached here.
        /// </summary>
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommandsSettingsForm));
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barButtonItem_AddToThis = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_AddToRoot = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemAddToRoot = new DevExpress.XtraBars.BarButtonItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.barButtonItemAdd = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemRemove = new DevExpress.XtraBars.BarButtonItem();
            this._cmdRender = new AutoGRAPHShell.UI.Modules.DeviceCommandSender.Controls.CommandSettingsControl();
            this.barButtonItemDown = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemUp = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemProperties = new DevExpress.XtraBars.BarButtonItem();
            this.popupMenuEdit = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barButtonItemCopy = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemPaste = new DevExpress.XtraBars.BarButtonItem();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this._treeCommands = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this._btnAdd = new DevExpress.XtraEditors.DropDownButton();
            this._btnRemove = new DevExpress.XtraEditors.SimpleButton();
            this._btnDown = new DevExpress.XtraEditors.SimpleButton();
            this._btnUp = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._treeCommands)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(3, 3);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(67, 13);
            this.labelControl1.TabIndex = 1;
            this.labelControl1.Text = "Предпросмотр";
            // 
            // popupMenu1
            // 
            this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem_AddToThis),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem_AddToRoot)});
            this.popupMenu1.Manager = this.barManager1;
            this.popupMenu1.Name = "popupMenu1";
            // 
            // barButtonItem_AddToThis
            // 
            this.barButtonItem_AddToThis.Caption = "Добавить элемент меню к текущему пункту меню";
            this.barButtonItem_AddToThis.Id = 1;
            this.barButtonItem_AddToThis.ImageOptions.ImageIndex = 1;
            this.barButtonItem_AddToThis.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Insert);
            this.barButtonItem_AddToThis.Name = "barButtonItem_AddToThis";
            this.barButtonItem_AddToThis.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btn_Add_DropDown);
            // 
            // barButtonItem_AddToRoot
            // 
            this.barButtonItem_AddToRoot.Caption = "Добавить элемент в конец";
            this.barButtonItem_AddToRoot.Id = 0;
            this.barButtonItem_AddToRoot.ImageOptions.ImageIndex = 0;
            this.barButtonItem_AddToRoot.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.MButton | System.Windows.Forms.Keys.Back | System.Windows.Forms.Keys.Space | System.Windows.Forms.Keys.Control);
            this.barButtonItem_AddToRoot.Name = "barButtonItem_AddToRoot";
            this.barButtonItem_AddToRoot.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btn_Add_DropDownEx);
            // 
            // barButtonItemAddToRoot
            // 
            this.barButtonItemAddToRoot.Caption = "Добавить новое меню к текущему пункту меню";
            this.barButtonItemAddToRoot.Id = 4;
            this.barButtonItemAddToRoot.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Back | System.Windows.Forms.Keys.Space | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt);
            this.barButtonItemAddToRoot.Name = "barButtonItemAddToRoot";
            this.barButtonItemAddToRoot.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemAddToRoot_ItemClick);
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Images = this.imageCollection1;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItem_AddToRoot,
            this.barButtonItem_AddToThis,
            this.barButtonItemAdd,
            this.barButtonItemRemove,
            this.barButtonItemAddToRoot,
            this.barButtonItemUp,
            this.barButtonItemDown,
            this.barButtonItemProperties,
            this.barButtonItemCopy,
            this.barButtonItemPaste});
            this.barManager1.MaxItemId = 11;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new System.Drawing.Size(508, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 370);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new System.Drawing.Size(508, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 370);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(508, 0);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 370);
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            this.imageCollection1.InsertGalleryImage("add_24x24.png", "images/actions/add_24x24.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/add_24x24.png"), 0);
            this.imageCollection1.Images.SetKeyName(0, "add_24x24.png");
            this.imageCollection1.InsertGalleryImage("add_7.png", "images/actions/add_7_24x24.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/add_7_24x24.png"), 1);
            this.imageCollection1.Images.SetKeyName(1, "add_7.png");
            // 
            // barButtonItemAdd
            // 
            this.barButtonItemAdd.Caption = "Добавить";
            this.barButtonItemAdd.Id = 2;
            this.barButtonItemAdd.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Delete);
            this.barButtonItemAdd.Name = "barButtonItemAdd";
            this.barButtonItemAdd.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btn_Up_Standard);
            // 
            // barButtonItemRemove
            // 
            this.barButtonItemRemove.Caption = "Удалить";
            this.barButtonItemRemove.Id = 3;
            this.barButtonItemRemove.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.Up);
            this.barButtonItemRemove.Name = "barButtonItemRemove";
            this.barButtonItemRemove.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemRemove_ItemClick);
            // 
            // _cmdRender
            // 
            this._cmdRender.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._cmdRender.Enabled = false;
            this._cmdRender.Location = new System.Drawing.Point(3, 22);
            this._cmdRender.Name = "_cmdRender";
            this._cmdRender.Size = new System.Drawing.Size(334, 345);
            this._cmdRender.TabIndex = 11;
            // 
            // barButtonItemDown
            // 
            this.barButtonItemDown.Caption = "Вниз на один уровень";
            this.barButtonItemDown.Id = 7;
            this.barButtonItemDown.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.Left);
            this.barButtonItemDown.Name = "barButtonItemDown";
            this.barButtonItemDown.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemDown_ItemClick);
            // 
            // barButtonItemUp
            // 
            this.barButtonItemUp.Caption = "Вверх одного уровня";
            this.barButtonItemUp.Id = 6;
            this.barButtonItemUp.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.Right);
            this.barButtonItemUp.Name = "barButtonItemUp";
            this.barButtonItemUp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemUp_ItemClick);
            // 
            // barButtonItemProperties
            // 
            this.barButtonItemProperties.Caption = "Свойства";
            this.barButtonItemProperties.Id = 8;
            this.barButtonItemProperties.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F2);
            this.barButtonItemProperties.Name = "barButtonItemProperties";
            this.barButtonItemProperties.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemProperties_ItemClick);
            // 
            // popupMenuEdit
            // 
            this.popupMenuEdit.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemProperties, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemRemove, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemAddToRoot),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemUp),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemDown),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemCopy, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemPaste),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemAdd, true)});
            this.popupMenuEdit.Manager = this.barManager1;
            this.popupMenuEdit.Name = "popupMenuEdit";
            // 
            // barButtonItemCopy
            // 
            this.barButtonItemCopy.Caption = "Копировать";
            this.barButtonItemCopy.Id = 9;
            this.barButtonItemCopy.ItemShortcut = new DevExpress.XtraBars.BarShortcut(((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Control))));
            this.barButtonItemCopy.Name = "barButtonItemCopy";
            this.barButtonItemCopy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemCopy_ItemClick);
            // 
            // barButtonItemPaste
            // 
            this.barButtonItemPaste.Caption = "Вставить";
            this.barButtonItemPaste.Id = 10;
            this.barButtonItemPaste.ItemShortcut = new DevExpress.XtraBars.BarShortcut(((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.V | System.Windows.Forms.Keys.Control))));
            this.barButtonItemPaste.Name = "barButtonItemPaste";
            this.barButtonItemPaste.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemPaste_ItemClick);
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl1.Name = "splitContainerControl1";
            // 
            // splitContainerControl1.Panel1
            // 
            this.splitContainerControl1.Panel1.Controls.Add(this._treeCommands);
            this.splitContainerControl1.Panel1.Controls.Add(this.labelControl2);
            this.splitContainerControl1.Panel1.Controls.Add(this._btnRemove);
            this.splitContainerControl1.Panel1.Controls.Add(this._btnDown);
            this.splitContainerControl1.Panel1.Controls.Add(this._btnUp);
            this.splitContainerControl1.Panel1.Controls.Add(this._btnAdd);
            this.splitContainerControl1.Panel1.MinSize = 135;
            this.splitContainerControl1.Panel1.Padding = new System.Windows.Forms.Padding(3);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            // 
            // splitContainerControl1.Panel2
            // 
            this.splitContainerControl1.Panel2.Controls.Add(this._cmdRender);
            this.splitContainerControl1.Panel2.Controls.Add(this.labelControl1);
            this.splitContainerControl1.Panel2.Padding = new System.Windows.Forms.Padding(3);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(508, 370);
            this.splitContainerControl1.SplitterPosition = 163;
            this.splitContainerControl1.TabIndex = 12;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // _treeCommands
            // 
            this._treeCommands.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._treeCommands.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1});
            this._treeCommands.DataSource = null;
            this._treeCommands.KeyFieldName = "Id";
            this._treeCommands.Location = new System.Drawing.Point(3, 22);
            this._treeCommands.Name = "_treeCommands";
            this._treeCommands.OptionsBehavior.Editable = false;
            this._treeCommands.OptionsDragAndDrop.DragNodesMode = DevExpress.XtraTreeList.DragNodesMode.Multiple;
            this._treeCommands.OptionsFilter.AllowFilterEditor = false;
            this._treeCommands.OptionsFind.AllowFindPanel = false;
            this._treeCommands.OptionsMenu.EnableColumnMenu = false;
            this._treeCommands.OptionsMenu.EnableFooterMenu = false;
            this._treeCommands.OptionsMenu.ShowAutoFilterRowItem = false;
            this._treeCommands.OptionsCustomization.AllowBandMoving = false;
            this._treeCommands.OptionsCustomization.AllowBandResizing = false;
            this._treeCommands.OptionsCustomization.AllowColumnMoving = false;
            this._treeCommands.OptionsCustomization.AllowFilter = false;
            this._treeCommands.OptionsCustomization.AllowQuickHideColumns = false;
            this._treeCommands.OptionsSelection.EnableAppearanceFocusedCell = false;
            this._treeCommands.OptionsSelection.MultiSelect = true;
            this._treeCommands.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.RowFullFocus;
            this._treeCommands.OptionsView.ShowButtons = false;
            this._treeCommands.OptionsView.ShowColumns = false;
            this._treeCommands.OptionsView.ShowFirstLines = false;
            this._treeCommands.OptionsView.ShowHorzLines = false;
            this._treeCommands.OptionsView.ShowIndicator = false;
            this._treeCommands.OptionsView.ShowVertLines = false;
            this._treeCommands.ParentFieldName = "ParentId";
            this._treeCommands.SelectImageList = this.imageCollection1;
            this._treeCommands.Size = new System.Drawing.Size(157, 317);
            this._treeCommands.TabIndex = 14;
            this._treeCommands.BeforeCollapse += new DevExpress.XtraTreeList.BeforeCollapseEventHandler(this.OnBeforeCollapse);
            this._treeCommands.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.OnChangeCurrentNode);
            this._treeCommands.CustomDrawRow += new DevExpress.XtraTreeList.CustomDrawRowEventHandler(this.CustomPaintRow);
            this._treeCommands.DragOver += new System.Windows.Forms.DragEventHandler(this._treeCommands_DragOver);
            // 
            // treeListColumn1
            // 
            this.treeListColumn1.FieldName = "DisplayName";
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.OptionsColumn.AllowEdit = false;
            this.treeListColumn1.OptionsColumn.ReadOnly = true;
            this.treeListColumn1.Visible = true;
            this.treeListColumn1.VisibleIndex = 0;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(3, 3);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(56, 13);
            this.labelControl2.TabIndex = 13;
            this.labelControl2.Text = "Доступные";
            // 
            // _btnAdd
            // 
            this._btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._btnAdd.AutoSize = true;
            this._btnAdd.DropDownControl = this.popupMenu1;
            this._btnAdd.ImageOptions.Image = global::AutoGRAPHShell.Properties.Resources.Add_ListUp_16x16;
            this._btnAdd.Location = new System.Drawing.Point(3, 345);
            this._btnAdd.Name = "_btnAdd";
            this._btnAdd.Size = new System.Drawing.Size(40, 22);
            this._btnAdd.TabIndex = 15;
            this._btnAdd.ToolTip = "Добавить";
            this._btnAdd.Click += new System.EventHandler(this.btn_Add_Standard);
            // 
            // _btnRemove
            // 
            this._btnRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._btnRemove.AutoSize = true;
            this._btnRemove.ImageOptions.Image = global::AutoGRAPHShell.Properties.Resources.RemoveListElement_16x16;
            this._btnRemove.Location = new System.Drawing.Point(49, 345);
            this._btnRemove.Name = "_btnRemove";
            this._btnRemove.Size = new System.Drawing.Size(24, 22);
            this._btnRemove.TabIndex = 16;
            this._btnRemove.ToolTip = "Удалить";
            this._btnRemove.Click += new System.EventHandler(this.btn_Up_Standard);
            // 
            // _btnDown
            // 
            this._btnDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._btnDown.AutoSize = true;
            this._btnDown.ImageOptions.Image = global::AutoGRAPHShell.Properties.Resources.MoveDown_ListUp_16x16;
            this._btnDown.Location = new System.Drawing.Point(109, 345);
            this._btnDown.Name = "_btnDown";
            this._btnDown.Size = new System.Drawing.Size(24, 22);
            this._btnDown.TabIndex = 18;
            this._btnDown.Click += new System.EventHandler(this._btnDown_Click);
            // 
            // _btnUp
            // 
            this._btnUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._btnUp.AutoSize = true;
            this._btnUp.ImageOptions.Image = global::AutoGRAPHShell.Properties.Resources.MoveUp_ListUp_16x16;
            this._btnUp.Location = new System.Drawing.Point(79, 345);
            this._btnUp.Name = "_btnUp";
            this._btnUp.Size = new System.Drawing.Size(24, 22);
            this._btnUp.TabIndex = 17;
            this._btnUp.Click += new System.EventHandler(this._btnUp_Click);
            // 
            // CommandsSettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.MinimumSize = new System.Drawing.Size(300, 200);
            this.Name = "CommandsSettingsForm";
            this.Size = new System.Drawing.Size(508, 370);
            this.Text = "Командыs";
            this.SetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.CommandsSettingsForm_SetControlSettings);
            this.GetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.CommandsSettingsForm_GetControlSettings);
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._treeCommands)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuEdit)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Used by SetControlSettings. The as-cast yields null instead of throwing for a row that
        /// is not an IContextBarItem.
        /// </summary>
        private IContextBarItem Converter(TreeListNode node) => this._treeCommands.GetRow(node.Id) as IContextBarItem;

        #endregion
    }
}
