/*
 * Edits a tree of context-bar menus and commands inside a DevExpress TreeList and hands the result
 * back through the module's settings events. OnGetControlSettingsHandler copies the stored items
 * into _DeviceCommands, and the tree binds to that list by Id and ParentId. Toolbar buttons, popup
 * bar items and keyboard shortcuts then add, remove, reorder, nest, copy and paste nodes, while
 * the focused row is passed to commandSettingsControl for editing. OnSetControlSettingsHandler
 * reads every node back out of the tree to save it. Copy and paste go through the clipboard under
 * CONST_ContextBarItem_Id, and pasted items get fresh ids with their parent links remapped.
 */
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.Modules.DeviceCommandSender.Settings;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.ViewInfo.Internal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI.Modules.DeviceCommandSender.Controls
{
    public class CommandsSettingsForm : ModuleControl
    {
        /// <summary>
        /// Clipboard format key shared by CopyToClipboard, PasteItems and HasPasteData, so only
        /// data copied from this control is offered for pasting.
        /// </summary>
        private const string CONST_ContextBarItem_Id = "ContextBarItem_330141EB-DED0-4B81-87B3-8FF7B308578F";

        /// <summary>
        /// Caption given to each item that AddCommand creates.
        /// </summary>
        [TranslatableAttribute]
        public string str_NewCommand ="New command";

        /// <summary>
        /// Caption given to each menu that AddMenu creates.
        /// </summary>
        [TranslatableAttribute]
        public string str_NewMenu ="New menu";

        /// <summary>
        /// Hatched brush behind _DragDrawPen, created once in InitDragStyle.
        /// </summary>
        private Brush _DragDrawBrush;

        /// <summary>
        /// Pen that treList_CustomDrawRow uses to draw the separator line above items whose
        /// BeginGroup is set.
        /// </summary>
        private Pen _DragDrawPen;

        /// <summary>
        /// Bound data source of the tree. It stays null until OnGetControlSettingsHandler runs, so
        /// InsertItem and OnSetControlSettingsHandler need settings to have been loaded first.
        /// </summary>
        private BindingList<IContextBarItem> _DeviceCommands;

        /// <summary>
        /// True while the tree has input focus. ParentForm_ShortcutItemClick reads it so that keys
        /// such as Delete, Insert or Ctrl+C do nothing to the tree while another control, such as
        /// commandSettingsControl, has focus.
        /// </summary>
        private bool _TreeListFocused;

        private System.ComponentModel.IContainer components;

        private LabelControl labelControl_NoCmdOptions;

        private PopupMenu popupMenu_AddRemove;

        private BarButtonItem barButtonItem_AddMenu;

        private BarButtonItem barButtonItem_AddCommand;

        private BarManager barManager;

        private BarDockControl barDockControl_Top;

        private BarDockControl barDockControl_Bottom;

        private BarDockControl barDockControl_Left;

        private BarDockControl barDockControl_Right;

        private CommandSettingsControl commandSettingsControl;
        
        private SplitContainerControl splitContainerControl;

        private TreeList treeList;

        private LabelControl label_NoCommands;

        private SimpleButton button_RootDown;

        private SimpleButton button_RootUp;

        private SimpleButton button_RootRemove;

        private DropDownButton dropDownButton_AddRemove;

        private TreeListColumn treeListColumn;

        private ImageCollection imagesCollection;

        private BarButtonItem barButtonItem_Remove;

        private BarButtonItem barButtonItem_Copy;

        private BarButtonItem barButtonItem_Paste;

        private BarButtonItem barButtonItem_Rename;

        private PopupMenu popupMenu_Edit;

        private BarButtonItem barButtonItem_Up;

        private BarButtonItem barButtonItem_Down;

        private BarButtonItem barButtonItem_LevelUp;

        private BarButtonItem barButtonItem_LevelDown;

        public CommandsSettingsForm()
        {
            InitializeComponent();

            // Rows whose ParentId is Guid.Empty become root nodes, which is why top-level items
            // and cleared clipboard items carry Guid.Empty.
            treeList.RootValue = Guid.Empty;
            treeList.GotFocus += treeListView_Empty_GotFocus;
            treeList.LostFocus += treeListView_Empty_LostFocus;

            // Every bar-item shortcut passes through this handler first and is cancelled while the
            // tree is not focused.
            barManager.ShortcutItemClick += ParentForm_ShortcutItemClick;

            InitDragStyle();
        }

        private void InitDragStyle()
        {
            _DragDrawBrush = new HatchBrush(HatchStyle.LightVertical, Control.DefaultForeColor, Control.DefaultBackColor);

            _DragDrawPen = new Pen(_DragDrawBrush);
        }

        /// <summary>
        /// Loads the settings into the tree. A null item array is treated as empty. The items are
        /// copied into a new list, so adding or removing rows changes _DeviceCommands and not the
        /// settings array.
        /// </summary>
        private void OnGetControlSettingsHandler(object sender, ControlSettingsEventArgs e)
        {
            var settings = e.SettingsObject as DeviceCommandsSettings;
            if (settings is null)
                return;

            var contextBarItems = settings.ContextBarItems;

            if (contextBarItems == null)
                contextBarItems = new IContextBarItem[0];

            _DeviceCommands = new BindingList<IContextBarItem>(new List<IContextBarItem>(contextBarItems));

            treeList.DataSource = _DeviceCommands;
            // The tree is kept fully expanded, because treeList_BeforeCollapse refuses every
            // collapse.
            treeList.ExpandAll();
        }

        /// <summary>
        /// Writes the edited tree back by reading the bound row of every node the NodesIterator
        /// visits. The saved array therefore follows the nodes the tree holds, not the order of
        /// _DeviceCommands.
        /// </summary>
        private void OnSetControlSettingsHandler(object sender, ControlSettingsEventArgs e)
        {
            var settings = e.SettingsObject as DeviceCommandsSettings;
            if (settings is null)
                return;

            settings.ContextBarItems = treeList.NodesIterator.All.Select(GetRow).ToArray(_DeviceCommands.Count);
        }

        private void ParentForm_ShortcutItemClick(object sender, ShortcutItemClickEventArgs a)
        {
            if (!_TreeListFocused)
                a.Cancel = true;
        }

        /// <summary>
        /// Only rows whose item has BeginGroup set are painted here. The default row is drawn
        /// first, then a line along its top edge, and Handled stops the tree from drawing the row
        /// again.
        /// </summary>
        private void treeList_CustomDrawRow(object sender, CustomDrawRowEventArgs e)
        {
            var node = e.RowInfo.Node;
            var item = GetItem(node);
            if (item is null || !item.BeginGroup)
                return;

            e.DefaultDraw();

            var rect = e.Bounds;
            var point = rect.Location;

            rect = e.Bounds;
            var point2 = new Point(rect.Right, rect.Top);

            // Отрисовываем линию
            e.Cache.DrawLine(_DragDrawPen, point, point2);
            e.Handled = true;
        }

        private void treeListView_Empty_GotFocus(object sender, EventArgs e)
        {
            _TreeListFocused = true;
        }

        private void treeListView_Empty_LostFocus(object sender, EventArgs e)
        {
            _TreeListFocused = false;
        }

        private void treeList_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            commandSettingsControl.ContextItem = GetFocusedRow();
        }

        /// <summary>
        /// Collapsing is disabled, and ShowButtons is off, so every child stays visible.
        /// </summary>
        private void treeList_BeforeCollapse(object sender, BeforeCollapseEventArgs e)
        {
            e.CanCollapse = false;
        }

        /// <summary>
        /// Stops a drop as a child onto any item that is not a menu. Drops before or after a node
        /// keep whatever effect the tree chose.
        /// </summary>
        private void treeList_DragOver(object sender, DragEventArgs e)
        {
            var dragEventArgs = treeList.GetDXDragEventArgs(e);

            if (dragEventArgs.DragInsertPosition != DragInsertPosition.AsChildNode)
                return;

            if (GetItem(dragEventArgs.TargetNode) is IContextBarMenu == false)
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Clicking the main part of the drop-down button adds a command. The arrow opens
        /// popupMenu_AddRemove, which offers both command and menu.
        /// </summary>
        private void dropDownButton_AddRemove_Click(object sender, EventArgs e)
        {
            AddCommand();
        }

        private void barButtonItem_AddMenu_ItemClick(object sender, ItemClickEventArgs e)
        {
            AddMenu();
        }

        private void barButtonItem_AddCommand_ItemClick(object sender, ItemClickEventArgs e)
        {
            AddCommand();
        }

        /// <summary>
        /// The selection is copied into a list first, because removing nodes changes
        /// treeList.Selection while it is being walked.
        /// </summary>
        private void button_RootRemove_Click(object sender, EventArgs e)
        {
            List<TreeListNode> list = treeList.Selection.ToList(treeList.Selection.Count);
            RemoveNodes(list);
        }

        /// <summary>
        /// Like the other move handlers, this does nothing when the selection is not just the
        /// focused node, because the move methods act on FocusedNode.
        /// </summary>
        private void button_RootDown_Click(object sender, EventArgs e)
        {
            if (!IsSingleSelection())
                return;

            MoveDown();
        }

        private void button_RootUp_Click(object sender, EventArgs e)
        {
            if (!IsSingleSelection())
                return;
            
            MoveUp();
        }

        private void barButtonItem_Rename_ItemClick(object sender, ItemClickEventArgs e)
        {
            RenameItem();
        }

        private void removeToolStripMenuItem_Click(object sender, ItemClickEventArgs e)
        {
            List<TreeListNode> list = treeList.Selection.ToList(treeList.Selection.Count);
            RemoveNodes(list);
        }

        private void upToolStripMenuItem_Click(object sender, ItemClickEventArgs e)
        {
            if (!IsSingleSelection())
                return;

            MoveUp(null);
        }

        private void downToolStripMenuItem_Click(object sender, ItemClickEventArgs e)
        {
            if (!IsSingleSelection())
                return;

            MoveDown(null);
        }

        private void levelUpToolStripMenuItem_Click(object sender, ItemClickEventArgs e)
        {
            if (!IsSingleSelection())
                return;

            MoveLevelUp(null);
        }

        private void levelDownToolStripMenuItem_Click(object sender, ItemClickEventArgs e)
        {
            if (!IsSingleSelection())
                return;

            MoveLevelDown(null);
        }

        /// <summary>
        /// When every node is selected, only the root nodes are passed. CloneItems already emits
        /// each node's descendants, so passing the full selection would copy children twice.
        /// </summary>
        private void barButtonItem_Copy_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (treeList.AllNodesCount == treeList.Selection.Count)
            {
                CopyNodes(treeList.Nodes.ToList());
            }
            else
            {
                CopyNodes(treeList.Selection.ToList(treeList.Selection.Count));
            }
        }

        /// <summary>
        /// Inserts the clipboard items relative to the focused row. Top-level items get offsets 0,
        /// 1, 2 and so on, so they land one after another: with a non-menu focused at index 2, they
        /// go to 3, 4 and 5. Children keep their remapped ParentId, so InsertItem leaves their
        /// position alone. Afterwards, the pasted nodes become the selection.
        /// </summary>
        private void barButtonItem_Paste_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!HasPasteData)
                return;
            List<IContextBarItem> list = PasteItems();
            if (list is null)
                return;

            IContextBarItem focusedItem = GetFocusedRow();

            List<TreeListNode> nodes = new List<TreeListNode>(list.Count);
            int pasted = 0;
            foreach (IContextBarItem item in list)
                nodes.Add(InsertItem(item, focusedItem, item.ParentId == Guid.Empty ? pasted++ : 0));

            treeList.Selection.Clear();
            treeList.Selection.Add(nodes);
        }

        /// <summary>
        /// Adds an empty menu next to or inside the focused row and focuses it, so its settings
        /// open in commandSettingsControl.
        /// </summary>
        private TreeListNode AddMenu()
        {
            ContextBarMenu contextBarItem = new ContextBarMenu(str_NewMenu, false);
            TreeListNode node = InsertItem(contextBarItem, GetFocusedRow());
            treeList.FocusedNode = node;
            return node;
        }

        /// <summary>
        /// Adds a command the same way AddMenu adds a menu, then focuses it.
        /// </summary>
        private TreeListNode AddCommand()
        {
            ContextBarButton contextBarItem = new ContextBarButton() { Caption = str_NewCommand };
            TreeListNode node = InsertItem(contextBarItem, GetFocusedRow());
            treeList.FocusedNode = node;
            return node;
        }

        /// <summary>
        /// Places an item by the focused row. When the item has no parent yet, it goes into the
        /// focused item if that is a ContextBarMenu, and otherwise becomes a sibling of the focused
        /// item at sibling index focused+1+offset. With no focused item it becomes a root row. An
        /// item that already has a ParentId keeps it and is not moved. The node is found through
        /// its Id after the BindingList add makes the tree create it.
        /// </summary>
        private TreeListNode InsertItem(IContextBarItem item, IContextBarItem focusedItem, int offset = 0)
        {
            TreeListNode treeListNode = null;
            Guid parentId = Guid.Empty;
            int index = -1;

            if (item.ParentId == Guid.Empty && !(focusedItem is null))
            {
                parentId = focusedItem is ContextBarMenu
                    ? focusedItem.Id
                    : focusedItem.ParentId;
            }

            if (!(focusedItem is ContextBarMenu) && item.ParentId == Guid.Empty)
                index = treeList.GetNodeIndex(treeList.FocusedNode) + 1 + offset;

            if (item.ParentId == Guid.Empty)
                item.ParentId = parentId;

            _DeviceCommands.Add(item);

            treeListNode = treeList.FindNodeByKeyID(item.Id);

            if (index != -1)
                treeList.SetNodeIndex(treeListNode, index);

            treeList.ExpandAll();
            return treeListNode;
        }

        /// <summary>
        /// The tree is not editable, so renaming means moving focus to the caption editor in
        /// commandSettingsControl.
        /// </summary>
        private void RenameItem()
        {
            commandSettingsControl.Focus();
            commandSettingsControl.FocusStart();
        }

        /// <summary>
        /// Moves the node, or the focused node if none is given, one place up among its siblings.
        /// It does nothing at index 0. The try/finally makes the early return still call EndUpdate.
        /// </summary>
        private void MoveUp(TreeListNode node = null)
        {
            treeList.BeginUpdate();
            try
            {
                if (node is null)
                    node = treeList.FocusedNode;

                if (node is null)
                    return;

                int num = treeList.GetNodeIndex(node) - 1;
                if (num >= 0)
                {
                    treeList.SetNodeIndex(node, num);
                }
            }
            finally
            {
                treeList.EndUpdate();
            }
        }

        /// <summary>
        /// Moves the node, or the focused node if none is given, one place down among its siblings,
        /// inside a BeginUpdate/EndUpdate pair.
        /// </summary>
        private void MoveDown(TreeListNode node = null)
        {
            treeList.BeginUpdate();
            try
            {
                if (node is null)
                    node = treeList.FocusedNode;

                if (node is null)
                    return;

                int num = treeList.GetNodeIndex(node) + 1;
                treeList.SetNodeIndex(node, num);
            }
            finally
            {
                treeList.EndUpdate();
            }
        }

        /// <summary>
        /// Nests the node as the first child of the sibling right after it, but only if that
        /// sibling is a menu. For example, with A focused in [A, M, B] where M is a menu, A becomes
        /// M's first child. Otherwise nothing changes.
        /// </summary>
        private void MoveLevelDown(TreeListNode node = null)
        {
            treeList.BeginUpdate();
            try
            {
                if (node is null)
                    node = treeList.FocusedNode;

                if (node is null)
                    return;

                IContextBarItem itemRow = GetItem(node);
                TreeListNode treeListNode = node.NextNode;
                if (!(itemRow is null) && !(treeListNode is null) && GetItem(treeListNode) is IContextBarMenu)
                {
                    treeList.MoveNode(node, treeListNode, true);
                    treeList.SetNodeIndex(node, 0);
                }
            }
            finally
            {
                treeList.EndUpdate();
            }
        }

        /// <summary>
        /// Takes a nested node out of its menu into the grandparent's level, or the root when the
        /// grandparent is null, and gives it the menu's index. For example, A inside M in [X, M]
        /// ends up as [X, A, M]. Root nodes have no parent row and are left alone.
        /// </summary>
        private void MoveLevelUp(TreeListNode node = null)
        {
            treeList.BeginUpdate();
            try
            {
                if (node is null)
                    node = treeList.FocusedNode;

                if (node is null)
                    return;

                IContextBarItem row = GetItem(node);
                TreeListNode parentNode = node.ParentNode;
                IContextBarItem row2 = GetItem(parentNode);
                if (!(row is null) && !(row2 is null))
                {
                    treeList.MoveNode(node, parentNode.ParentNode, true);
                    treeList.SetNodeIndex(node, treeList.GetNodeIndex(parentNode));
                }
            }
            finally
            {
                treeList.EndUpdate();
            }
        }

        /// <summary>
        /// Removes the given node, or the focused one when null is passed. It does nothing when
        /// neither exists.
        /// </summary>
        private void RemoveNode(TreeListNode node = null)
        {
            if (node is null)
                node = treeList.FocusedNode;

            node?.Remove();
        }

        /// <summary>
        /// Each node is looked up again before removal, because removing a selected menu can
        /// already have taken a selected child out of the tree.
        /// </summary>
        private void RemoveNodes(List<TreeListNode> nodes)
        {
            foreach (var item in nodes)
            {
                var findNode = treeList.FindNodeByID(item.Id);

                if (findNode is null)
                    continue;

                RemoveNode(item);
            }
        }

        /// <summary>
        /// Clones the nodes with their descendants and puts the list on the clipboard. A null list
        /// throws ArgumentNullException.
        /// </summary>
        private void CopyNodes(IList<TreeListNode> nodes)
        {
            if (nodes is null)
                throw new ArgumentNullException(nameof(nodes));

            CopyToClipboard(CloneItems(nodes, true).ToList());
        }

        /// <summary>
        /// Walks the nodes depth-first and yields each clone before its children's clones, so a
        /// parent always comes before its descendants. Only the nodes passed in at the top have
        /// ParentId cleared, and deeper clones keep their original parent ids for PasteItems to
        /// remap. A node whose row is null is skipped together with its subtree.
        /// </summary>
        private IEnumerable<IContextBarItem> CloneItems(IEnumerable<TreeListNode> nodes, bool clearParentIds)
        {
            foreach (TreeListNode node in nodes)
            {
                IContextBarItem row = GetItem(node);
                var item = (IContextBarItem)((ICloneable)row)?.Clone();
                if (item is null)
                    continue;
                if (clearParentIds)
                    item.ParentId = Guid.Empty;

                yield return item;

                if (!node.HasChildren)
                    continue;

                foreach (IContextBarItem child in CloneItems(node.Nodes, false))
                    yield return child;
            }
        }

        private static void CopyToClipboard(List<IContextBarItem> copyList)
        {
            if (copyList is null)
                throw new ArgumentNullException(nameof(copyList));

            CopyPaste<List<IContextBarItem>>.Copy(copyList, CONST_ContextBarItem_Id);
        }

        /// <summary>
        /// Gives each pasted item a new Id and records old-to-new in prevInNewId, so a child's
        /// ParentId can be pointed at its parent's new Id. This relies on parents coming before
        /// their children, as CloneItems emits them. A ParentId missing from the map would throw
        /// KeyNotFoundException. When an old Id appears twice, the later mapping replaces the
        /// earlier one.
        /// </summary>
        private List<IContextBarItem> PasteItems()
        {
            if (!HasPasteData)
                return null;

            List<IContextBarItem> list = CopyPaste<List<IContextBarItem>>.Paste(CONST_ContextBarItem_Id);
            if (list is null)
                return null;

            Dictionary<Guid, Guid> prevInNewId = new Dictionary<Guid, Guid>();

            List<IContextBarItem> copyPasteList = new List<IContextBarItem>(list.Count);

            foreach (IContextBarItem item in list)
            {
                Guid newId = Guid.NewGuid();

                if (prevInNewId.ContainsKey(item.Id))
                    prevInNewId[item.Id] = newId;
                else
                    prevInNewId.Add(item.Id, newId);

                item.Id = newId;

                if (item.ParentId != Guid.Empty)
                    item.ParentId = prevInNewId[item.ParentId];

                copyPasteList.Add(item);
            }

            return copyPasteList;
        }

        /// <summary>
        /// True when the clipboard holds data under CONST_ContextBarItem_Id.
        /// </summary>
        private static bool HasPasteData => CopyPaste<List<IContextBarItem>>.CheckDataFormat(CONST_ContextBarItem_Id);

        private IContextBarItem GetFocusedRow()
        {
            return GetItem(treeList.FocusedNode);
        }

        /// <summary>
        /// Returns null for a null node. Otherwise the bound row is cast directly, so a row that is
        /// not an IContextBarItem throws.
        /// </summary>
        private IContextBarItem GetItem(TreeListNode node)
        {
            if (node is null)
                return null;

            return (IContextBarItem)treeList.GetRow(node.Id);
        }

        /// <summary>
        /// True when nothing is selected, or when exactly one node is selected and it is the
        /// focused node. It is false for several selected nodes, or for one selected node that
        /// differs from the focused one.
        /// </summary>
        private bool IsSingleSelection()
        {
            DevExpress.XtraTreeList.TreeListMultiSelection nodes = treeList.Selection;

            if (nodes.Count > 1)
                return false;

            if (!nodes.Any())
                return true;

            if (nodes[0] != treeList.FocusedNode)
                return false;

            return true;
        }

        /// <summary>
        /// Disposes the container, which owns the popup menus, barManager and imagesCollection
        /// created with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing
                && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The tree binds through KeyFieldName Id and ParentFieldName ParentId,
        /// shows only Caption, is read-only, and allows multi-selection and dragging several nodes.
        /// The bar items carry the shortcuts (Insert, Ctrl+Insert, Delete, F2, Ctrl+C, Ctrl+V,
        /// Ctrl+Shift+Alt+arrows) that ParentForm_ShortcutItemClick gates. The settings load and
        /// save handlers are attached here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommandsSettingsForm));
            this.labelControl_NoCmdOptions = new DevExpress.XtraEditors.LabelControl();
            this.popupMenu_AddRemove = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barButtonItem_AddCommand = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_AddMenu = new DevExpress.XtraBars.BarButtonItem();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControl_Top = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl_Bottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl_Left = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl_Right = new DevExpress.XtraBars.BarDockControl();
            this.imagesCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.barButtonItem_Remove = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_Up = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_Down = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_LevelDown = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_LevelUp = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_Rename = new DevExpress.XtraBars.BarButtonItem();
            this.commandSettingsControl = new AutoGRAPHShell.UI.Modules.DeviceCommandSender.Controls.CommandSettingsControl();
            this.splitContainerControl = new DevExpress.XtraEditors.SplitContainerControl();
            this.treeList = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.label_NoCommands = new DevExpress.XtraEditors.LabelControl();
            this.button_RootRemove = new DevExpress.XtraEditors.SimpleButton();
            this.button_RootDown = new DevExpress.XtraEditors.SimpleButton();
            this.button_RootUp = new DevExpress.XtraEditors.SimpleButton();
            this.dropDownButton_AddRemove = new DevExpress.XtraEditors.DropDownButton();
            this.popupMenu_Edit = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barButtonItem_Copy = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_Paste = new DevExpress.XtraBars.BarButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu_AddRemove)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imagesCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl)).BeginInit();
            this.splitContainerControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu_Edit)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl_NoCmdOptions
            // 
            this.labelControl_NoCmdOptions.Location = new System.Drawing.Point(3, 3);
            this.labelControl_NoCmdOptions.Name = "labelControl_NoCmdOptions";
            this.labelControl_NoCmdOptions.Size = new System.Drawing.Size(67, 13);
            this.labelControl_NoCmdOptions.TabIndex = 1;
            this.labelControl_NoCmdOptions.Text = "labelControl1";
            // 
            // popupMenu_AddRemove
            // 
            this.popupMenu_AddRemove.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem_AddCommand),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem_AddMenu)});
            this.popupMenu_AddRemove.Manager = this.barManager;
            this.popupMenu_AddRemove.Name = "popupMenu_AddRemove";
            // 
            // barButtonItem_AddCommand
            // 
            this.barButtonItem_AddCommand.Caption = "Add command";
            this.barButtonItem_AddCommand.Id = 1;
            this.barButtonItem_AddCommand.ImageOptions.ImageIndex = 1;
            this.barButtonItem_AddCommand.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Insert);
            this.barButtonItem_AddCommand.Name = "barButtonItem_AddCommand";
            this.barButtonItem_AddCommand.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_AddCommand_ItemClick);
            // 
            // barButtonItem_AddMenu
            // 
            this.barButtonItem_AddMenu.Caption = "Add menu";
            this.barButtonItem_AddMenu.Id = 0;
            this.barButtonItem_AddMenu.ImageOptions.ImageIndex = 0;
            this.barButtonItem_AddMenu.ItemShortcut = new DevExpress.XtraBars.BarShortcut(((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Insert))));
            this.barButtonItem_AddMenu.Name = "barButtonItem_AddMenu";
            this.barButtonItem_AddMenu.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_AddMenu_ItemClick);
            // 
            // barManager
            // 
            this.barManager.DockControls.Add(this.barDockControl_Top);
            this.barManager.DockControls.Add(this.barDockControl_Bottom);
            this.barManager.DockControls.Add(this.barDockControl_Left);
            this.barManager.DockControls.Add(this.barDockControl_Right);
            this.barManager.Form = this;
            this.barManager.Images = this.imagesCollection;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItem_AddMenu,
            this.barButtonItem_AddCommand,
            this.barButtonItem_Remove,
            this.barButtonItem_Up,
            this.barButtonItem_Down,
            this.barButtonItem_LevelDown,
            this.barButtonItem_LevelUp,
            this.barButtonItem_Rename,
            this.barButtonItem_Copy,
            this.barButtonItem_Paste});
            this.barManager.MaxItemId = 11;
            // 
            // barDockControl_Top
            // 
            this.barDockControl_Top.CausesValidation = false;
            this.barDockControl_Top.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControl_Top.Location = new System.Drawing.Point(0, 0);
            this.barDockControl_Top.Manager = this.barManager;
            this.barDockControl_Top.Size = new System.Drawing.Size(508, 0);
            // 
            // barDockControl_Bottom
            // 
            this.barDockControl_Bottom.CausesValidation = false;
            this.barDockControl_Bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControl_Bottom.Location = new System.Drawing.Point(0, 370);
            this.barDockControl_Bottom.Manager = this.barManager;
            this.barDockControl_Bottom.Size = new System.Drawing.Size(508, 0);
            // 
            // barDockControl_Left
            // 
            this.barDockControl_Left.CausesValidation = false;
            this.barDockControl_Left.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControl_Left.Location = new System.Drawing.Point(0, 0);
            this.barDockControl_Left.Manager = this.barManager;
            this.barDockControl_Left.Size = new System.Drawing.Size(0, 370);
            // 
            // barDockControl_Right
            // 
            this.barDockControl_Right.CausesValidation = false;
            this.barDockControl_Right.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControl_Right.Location = new System.Drawing.Point(508, 0);
            this.barDockControl_Right.Manager = this.barManager;
            this.barDockControl_Right.Size = new System.Drawing.Size(0, 370);
            // 
            // imagesCollection
            // 
            this.imagesCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imagesCollection.ImageStream")));
            this.imagesCollection.InsertGalleryImage("Delete_3_16x16.png", "images/actions/delete_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/delete_16x16.png"), 0);
            this.imagesCollection.Images.SetKeyName(0, "Delete_3_16x16.png");
            this.imagesCollection.InsertGalleryImage("remove-2-16x16.png", "images/actions/remove2_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/remove2_16x16.png"), 1);
            this.imagesCollection.Images.SetKeyName(1, "remove-2-16x16.png");
            // 
            // barButtonItem_Remove
            // 
            this.barButtonItem_Remove.Caption = "Remove";
            this.barButtonItem_Remove.Id = 2;
            this.barButtonItem_Remove.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Delete);
            this.barButtonItem_Remove.Name = "barButtonItem_Remove";
            this.barButtonItem_Remove.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.removeToolStripMenuItem_Click);
            // 
            // barButtonItem_Up
            // 
            this.barButtonItem_Up.Caption = "Up";
            this.barButtonItem_Up.Id = 3;
            this.barButtonItem_Up.ItemShortcut = new DevExpress.XtraBars.BarShortcut(((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Control) 
            | System.Windows.Forms.Keys.Alt) 
            | System.Windows.Forms.Keys.Up))));
            this.barButtonItem_Up.Name = "barButtonItem_Up";
            this.barButtonItem_Up.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.upToolStripMenuItem_Click);
            // 
            // barButtonItem_Down
            // 
            this.barButtonItem_Down.Caption = "Down";
            this.barButtonItem_Down.Id = 4;
            this.barButtonItem_Down.ItemShortcut = new DevExpress.XtraBars.BarShortcut(((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Control) 
            | System.Windows.Forms.Keys.Alt) 
            | System.Windows.Forms.Keys.Down))));
            this.barButtonItem_Down.Name = "barButtonItem_Down";
            this.barButtonItem_Down.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.downToolStripMenuItem_Click);
            // 
            // barButtonItem_LevelDown
            // 
            this.barButtonItem_LevelDown.Caption = "Level down";
            this.barButtonItem_LevelDown.Id = 6;
            this.barButtonItem_LevelDown.ItemShortcut = new DevExpress.XtraBars.BarShortcut(((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Control) 
            | System.Windows.Forms.Keys.Alt) 
            | System.Windows.Forms.Keys.Right))));
            this.barButtonItem_LevelDown.Name = "barButtonItem_LevelDown";
            this.barButtonItem_LevelDown.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.levelDownToolStripMenuItem_Click);
            // 
            // barButtonItem_LevelUp
            // 
            this.barButtonItem_LevelUp.Caption = "Level up";
            this.barButtonItem_LevelUp.Id = 7;
            this.barButtonItem_LevelUp.ItemShortcut = new DevExpress.XtraBars.BarShortcut(((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Control) 
            | System.Windows.Forms.Keys.Alt) 
            | System.Windows.Forms.Keys.Left))));
            this.barButtonItem_LevelUp.Name = "barButtonItem_LevelUp";
            this.barButtonItem_LevelUp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.levelUpToolStripMenuItem_Click);
            // 
            // barButtonItem_Rename
            // 
            this.barButtonItem_Rename.Caption = "Rename";
            this.barButtonItem_Rename.Id = 8;
            this.barButtonItem_Rename.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F2);
            this.barButtonItem_Rename.Name = "barButtonItem_Rename";
            this.barButtonItem_Rename.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_Rename_ItemClick);
            // 
            // commandSettingsControl
            // 
            this.commandSettingsControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.commandSettingsControl.Enabled = false;
            this.commandSettingsControl.Location = new System.Drawing.Point(3, 22);
            this.commandSettingsControl.Name = "commandSettingsControl";
            this.commandSettingsControl.Size = new System.Drawing.Size(334, 345);
            this.commandSettingsControl.TabIndex = 11;
            // 
            // splitContainerControl
            // 
            this.splitContainerControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl.Name = "splitContainerControl";
            // 
            // splitContainerControl.Panel1
            // 
            this.splitContainerControl.Panel1.Controls.Add(this.treeList);
            this.splitContainerControl.Panel1.Controls.Add(this.label_NoCommands);
            this.splitContainerControl.Panel1.Controls.Add(this.button_RootRemove);
            this.splitContainerControl.Panel1.Controls.Add(this.button_RootDown);
            this.splitContainerControl.Panel1.Controls.Add(this.button_RootUp);
            this.splitContainerControl.Panel1.Controls.Add(this.dropDownButton_AddRemove);
            this.splitContainerControl.Panel1.MinSize = 135;
            this.splitContainerControl.Panel1.Padding = new System.Windows.Forms.Padding(3);
            this.splitContainerControl.Panel1.Text = "Panel1";
            // 
            // splitContainerControl.Panel2
            // 
            this.splitContainerControl.Panel2.Controls.Add(this.commandSettingsControl);
            this.splitContainerControl.Panel2.Controls.Add(this.labelControl_NoCmdOptions);
            this.splitContainerControl.Panel2.Padding = new System.Windows.Forms.Padding(3);
            this.splitContainerControl.Panel2.Text = "Panel2";
            this.splitContainerControl.Size = new System.Drawing.Size(508, 370);
            this.splitContainerControl.SplitterPosition = 163;
            this.splitContainerControl.TabIndex = 12;
            this.splitContainerControl.Text = "splitContainerControl";
            // 
            // treeList
            // 
            this.treeList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn});
            this.treeList.DataSource = null;
            this.treeList.KeyFieldName = "Id";
            this.treeList.Location = new System.Drawing.Point(3, 22);
            this.treeList.Name = "treeList";
            this.treeList.OptionsBehavior.Editable = false;
            this.treeList.OptionsCustomization.AllowBandMoving = false;
            this.treeList.OptionsCustomization.AllowBandResizing = false;
            this.treeList.OptionsCustomization.AllowColumnMoving = false;
            this.treeList.OptionsCustomization.AllowFilter = false;
            this.treeList.OptionsCustomization.AllowQuickHideColumns = false;
            this.treeList.OptionsDragAndDrop.DragNodesMode = DevExpress.XtraTreeList.DragNodesMode.Multiple;
            this.treeList.OptionsFilter.AllowFilterEditor = false;
            this.treeList.OptionsFind.AllowFindPanel = false;
            this.treeList.OptionsMenu.EnableColumnMenu = false;
            this.treeList.OptionsMenu.EnableFooterMenu = false;
            this.treeList.OptionsMenu.ShowAutoFilterRowItem = false;
            this.treeList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.treeList.OptionsSelection.MultiSelect = true;
            this.treeList.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.RowFullFocus;
            this.treeList.OptionsView.ShowButtons = false;
            this.treeList.OptionsView.ShowColumns = false;
            this.treeList.OptionsView.ShowFirstLines = false;
            this.treeList.OptionsView.ShowHorzLines = false;
            this.treeList.OptionsView.ShowIndicator = false;
            this.treeList.OptionsView.ShowVertLines = false;
            this.treeList.ParentFieldName = "ParentId";
            this.treeList.SelectImageList = this.imagesCollection;
            this.treeList.Size = new System.Drawing.Size(157, 317);
            this.treeList.TabIndex = 14;
            this.treeList.BeforeCollapse += new DevExpress.XtraTreeList.BeforeCollapseEventHandler(this.treeList_BeforeCollapse);
            this.treeList.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.treeList_FocusedNodeChanged);
            this.treeList.CustomDrawRow += new DevExpress.XtraTreeList.CustomDrawRowEventHandler(this.treeList_CustomDrawRow);
            this.treeList.DragOver += new System.Windows.Forms.DragEventHandler(this.treeList_DragOver);
            // 
            // treeListColumn
            // 
            this.treeListColumn.FieldName = "Caption";
            this.treeListColumn.Name = "treeListColumn";
            this.treeListColumn.OptionsColumn.AllowEdit = false;
            this.treeListColumn.OptionsColumn.ReadOnly = true;
            this.treeListColumn.Visible = true;
            this.treeListColumn.VisibleIndex = 0;
            // 
            // label_NoCommands
            // 
            this.label_NoCommands.Location = new System.Drawing.Point(3, 3);
            this.label_NoCommands.Name = "label_NoCommands";
            this.label_NoCommands.Size = new System.Drawing.Size(56, 13);
            this.label_NoCommands.TabIndex = 13;
            this.label_NoCommands.Text = "labelControl2";
            // 
            // button_RootRemove
            // 
            this.button_RootRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_RootRemove.AutoSize = true;
            this.button_RootRemove.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("button_RootRemove.ImageOptions.Image")));
            this.button_RootRemove.Location = new System.Drawing.Point(49, 345);
            this.button_RootRemove.Name = "button_RootRemove";
            this.button_RootRemove.Size = new System.Drawing.Size(24, 22);
            this.button_RootRemove.TabIndex = 16;
            this.button_RootRemove.ToolTip = "Remove";
            this.button_RootRemove.Click += new System.EventHandler(this.button_RootRemove_Click);
            // 
            // button_RootDown
            // 
            this.button_RootDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_RootDown.AutoSize = true;
            this.button_RootDown.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("button_RootDown.ImageOptions.Image")));
            this.button_RootDown.Location = new System.Drawing.Point(109, 345);
            this.button_RootDown.Name = "button_RootDown";
            this.button_RootDown.Size = new System.Drawing.Size(24, 22);
            this.button_RootDown.TabIndex = 18;
            this.button_RootDown.Click += new System.EventHandler(this.button_RootDown_Click);
            // 
            // button_RootUp
            // 
            this.button_RootUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_RootUp.AutoSize = true;
            this.button_RootUp.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("button_RootUp.ImageOptions.Image")));
            this.button_RootUp.Location = new System.Drawing.Point(79, 345);
            this.button_RootUp.Name = "button_RootUp";
            this.button_RootUp.Size = new System.Drawing.Size(24, 22);
            this.button_RootUp.TabIndex = 17;
            this.button_RootUp.Click += new System.EventHandler(this.button_RootUp_Click);
            // 
            // dropDownButton_AddRemove
            // 
            this.dropDownButton_AddRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.dropDownButton_AddRemove.AutoSize = true;
            this.dropDownButton_AddRemove.DropDownControl = this.popupMenu_AddRemove;
            this.dropDownButton_AddRemove.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("dropDownButton_AddRemove.ImageOptions.Image")));
            this.dropDownButton_AddRemove.Location = new System.Drawing.Point(3, 345);
            this.dropDownButton_AddRemove.Name = "dropDownButton_AddRemove";
            this.dropDownButton_AddRemove.Size = new System.Drawing.Size(40, 22);
            this.dropDownButton_AddRemove.TabIndex = 15;
            this.dropDownButton_AddRemove.ToolTip = "Create new command/menu in the root of list";
            this.dropDownButton_AddRemove.Click += new System.EventHandler(this.dropDownButton_AddRemove_Click);
            // 
            // popupMenu_Edit
            // 
            this.popupMenu_Edit.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem_Rename, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem_Up, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem_Down),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem_LevelDown),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem_LevelUp),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem_Copy, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem_Paste),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem_Remove, true)});
            this.popupMenu_Edit.Manager = this.barManager;
            this.popupMenu_Edit.Name = "popupMenu_Edit";
            // 
            // barButtonItem_Copy
            // 
            this.barButtonItem_Copy.Caption = "Copy";
            this.barButtonItem_Copy.Id = 9;
            this.barButtonItem_Copy.ItemShortcut = new DevExpress.XtraBars.BarShortcut(((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C))));
            this.barButtonItem_Copy.Name = "barButtonItem_Copy";
            this.barButtonItem_Copy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_Copy_ItemClick);
            // 
            // barButtonItem_Paste
            // 
            this.barButtonItem_Paste.Caption = "Paste";
            this.barButtonItem_Paste.Id = 10;
            this.barButtonItem_Paste.ItemShortcut = new DevExpress.XtraBars.BarShortcut(((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V))));
            this.barButtonItem_Paste.Name = "barButtonItem_Paste";
            this.barButtonItem_Paste.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_Paste_ItemClick);
            // 
            // CommandsSettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerControl);
            this.Controls.Add(this.barDockControl_Left);
            this.Controls.Add(this.barDockControl_Right);
            this.Controls.Add(this.barDockControl_Bottom);
            this.Controls.Add(this.barDockControl_Top);
            this.MinimumSize = new System.Drawing.Size(300, 200);
            this.Name = "CommandsSettingsForm";
            this.Size = new System.Drawing.Size(508, 370);
            this.Text = "Commands settings";
            this.SetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.OnSetControlSettingsHandler);
            this.GetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.OnGetControlSettingsHandler);
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu_AddRemove)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imagesCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl)).EndInit();
            this.splitContainerControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu_Edit)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Unlike GetItem, this returns null instead of throwing for a row of another type, but it
        /// expects a non-null node. OnSetControlSettingsHandler uses it for each node.
        /// </summary>
        private IContextBarItem GetRow(TreeListNode node)
        {
            return treeList.GetRow(node.Id) as IContextBarItem;
        }
    }
}
