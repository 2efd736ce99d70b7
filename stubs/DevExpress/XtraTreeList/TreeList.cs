// Stand-in for DevExpress (TreeList): a plain WinForms control that paints its nodes as rows (with expand boxes,
// node check boxes, a state image and one cell per visible column), lets the user expand, focus and check nodes,
// toggles bool cells of columns edited by a check editor and edits a cell in the editor of its repository item's kind opened
// over the cell, as a grid cell's (a text box for text; ShowEditor; a click on the focused cell with EditorShowMode
// MouseDownFocused; a click on a button the cell shows presses it). It sorts the nodes under each parent by its sorted columns
// and raises the tree list events the code handles.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public class TreeList : Control, ISupportInitialize, DevExpress.XtraEditors.Container.EditorContainer, DevExpress.XtraPrinting.IPrintable
    {
        private const int DefaultRowHeight = 18;
        private int rowHeight;

        /// <summary>Height of a row in pixels; 0 or less: the default, or as high as the select and state images with their margin.</summary>
        public int RowHeight
        {
            get { return rowHeight > 0 ? rowHeight : Math.Max(DefaultRowHeight, Math.Max(SelectImageSize.Height, ((StateImageList as ImageCollection)?.ImageSize.Height ?? 0) + 2)); }
            set { rowHeight = value; Invalidate(); }
        }
        private const int LevelIndent = 16;
        private const int BoxSize = 13;

        private readonly VScrollBar scrollBar = new VScrollBar { Dock = DockStyle.Right, Visible = false };
        private TreeListNode focusedNode;
        private int nextNodeId;
        private int unboundLoad;

        public TreeList()
        {
            Columns = new TreeListColumnCollection(this);
            Nodes = new TreeListNodes(this, null);
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            scrollBar.ValueChanged += (s, e) => Invalidate();
            Controls.Add(scrollBar);
        }

        public TreeListColumnCollection Columns { get; }
        public TreeListBandCollection Bands { get; } = new TreeListBandCollection();
        public TreeListNodes Nodes { get; }
        public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();
        public TreeListOptionsCustomization OptionsCustomization { get; } = new TreeListOptionsCustomization();
        public TreeListOptionsMenu OptionsMenu { get; } = new TreeListOptionsMenu();
        public TreeListOptionsSelection OptionsSelection { get; } = new TreeListOptionsSelection();
        public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();
        public TreeListOptionsFilter OptionsFilter { get; } = new TreeListOptionsFilter();

        /// <summary>The data field that holds a node's key, and the one that holds its parent's key.</summary>
        public string KeyFieldName { get; set; } = "ID";
        public string ParentFieldName { get; set; } = "ParentID";

        /// <summary>The parent value the top-level rows hold.</summary>
        public object RootValue { get; set; }

        /// <summary>The data field that holds a node's image index.</summary>
        public string ImageIndexFieldName { get; set; }

        /// <summary>Conditions under which cells take another appearance.</summary>
        public DevExpress.XtraTreeList.StyleFormatConditions.StyleFormatConditionCollection FormatConditions { get; } = new DevExpress.XtraTreeList.StyleFormatConditions.StyleFormatConditionCollection();

        /// <summary>When the vertical scroll bar shows.</summary>
        public ScrollVisibility VertScrollVisibility
        {
            get => vertScrollVisibility;
            set
            {
                vertScrollVisibility = value;
                Invalidate();
            }
        }

        private ScrollVisibility vertScrollVisibility = ScrollVisibility.Auto;

        /// <summary>Rebuilds the nodes from the bound list (after rows changed in it without notice).</summary>
        public void RefreshDataSource()
        {
            if (dataSource is System.Collections.IList)
                RebuildBoundNodes();
            else
                Invalidate();
        }

        /// <summary>Checks every node.</summary>
        public void CheckAll()
        {
            foreach (TreeListNode node in AllNodes(Nodes))
                node.CheckState = CheckState.Checked;
            Invalidate();
        }

        /// <summary>Every node, at every level, parents before their children.</summary>
        public List<TreeListNode> GetNodeList()
        {
            return AllNodes(Nodes).ToList();
        }

        /// <summary>The checked nodes, at every level.</summary>
        public List<TreeListNode> GetAllCheckedNodes()
        {
            return AllNodes(Nodes).Where(n => n.CheckState == CheckState.Checked).ToList();
        }

        /// <summary>Raised when a column is added to the tree list.</summary>
        public event ColumnChangedEventHandler ColumnChanged;

        internal void RaiseColumnChanged(TreeListColumn column)
        {
            ColumnChanged?.Invoke(this, new ColumnChangedEventArgs(column));
        }

        /// <summary>Writes, one line each, the field name, caption, visibility, visible index and width of every column.</summary>
        public void SaveLayoutToStream(System.IO.Stream stream, OptionsLayoutBase options)
        {
            System.Text.StringBuilder text = new System.Text.StringBuilder();
            foreach (TreeListColumn column in Columns)
                text.Append(column.FieldName).Append('\t').Append(column.Caption).Append('\t').Append(column.Visible).Append('\t')
                    .Append(column.VisibleIndex).Append('\t').Append(column.Width).Append('\n');
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(text.ToString());
            stream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>Reads the lines SaveLayoutToStream writes and gives each column (by field name) its caption, visibility and width again.</summary>
        public void RestoreLayoutFromStream(System.IO.Stream stream)
        {
            string text = new System.IO.StreamReader(stream, System.Text.Encoding.UTF8).ReadToEnd();
            foreach (string line in text.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] parts = line.Split('\t');
                if (parts.Length < 5)
                    continue;
                TreeListColumn column = Columns[parts[0]];
                if (column == null)
                    continue;
                column.Caption = parts[1];
                if (bool.TryParse(parts[2], out bool visible))
                    column.Visible = visible;
                if (int.TryParse(parts[3], out int visibleIndex))
                    column.VisibleIndex = visibleIndex;
                if (int.TryParse(parts[4], out int width))
                    column.Width = width;
            }
            Invalidate();
        }

        /// <summary>Raised for each cell drawn; the handler may change the text shown.</summary>
        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();

        /// <summary>A repository shared with other controls, whose editors the columns may use.</summary>
        public DevExpress.XtraEditors.Repository.PersistentRepository ExternalRepository { get; set; }
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();
        private object dataSource;
        private System.ComponentModel.IBindingList boundList;

        /// <summary>
        /// The list the tree shows: one node per row (a node's Id is its row index), nested as each row's
        /// ParentFieldName value points at another row's KeyFieldName value; rebuilt when the list changes.
        /// </summary>
        public object DataSource
        {
            get { return dataSource; }
            set
            {
                if (boundList != null)
                    boundList.ListChanged -= OnBoundListChanged;
                dataSource = value;
                boundList = value as System.ComponentModel.IBindingList;
                if (boundList != null)
                    boundList.ListChanged += OnBoundListChanged;
                if (value is System.Collections.IList)
                    RebuildBoundNodes();
            }
        }

        private void OnBoundListChanged(object sender, ListChangedEventArgs e)
        {
            var list = dataSource as System.Collections.IList;
            if (e.ListChangedType == ListChangedType.ItemChanged)
                SortNodes();
            else if (e.ListChangedType == ListChangedType.ItemAdded && list != null && e.NewIndex == list.Count - 1)
                AppendBoundNode(e.NewIndex);
            else
                RebuildBoundNodes();
        }

        /// <summary>A row appended to the bound list gets its node under its parent's node; the other nodes stay as they are.</summary>
        private void AppendBoundNode(int index)
        {
            var list = (System.Collections.IList)dataSource;
            object parentKey = FieldValue(list[index], ParentFieldName);
            TreeListNode parent = parentKey != null && !parentKey.Equals(FieldValue(list[index], KeyFieldName)) ? FindNodeByKeyID(parentKey) : null;
            var node = new TreeListNode(this, parent, index);
            (parent != null ? parent.Nodes : Nodes).AddNode(node);
            SortNodes();
        }

        private static object FieldValue(object record, string fieldName)
        {
            if (record == null || string.IsNullOrEmpty(fieldName))
                return null;
            var property = TypeDescriptor.GetProperties(record)[fieldName];
            if (property != null)
                return property.GetValue(record);
            var field = record.GetType().GetField(fieldName);
            return field != null ? field.GetValue(record) : null;
        }

        /// <summary>The value of a row's field (a property or public field of the record).</summary>
        internal object GetRecordValue(TreeListNode node, TreeListColumn column)
        {
            return column == null ? null : FieldValue(GetDataRecordByNode(node), column.FieldName);
        }

        /// <summary>Writes a cell value back into the row's field (a property or public field, as the field's type: a spin box's decimal into a whole number) when the field can be written; true when written.</summary>
        internal bool SetRecordValue(TreeListNode node, TreeListColumn column, object value)
        {
            object record = GetDataRecordByNode(node);
            if (record == null || column == null || string.IsNullOrEmpty(column.FieldName))
                return false;
            var property = TypeDescriptor.GetProperties(record)[column.FieldName];
            var field = property == null ? record.GetType().GetField(column.FieldName) : null;
            Type type = property?.PropertyType ?? field?.FieldType;
            if (type == null || property != null && property.IsReadOnly)
                return false;
            value = value is IConvertible && !type.IsInstanceOfType(value) ? Convert.ChangeType(value, Nullable.GetUnderlyingType(type) ?? type) : value;
            if (property != null) property.SetValue(record, value); else field.SetValue(record, value);
            return true;
        }

        /// <summary>Makes the nodes again from the bound list, keeping focus, selection and expanded rows by key.</summary>
        private void RebuildBoundNodes()
        {
            var list = dataSource as System.Collections.IList;
            object focusedKey = focusedNode != null ? FieldValue(GetDataRecordByNodeId(focusedNode.Id), KeyFieldName) : null;
            var expandedKeys = new HashSet<object>(AllNodes(Nodes).Where(n => n.Expanded).Select(n => FieldValue(GetDataRecordByNodeId(n.Id), KeyFieldName)).Where(k => k != null));
            var selectedKeys = new HashSet<object>(Selection.Select(n => FieldValue(GetDataRecordByNodeId(n.Id), KeyFieldName)).Where(k => k != null));
            Nodes.ClearNodes();
            Selection.ClearSilently();
            focusedNode = null;
            if (list != null)
            {
                int count = list.Count;
                var keys = new Dictionary<object, int>();
                var parentKeys = new object[count];
                for (int i = 0; i < count; i++)
                {
                    object key = FieldValue(list[i], KeyFieldName);
                    if (key != null && !keys.ContainsKey(key))
                        keys.Add(key, i);
                    parentKeys[i] = FieldValue(list[i], ParentFieldName);
                }
                var made = new TreeListNode[count];
                var making = new bool[count];
                Func<int, TreeListNode> make = null;
                make = i =>
                {
                    if (made[i] != null)
                        return made[i];
                    making[i] = true;
                    TreeListNode parent = null;
                    int parentIndex;
                    if (parentKeys[i] != null && keys.TryGetValue(parentKeys[i], out parentIndex) && parentIndex != i && !making[parentIndex])
                        parent = make(parentIndex);
                    var node = new TreeListNode(this, parent, i);
                    (parent != null ? parent.Nodes : Nodes).AddNode(node);
                    made[i] = node;
                    making[i] = false;
                    return node;
                };
                for (int i = 0; i < count; i++)
                    make(i);
                foreach (TreeListNode node in made)
                {
                    object key = FieldValue(list[node.Id], KeyFieldName);
                    if (key == null)
                        continue;
                    if (expandedKeys.Contains(key))
                        node.Expanded = true;
                    if (selectedKeys.Contains(key))
                        Selection.Add(node);
                    if (focusedKey != null && key.Equals(focusedKey))
                        focusedNode = node;
                }
            }
            SortNodes();
            // as the tree list does, bound rows keep a focused row: the first one when the focused row is gone
            if (focusedNode == null && Nodes.FirstNode != null)
                FocusedNode = Nodes.FirstNode;
            Invalidate();
            NodesReloaded?.Invoke(this, EventArgs.Empty);
        }

        private object GetDataRecordByNodeId(int id)
        {
            var list = dataSource as System.Collections.IList;
            return list != null && id >= 0 && id < list.Count ? list[id] : null;
        }

        /// <summary>The node whose row has the key (KeyFieldName value), or null.</summary>
        public TreeListNode FindNodeByKeyID(object keyID)
        {
            if (keyID == null)
                return null;
            return AllNodes(Nodes).FirstOrDefault(n => keyID.Equals(FieldValue(GetDataRecordByNodeId(n.Id), KeyFieldName)));
        }

        /// <summary>The node with the Id, or null.</summary>
        public TreeListNode FindNodeByID(int nodeID)
        {
            return AllNodes(Nodes).FirstOrDefault(n => n.Id == nodeID);
        }

        /// <summary>The first node whose value in the field (column field name) equals the value, or null.</summary>
        public TreeListNode FindNodeByFieldValue(string fieldName, object cellValue)
        {
            TreeListColumn column = Columns[fieldName];
            return AllNodes(Nodes).FirstOrDefault(n => Equals(column != null ? n.GetValue(column) : FieldValue(GetDataRecordByNodeId(n.Id), fieldName), cellValue));
        }

        /// <summary>Nodes selected now (with MultiSelect several; focusing a node selects it alone).</summary>
        public TreeListMultiSelection Selection => selection ?? (selection = new TreeListMultiSelection(this));
        private TreeListMultiSelection selection;

        /// <summary>Raised when the selection changes.</summary>
        public event EventHandler SelectionChanged;

        internal void RaiseSelectionChanged()
        {
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        public TreeListOptionsDragAndDrop OptionsDragAndDrop { get; } = new TreeListOptionsDragAndDrop();
        public TreeListOptionsFind OptionsFind { get; } = new TreeListOptionsFind();

        public event CompareNodeValuesEventHandler CompareNodeValues;
        public event CellValueChangedEventHandler CellValueChanging;
        public event CellValueChangedEventHandler CellValueChanged;
        public event FilterNodeEventHandler FilterNode;
        public event BeforeCollapseEventHandler BeforeCollapse;
        public event BeforeExpandEventHandler BeforeExpand;
        public event CustomDrawNodeCheckBoxEventHandler CustomDrawNodeCheckBox;
        public event NodeEventHandler AfterCollapse;
        /// <summary>Raised after a node the user clicked was expanded.</summary>
        public event NodeEventHandler AfterExpand;
        /// <summary>Raised after the nodes were made anew from the bound list.</summary>
        public event EventHandler NodesReloaded;

        /// <summary>The visible index of the row shown at the top.</summary>
        public int TopVisibleNodeIndex
        {
            get { return scrollBar.Visible ? scrollBar.Value : 0; }
            set { if (scrollBar.Visible) scrollBar.Value = Math.Max(scrollBar.Minimum, Math.Min(scrollBar.Maximum, value)); }
        }

        /// <summary>Expands or collapses a node the user clicked, when BeforeExpand/BeforeCollapse allow it.</summary>
        private void ToggleExpanded(DevExpress.XtraTreeList.Nodes.TreeListNode node)
        {
            if (node.Expanded)
            {
                var args = new BeforeCollapseEventArgs(node);
                BeforeCollapse?.Invoke(this, args);
                if (args.CanCollapse)
                {
                    node.Expanded = false;
                    AfterCollapse?.Invoke(this, new NodeEventArgs(node));
                }
            }
            else
            {
                var args = new BeforeExpandEventArgs(node);
                BeforeExpand?.Invoke(this, args);
                if (args.CanExpand)
                {
                    node.Expanded = true;
                    AfterExpand?.Invoke(this, new NodeEventArgs(node));
                }
            }
        }
        public event BeforeDragNodeEventHandler BeforeDragNode;
        public event AfterDragNodeEventHandler AfterDragNode;
        public event BaseContainerValidateEditorEventHandler ValidatingEditor;
        public event CustomDrawColumnHeaderEventHandler CustomDrawColumnHeader;
        public event CustomDrawFooterCellEventHandler CustomDrawFooterCell;
        public event CustomDrawNodeImagesEventHandler CustomDrawNodeImages;
        public event EventHandler ColumnFilterChanged;

        private int updateCount;

        /// <summary>Stops repainting until EndUpdate.</summary>
        public void BeginUpdate()
        {
            updateCount++;
        }

        public void EndUpdate()
        {
            if (updateCount > 0)
                updateCount--;
            if (updateCount == 0)
                Invalidate();
        }

        private int sortCount;

        /// <summary>Sorting is done once at EndSort.</summary>
        public void BeginSort()
        {
            sortCount++;
            BeginUpdate();
        }

        public void EndSort()
        {
            if (sortCount > 0 && --sortCount == 0)
                SortNodes();
            EndUpdate();
        }

        /// <summary>
        /// Sorts the nodes under each parent by the columns with a sort order, in their SortIndex order (rows equal in them keep
        /// their order), unless sorting or an unbound load waits: a Custom column as CompareNodeValues and CustomColumnSort
        /// handlers say, another by its values (or its display texts); descending turns each result round.
        /// </summary>
        private void SortNodes()
        {
            TreeListColumn[] columns = Columns.Where(c => c.SortOrder != SortOrder.None).OrderBy(c => c.SortIndex).ToArray();
            var comparer = Comparer<TreeListNode>.Create((a, b) => columns.Select(c => CompareNodes(a, b, c)).FirstOrDefault(r => r != 0));
            if (columns.Length > 0 && sortCount == 0 && unboundLoad == 0)
                foreach (TreeListNodes nodes in new[] { Nodes }.Concat(AllNodes(Nodes).Select(n => n.Nodes)).ToList())
                {
                    List<TreeListNode> sorted = nodes.OrderBy(n => n, comparer).ToList();
                    if (sorted.SequenceEqual(nodes))
                        continue;
                    nodes.ClearNodes();
                    sorted.ForEach(nodes.AddNode);
                }
            Invalidate();
        }

        private int CompareNodes(TreeListNode node1, TreeListNode node2, TreeListColumn column)
        {
            object value1 = node1.GetValue(column), value2 = node2.GetValue(column);
            int result = column.SortMode != DevExpress.XtraGrid.ColumnSortMode.DisplayText && value1 is IComparable && value1.GetType() == value2?.GetType()
                ? System.Collections.Comparer.Default.Compare(value1, value2) : string.Compare(node1.GetDisplayText(column), node2.GetDisplayText(column), StringComparison.CurrentCulture);
            if (column.SortMode == DevExpress.XtraGrid.ColumnSortMode.Custom)
            {
                var args = new CompareNodeValuesEventArgs(node1, node2, column, column.SortOrder, result);
                CompareNodeValues?.Invoke(this, args);
                var custom = new CustomColumnSortEventArgs(column, node1, node2, value1, value2) { Result = args.Result };
                CustomColumnSort?.Invoke(this, custom);
                result = custom.Result;
            }
            return column.SortOrder == SortOrder.Descending ? -result : result;
        }

        /// <summary>Expands the node's parents and scrolls so that its row shows.</summary>
        public void MakeNodeVisible(TreeListNode node)
        {
            if (node == null)
                return;
            for (TreeListNode parent = node.ParentNode; parent != null; parent = parent.ParentNode)
                parent.Expanded = true;
            int index = VisibleRows().IndexOf(node);
            if (index < 0 || !scrollBar.Visible)
                return;
            int pageRows = Math.Max(1, ClientSize.Height / RowHeight);
            if (index < scrollBar.Value)
                scrollBar.Value = index;
            else if (index >= scrollBar.Value + pageRows)
                scrollBar.Value = Math.Min(scrollBar.Maximum, index - pageRows + 1);
        }

        /// <summary>Focuses the first row shown.</summary>
        public void MoveFirst()
        {
            FocusedNode = VisibleRows().FirstOrDefault();
        }

        /// <summary>The node shown at the row index (among the rows shown now), or null.</summary>
        public TreeListNode GetNodeByVisibleIndex(int rowIndex)
        {
            List<TreeListNode> rows = VisibleRows();
            return rowIndex >= 0 && rowIndex < rows.Count ? rows[rowIndex] : null;
        }

        /// <summary>The row index at which the node is shown, or -1.</summary>
        public int GetVisibleIndexByNode(TreeListNode node)
        {
            return VisibleRows().IndexOf(node);
        }

        /// <summary>Draws a cell again.</summary>
        public void RefreshCell(TreeListNode node, TreeListColumn column)
        {
            Invalidate();
        }

        /// <summary>Draws a node again.</summary>
        public void RefreshNode(TreeListNode node)
        {
            Invalidate();
        }

        /// <summary>Focuses the node (as setting FocusedNode does).</summary>
        public void SetFocusedNode(TreeListNode node)
        {
            FocusedNode = node;
        }

        private Control activeEditor;
        private TreeListNode editorNode;
        private TreeListColumn editorColumn;
        private ToolTip editorError;

        /// <summary>
        /// Opens the cell's editor over the focused cell (its row shown) when the tree and the column may be edited: the editor of its
        /// repository item's kind, as a grid cell's (GridView.CreateCellEditor); a text box for a cell with none or a text editor only where
        /// it holds text (or nothing), a spin box only where its spin editor is not read-only, in a read-only column only a button
        /// editor, read-only (ShowingEditor may refuse it). Its changes are told as the item's (its handlers see the editor as sender).
        /// Enter or leaving the editor posts it, Escape closes it unsaved.
        /// </summary>
        public void ShowEditor()
        {
            TreeListNode node = focusedNode;
            TreeListColumn column = FocusedColumn;
            if (activeEditor != null || node == null || column == null || !OptionsBehavior.Editable || !column.OptionsColumn.AllowEdit)
                return;
            RepositoryItem item = CellItem(node, column);
            object value = node.GetValue(column);
            var spin = item as RepositoryItemSpinEdit;
            var buttonEdit = item?.GetType() == typeof(RepositoryItemButtonEdit) ? (RepositoryItemButtonEdit)item : null;
            if (column.OptionsColumn.ReadOnly && buttonEdit == null || (spin != null ? spin.ReadOnly : (item == null || item.GetType() == typeof(RepositoryItemTextEdit)) && value != null && !(value is string)))
                return;
            MakeNodeVisible(node);
            int index = Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList().IndexOf(column);
            List<Rectangle> cells = GetCellBounds(node);
            if (index < 0 || index >= cells.Count)
                return;
            var cancel = new CancelEventArgs();
            ShowingEditor?.Invoke(this, cancel);
            if (cancel.Cancel)
                return;
            Control editor = DevExpress.XtraGrid.Views.Grid.GridView.CreateCellEditor(item);
            if (editor == null)
                return;
            if (editor is DevExpress.XtraEditors.BaseEdit edit)
            {
                edit.Properties.ReadOnly |= column.OptionsColumn.ReadOnly;
                edit.EditValue = spin == null ? value ?? string.Empty : value;
                edit.EditValueChanged += (s, e) => item?.RaiseEditValueChanged(s);
            }
            else if (editor is DevExpress.XtraEditors.ComboBoxEdit combo)
            {
                combo.EditValue = value;
                combo.EditValueChanged += (s, e) => item?.RaiseEditValueChanged(s);
                int pressed = Environment.TickCount; // a press on it soon after the one that opened it, or after another, is a double click: it steps as on the cell
                combo.MouseDown += (s, e) =>
                {
                    bool second = Environment.TickCount - pressed <= SystemInformation.DoubleClickTime;
                    pressed = second ? 0 : Environment.TickCount;
                    if (second)
                        OnMouseDoubleClick(e);
                };
            }
            editor.Bounds = cells[index];
            Control keys = (editor as DevExpress.XtraEditors.TextEdit)?.MaskBox ?? editor;
            keys.PreviewKeyDown += (s, e) => e.IsInputKey |= e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape;
            editor.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter)
                    PostActiveEditor(true);
                else if (e.KeyCode == Keys.Escape)
                    HideEditor();
                else
                    return;
                e.Handled = e.SuppressKeyPress = true;
            };
            editor.Leave += (s, e) => { if (s == activeEditor && !IsDisposed) PostActiveEditor(true); };
            activeEditor = editor;
            editorNode = node;
            editorColumn = column;
            Controls.Add(editor);
            editor.BringToFront();
            keys.Focus();
            (editor as DevExpress.XtraEditors.TextEdit)?.SelectAll();
            ShownEditor?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Posts the open cell editor's value and closes it; a value ValidatingEditor refuses keeps it open.</summary>
        public void CloseEditor()
        {
            PostActiveEditor(true);
        }

        /// <summary>Closes the cell editor without saving.</summary>
        public void HideEditor()
        {
            Control editor = activeEditor;
            if (editor == null)
                return;
            activeEditor = null;
            editorNode = null;
            editorColumn = null;
            bool hadFocus = editor.ContainsFocus;
            editorError?.Dispose();
            editorError = null;
            Controls.Remove(editor);
            editor.Dispose();
            if (hadFocus)
                Focus();
        }

        /// <summary>Saves the open cell editor's value (it stays open); a value ValidatingEditor refuses is not saved.</summary>
        public void PostEditor()
        {
            PostActiveEditor(false);
        }

        /// <summary>
        /// A changed value is handed to ValidatingEditor: refused, the box stays open and shows the error text; taken, it goes
        /// into the node (CellValueChanging, then CellValueChanged) and the box closes when asked.
        /// </summary>
        private void PostActiveEditor(bool close)
        {
            Control editor = activeEditor;
            if (editor == null)
                return;
            TreeListNode node = editorNode;
            TreeListColumn column = editorColumn;
            object value = DevExpress.XtraGrid.Views.Grid.GridView.EditorValue(editor);
            bool changed = Convert.ToString(value) != node.GetDisplayText(column);
            if (changed)
            {
                var args = new BaseContainerValidateEditorEventArgs(value);
                ValidatingEditor?.Invoke(this, args);
                if (!args.Valid)
                {
                    if (editor is DevExpress.XtraEditors.BaseEdit edit)
                        edit.ErrorText = args.ErrorText;
                    (editorError ?? (editorError = new ToolTip())).Show(args.ErrorText ?? string.Empty, editor, 0, editor.Height);
                    return;
                }
                value = args.Value;
            }
            if (close)
                HideEditor();
            if (!changed)
                return;
            CellValueChanging?.Invoke(this, new CellValueChangedEventArgs(column, node, value));
            node.SetValue(column, value);
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(column, node, value));
            SortNodes();
        }

        /// <summary>The open cell editor, or null (also for a combo box, which is no BaseEdit here).</summary>
        public DevExpress.XtraEditors.BaseEdit ActiveEditor => activeEditor as DevExpress.XtraEditors.BaseEdit;

        /// <summary>Raised after a cell editor was opened.</summary>
        public event EventHandler ShownEditor;

        /// <summary>Asks which select image a node shows.</summary>
        public event GetSelectImageEventHandler GetSelectImage;

        /// <summary>Asks what a node shows in a column.</summary>
        public event GetNodeDisplayValueEventHandler GetNodeDisplayValue;

        /// <summary>Adds a node to the selection.</summary>
        public void SelectNode(TreeListNode node)
        {
            if (node != null)
                Selection.Add(node);
        }

        /// <summary>Puts the selected nodes on the clipboard: one line per node, its cells' texts separated by tabs.</summary>
        public void CopyToClipboard()
        {
            var lines = Selection.Select(n => string.Join("\t", Columns.Cast<TreeListColumn>().Where(c => c.Visible).Select(c => n.GetDisplayText(c))));
            string text = string.Join(Environment.NewLine, lines);
            if (text.Length > 0)
                Clipboard.SetText(text);
        }

        private readonly System.Collections.Generic.Dictionary<DevExpress.XtraTreeList.Columns.TreeListColumn, string> columnErrors =
            new System.Collections.Generic.Dictionary<DevExpress.XtraTreeList.Columns.TreeListColumn, string>();

        /// <summary>Marks a column of the focused node as wrong with the text (null or empty clears it).</summary>
        public void SetColumnError(DevExpress.XtraTreeList.Columns.TreeListColumn column, string errorText)
        {
            if (string.IsNullOrEmpty(errorText))
                columnErrors.Remove(column);
            else
                columnErrors[column] = errorText;
            Invalidate();
        }

        /// <summary>As SetColumnError(column, text); ErrorType.None clears the mark.</summary>
        public void SetColumnError(DevExpress.XtraTreeList.Columns.TreeListColumn column, string errorText, DevExpress.XtraEditors.DXErrorProvider.ErrorType errorType)
        {
            SetColumnError(column, errorType == DevExpress.XtraEditors.DXErrorProvider.ErrorType.None ? null : errorText);
        }

        public string GetColumnError(DevExpress.XtraTreeList.Columns.TreeListColumn column)
        {
            return columnErrors.TryGetValue(column, out string text) ? text : string.Empty;
        }

        /// <summary>The node's place among its siblings.</summary>
        public int GetNodeIndex(TreeListNode node)
        {
            if (node == null)
                return -1;
            return (node.ParentNode != null ? node.ParentNode.Nodes : Nodes).IndexOf(node);
        }

        /// <summary>Moves the node to the given place among its siblings.</summary>
        public void SetNodeIndex(TreeListNode node, int index)
        {
            if (node == null)
                return;
            TreeListNodes siblings = node.ParentNode != null ? node.ParentNode.Nodes : Nodes;
            if (!siblings.RemoveNode(node))
                return;
            siblings.InsertNode(index, node);
            Invalidate();
        }

        /// <summary>
        /// Makes the node a child of the destination; with modifySource the bound row's parent field is set too
        /// (as the two-argument form does), otherwise only the nodes move.
        /// </summary>
        public bool MoveNode(TreeListNode sourceNode, TreeListNode destinationNode, bool modifySource)
        {
            if (modifySource)
                return MoveNode(sourceNode, destinationNode);
            if (sourceNode == null || sourceNode == destinationNode || (destinationNode != null && destinationNode.HasAsParent(sourceNode)))
                return false;
            (sourceNode.ParentNode != null ? sourceNode.ParentNode.Nodes : Nodes).RemoveNode(sourceNode);
            (destinationNode != null ? destinationNode.Nodes : Nodes).AddNode(sourceNode);
            sourceNode.ParentNode = destinationNode;
            SortNodes();
            return true;
        }

        /// <summary>Removes the selected nodes with their children; bound rows are removed from the list.</summary>
        public void DeleteSelectedNodes()
        {
            var list = dataSource as System.Collections.IList;
            TreeListNode[] nodes = Selection.ToArray();
            if (list != null)
            {
                object[] records = nodes.SelectMany(n => new[] { n }.Concat(AllNodes(n.Nodes))).Distinct()
                    .Select(n => GetDataRecordByNodeId(n.Id)).Where(r => r != null).ToArray();
                foreach (object record in records)
                    list.Remove(record);
                if (boundList == null)
                    RebuildBoundNodes();
                return;
            }
            foreach (TreeListNode node in nodes)
                DeleteNode(node);
            Selection.Clear();
        }

        /// <summary>Where the rows and cells are drawn now.</summary>
        public DevExpress.XtraTreeList.ViewInfo.TreeListViewInfo ViewInfo => viewInfo ?? (viewInfo = new DevExpress.XtraTreeList.ViewInfo.TreeListViewInfo(this));
        private DevExpress.XtraTreeList.ViewInfo.TreeListViewInfo viewInfo;

        /// <summary>The bounds of a node's cells in the order the columns show, as the row is drawn now (empty when not shown).</summary>
        internal List<Rectangle> GetCellBounds(TreeListNode node)
        {
            List<TreeListNode> rows = VisibleRows();
            int index = rows.IndexOf(node);
            if (index < 0)
                return new List<Rectangle>();
            int top = (index - (scrollBar.Visible ? scrollBar.Value : 0)) * RowHeight;
            return ColumnBounds(top, RowLeft(node)).Select(c => c.Item2).ToList();
        }
        public BorderStyles BorderStyle { get; set; }
        public object StateImageList { get; set; }
        /// <summary>Images the nodes' ImageIndex/SelectImageIndex point into.</summary>
        public object SelectImageList { get; set; }
        /// <summary>What the tree list is doing now: editing while a cell's text box is open.</summary>
        public TreeListState State => activeEditor != null ? TreeListState.Editing : TreeListState.Regular;

        /// <summary>Draws the nodes again.</summary>
        public void InvalidateNodes()
        {
            Invalidate();
        }
        /// <summary>The focused column: the first visible one until another is focused.</summary>
        public TreeListColumn FocusedColumn
        {
            get { return focusedColumn ?? Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).FirstOrDefault(); }
            set
            {
                if (focusedColumn == value)
                    return;
                TreeListColumn old = focusedColumn;
                focusedColumn = value;
                FocusedColumnChanged?.Invoke(this, new FocusedColumnChangedEventArgs(old, value));
                Invalidate();
            }
        }
        private TreeListColumn focusedColumn;

        public event FocusedColumnChangedEventHandler FocusedColumnChanged;

        /// <summary>Number of nodes at all levels.</summary>
        public int AllNodesCount => AllNodes(Nodes).Count();

        /// <summary>The number of rows shown (nodes whose parents are all expanded).</summary>
        public int VisibleNodesCount => VisibleRows().Count;

        /// <summary>Selects every shown row.</summary>
        public void SelectAll()
        {
            foreach (TreeListNode node in VisibleRows())
                Selection.Add(node);
        }

        /// <summary>Draws the summary footer again.</summary>
        public void InvalidateSummaryFooterPanel()
        {
            Invalidate();
        }

        /// <summary>Widens or narrows each visible column (but fixed-width ones) to its header and cell texts.</summary>
        public void BestFitColumns()
        {
            foreach (TreeListColumn column in Columns)
            {
                if (!column.Visible || column.OptionsColumn.FixedWidth)
                    continue;
                int width = TextRenderer.MeasureText(column.Caption ?? string.Empty, Font).Width;
                foreach (TreeListNode node in AllNodes(Nodes))
                    width = Math.Max(width, TextRenderer.MeasureText(node.GetDisplayText(column) ?? string.Empty, Font).Width);
                column.Width = Math.Max(column.MinWidth, width + 10);
            }
            Invalidate();
        }

        public event GetStateImageEventHandler GetStateImage;
        public event CheckNodeEventHandler BeforeCheckNode;
        public event NodeEventHandler AfterCheckNode;
        public event FocusedNodeChangedEventHandler FocusedNodeChanged;
        public event CustomDrawNodeCellEventHandler CustomDrawNodeCell;
        public event CancelEventHandler ShowingEditor;
        /// <summary>Raised before a node gets the focus; the handler may refuse it.</summary>
        public event BeforeFocusNodeEventHandler BeforeFocusNode;
        /// <summary>Raised for each cell drawn; the handler may change its appearance.</summary>
        public event GetCustomNodeCellStyleEventHandler NodeCellStyle;
        public event GetCustomNodeCellEditEventHandler CustomNodeCellEdit;
        /// <summary>Raised once the tree list is created.</summary>
        public event EventHandler Load;

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            Load?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // as the tree list does, it focuses its first node once it is loaded and shown
            if (Visible && focusedNode == null && Nodes.FirstNode != null)
                FocusedNode = Nodes.FirstNode;
        }

        public TreeListNode FocusedNode
        {
            get { return focusedNode; }
            set
            {
                if (focusedNode == value) return;
                CloseEditor();
                if (activeEditor != null) return; // a refused cell value keeps its row focused
                if (value != null && BeforeFocusNode != null)
                {
                    var before = new BeforeFocusNodeEventArgs(focusedNode, value);
                    BeforeFocusNode(this, before);
                    if (!before.CanFocus) return;
                }
                TreeListNode old = focusedNode;
                focusedNode = value;
                if (value != null && (Control.ModifierKeys & Keys.Control) == 0)
                    Selection.Set(value);
                FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(old, value));
                Invalidate();
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public void BeginUnboundLoad()
        {
            unboundLoad++;
        }

        public void EndUnboundLoad()
        {
            if (unboundLoad > 0) unboundLoad--;
            SortNodes();
        }

        /// <summary>Adds a node with the given cell values (an array in column order) under the parent (null for a root node).</summary>
        /// <summary>Adds a node below the node with the Id (a root node for -1) with the check state.</summary>
        public TreeListNode AppendNode(object nodeData, int parentNodeId, CheckState checkState)
        {
            TreeListNode node = AppendNode(nodeData, parentNodeId < 0 ? null : FindNodeByID(parentNodeId));
            node.CheckState = checkState;
            return node;
        }

        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode)
        {
            var node = new TreeListNode(this, parentNode, nextNodeId++);
            var values = nodeData as object[];
            if (values != null)
                for (int i = 0; i < values.Length; i++) node.SetValue(i, values[i]);
            (parentNode != null ? parentNode.Nodes : Nodes).AddNode(node);
            SortNodes();
            return node;
        }

        public void ClearNodes()
        {
            Nodes.ClearNodes();
            focusedNode = null;
            Invalidate();
        }

        public void DeleteNode(TreeListNode node)
        {
            (node.ParentNode != null ? node.ParentNode.Nodes : Nodes).RemoveNode(node);
            if (focusedNode == node) FocusedNode = null;
            Invalidate();
        }

        /// <summary>Walks all nodes of the tree.</summary>
        public TreeListNodesIterator NodesIterator => new TreeListNodesIterator(this);

        /// <summary>Text of the find panel: nodes whose cells hold it pass the tree's own filter.</summary>
        public string FindFilterText { get; set; }

        /// <summary>
        /// Filters the nodes again: each node passes the default filter when the find text is empty or one of its
        /// cells holds it; a FilterNode handler may decide instead (Handled), else the node shows when it passes.
        /// </summary>
        public void FilterNodes()
        {
            string text = FindFilterText;
            foreach (TreeListNode node in AllNodes(Nodes).ToList())
            {
                bool fits = string.IsNullOrWhiteSpace(text) || Columns.Any(c => (node.GetDisplayText(c) ?? string.Empty).IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0);
                var args = new FilterNodeEventArgs(node, fits);
                FilterNode?.Invoke(this, args);
                if (!args.Handled)
                    node.Visible = fits;
            }
            Invalidate();
        }

        /// <summary>
        /// Makes the node a child of the destination (a root node when null), with its row's parent field set to the
        /// destination's key; false when the destination is the node itself or below it.
        /// </summary>
        public bool MoveNode(TreeListNode sourceNode, TreeListNode destinationNode)
        {
            if (sourceNode == null || sourceNode == destinationNode || (destinationNode != null && destinationNode.HasAsParent(sourceNode)))
                return false;
            (sourceNode.ParentNode != null ? sourceNode.ParentNode.Nodes : Nodes).RemoveNode(sourceNode);
            (destinationNode != null ? destinationNode.Nodes : Nodes).AddNode(sourceNode);
            sourceNode.ParentNode = destinationNode;
            object record = GetDataRecordByNodeId(sourceNode.Id);
            var parentField = record == null || string.IsNullOrEmpty(ParentFieldName) ? null : TypeDescriptor.GetProperties(record)[ParentFieldName];
            if (parentField != null && !parentField.IsReadOnly && destinationNode != null)
                parentField.SetValue(record, FieldValue(GetDataRecordByNodeId(destinationNode.Id), KeyFieldName));
            SortNodes();
            return true;
        }

        /// <summary>Expands the nodes down to the level given (0: the root nodes).</summary>
        public void ExpandToLevel(int level)
        {
            System.Action<TreeListNodes, int> expand = null;
            expand = (nodes, depth) =>
            {
                foreach (TreeListNode node in nodes)
                {
                    node.Expanded = true;
                    if (depth < level) expand(node.Nodes, depth + 1);
                }
            };
            expand(Nodes, 0);
        }

        public void ExpandAll()
        {
            foreach (TreeListNode node in Nodes) node.ExpandAll();
        }

        public void CollapseAll()
        {
            foreach (TreeListNode node in AllNodes(Nodes)) node.Expanded = false;
        }

        private static IEnumerable<TreeListNode> AllNodes(TreeListNodes nodes)
        {
            foreach (TreeListNode node in nodes)
            {
                yield return node;
                foreach (TreeListNode child in AllNodes(node.Nodes)) yield return child;
            }
        }

        /// <summary>Rows shown now: visible nodes whose parents are expanded.</summary>
        internal List<TreeListNode> VisibleRows()
        {
            var rows = new List<TreeListNode>();
            AddRows(Nodes, rows);
            return rows;
        }

        private static void AddRows(TreeListNodes nodes, List<TreeListNode> rows)
        {
            foreach (TreeListNode node in nodes)
            {
                if (!node.Visible) continue;
                rows.Add(node);
                if (node.Expanded) AddRows(node.Nodes, rows);
            }
        }

        private List<Tuple<TreeListColumn, Rectangle>> ColumnBounds(int top, int left)
        {
            List<TreeListColumn> visible = Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList();
            int width = ClientSize.Width - (scrollBar.Visible ? scrollBar.Width : 0) - left;
            int fixedWidth = visible.Skip(1).Sum(c => c.Width);
            var result = new List<Tuple<TreeListColumn, Rectangle>>();
            int x = left, flexible = visible.Where(c => !c.OptionsColumn.FixedWidth).Sum(c => c.Width), fixedAll = visible.Sum(c => c.Width) - flexible, flexDone = 0, fixedDone = 0;
            for (int i = 0; i < visible.Count; i++)
            {
                int w = i == 0 ? Math.Max(visible[i].MinWidth, width - fixedWidth) : visible[i].Width;
                if (OptionsView.AutoWidth && flexible > 0) // the columns fitted to the tree's width in proportion (the first one holds the indent)
                {
                    if (visible[i].OptionsColumn.FixedWidth) fixedDone += visible[i].Width; else flexDone += visible[i].Width;
                    w = Math.Max(0, fixedDone + (width + left - fixedAll) * flexDone / flexible - x);
                }
                result.Add(Tuple.Create(visible[i], new Rectangle(x, top, w, RowHeight)));
                x += w;
            }
            return result;
        }

        /// <summary>The rows show a select image (before the state image): one GetSelectImage picks or CustomDrawNodeImages draws.</summary>
        private bool SelectImageShown => SelectImageList is ImageCollection && (GetSelectImage != null || CustomDrawNodeImages != null);

        /// <summary>The select image's room in a row: its images' size with a pixel's margin around.</summary>
        private Size SelectImageSize => SelectImageShown ? ((ImageCollection)SelectImageList).ImageSize + new Size(2, 2) : Size.Empty;

        private int RowLeft(TreeListNode node)
        {
            int left = (OptionsView.ShowRoot ? node.Level + 1 : node.Level) * LevelIndent;
            if (OptionsView.ShowCheckBoxes) left += BoxSize + 4;
            left += SelectImageSize.Width;
            if (StateImageList is ImageCollection) left += 18;
            return left;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(Enabled ? SystemColors.Window : SystemColors.Control);
            List<TreeListNode> rows = VisibleRows();
            int pageRows = Math.Max(1, ClientSize.Height / RowHeight);
            scrollBar.Visible = rows.Count > pageRows;
            scrollBar.Maximum = Math.Max(0, rows.Count - 1);
            scrollBar.LargeChange = pageRows;
            int first = scrollBar.Visible ? scrollBar.Value : 0;
            for (int i = first; i < rows.Count && (i - first) * RowHeight < ClientSize.Height; i++)
                PaintRow(g, rows[i], (i - first) * RowHeight);
            base.OnPaint(e);
        }

        private void PaintRow(Graphics g, TreeListNode node, int top)
        {
            int x = node.Level * LevelIndent;
            if (node == focusedNode)
                using (var brush = new SolidBrush(Color.FromArgb(60, SystemColors.Highlight)))
                    g.FillRectangle(brush, 0, top, ClientSize.Width, RowHeight);
            if (node.HasChildren && OptionsView.ShowRoot || node.HasChildren && node.Level > 0)
            {
                g.DrawRectangle(SystemPens.GrayText, x + 3, top + 4, 8, 8);
                g.DrawLine(SystemPens.WindowText, x + 5, top + 8, x + 9, top + 8);
                if (!node.Expanded) g.DrawLine(SystemPens.WindowText, x + 7, top + 6, x + 7, top + 10);
            }
            if (OptionsView.ShowRoot) x += LevelIndent;
            CustomDrawNodeCheckBoxEventArgs checkBoxArgs = null;
            if (OptionsView.ShowCheckBoxes && CustomDrawNodeCheckBox != null)
                CustomDrawNodeCheckBox(this, checkBoxArgs = new CustomDrawNodeCheckBoxEventArgs(node));
            if (OptionsView.ShowCheckBoxes && checkBoxArgs != null && checkBoxArgs.Handled)
                x += BoxSize + 4;
            else if (OptionsView.ShowCheckBoxes)
            {
                ButtonState state = node.CheckState == CheckState.Checked ? ButtonState.Checked : ButtonState.Normal;
                ControlPaint.DrawCheckBox(g, new Rectangle(x + 2, top + 2, BoxSize, BoxSize), state | ButtonState.Flat);
                if (node.CheckState == CheckState.Indeterminate)
                    g.FillRectangle(SystemBrushes.GrayText, x + 5, top + 5, BoxSize - 6, BoxSize - 6);
                x += BoxSize + 4;
            }
            var selectImages = SelectImageList as ImageCollection;
            var images = StateImageList as ImageCollection;
            var imagesArgs = new CustomDrawNodeImagesEventArgs(g, node, new Rectangle(x, top, SelectImageSize.Width + (images != null ? 18 : 0), RowHeight));
            if (SelectImageShown)
            {
                var selectArgs = new GetSelectImageEventArgs(node, node == FocusedNode);
                GetSelectImage?.Invoke(this, selectArgs);
                imagesArgs.SelectImageIndex = selectArgs.NodeImageIndex;
                imagesArgs.SelectImageLocation = new Point(x + 1, top + 1);
                x += SelectImageSize.Width;
            }
            if (images != null)
            {
                var args = new GetStateImageEventArgs(node);
                GetStateImage?.Invoke(this, args);
                imagesArgs.StateImageIndex = args.NodeImageIndex;
                imagesArgs.StateImageLocation = new Point(x + 1, top + 1);
                x += 18;
            }
            // a handler of CustomDrawNodeImages may draw the node's images itself (Handled); else they are drawn from their indexes
            if (SelectImageShown || images != null)
                CustomDrawNodeImages?.Invoke(this, imagesArgs);
            if (SelectImageShown && !imagesArgs.Handled && imagesArgs.SelectImageIndex >= 0 && imagesArgs.SelectImageIndex < selectImages.Images.Count)
                g.DrawImage(selectImages.Images[imagesArgs.SelectImageIndex], imagesArgs.SelectImageLocation.X, top + 1, 16, 16);
            if (images != null && !imagesArgs.Handled && imagesArgs.StateImageIndex >= 0 && imagesArgs.StateImageIndex < images.Images.Count)
                g.DrawImage(images.Images[imagesArgs.StateImageIndex], imagesArgs.StateImageLocation.X, top + 1, 16, 16);
            foreach (Tuple<TreeListColumn, Rectangle> cell in ColumnBounds(top, x))
            {
                TreeListColumn column = cell.Item1;
                Rectangle bounds = cell.Item2;
                var appearance = new AppearanceObject { Font = Font, ForeColor = ForeColor, BackColor = BackColor };
                NodeCellStyle?.Invoke(this, new GetCustomNodeCellStyleEventArgs(node, column, appearance));
                RepositoryItem item = CellItem(node, column);
                var args = new CustomDrawNodeCellEventArgs(g, bounds, node, column, appearance, DisplayText(node, column, item));
                CustomDrawNodeCell?.Invoke(this, args);
                if (args.Handled) continue;
                List<Tuple<EditorButton, Rectangle>> cellButtons = CellButtons(item, node, column, bounds);
                foreach (Tuple<EditorButton, Rectangle> button in cellButtons)
                {
                    ControlPaint.DrawButton(g, button.Item2, button.Item1.Enabled ? ButtonState.Normal : ButtonState.Inactive);
                    TextRenderer.DrawText(g, button.Item1.ShownText, Font, button.Item2, ForeColor);
                }
                if (cellButtons.Count > 0)
                    bounds.Width = cellButtons[0].Item2.Left - bounds.Left;
                if (item is RepositoryItemProgressBar progress && DrawProgressCell(g, bounds, progress, node.GetValue(column), args.CellText, appearance))
                    continue;
                if (item is RepositoryItemCheckEdit)
                {
                    if (node.Tag != null || GetDataRecordByNode(node) != null)
                        ControlPaint.DrawCheckBox(g, new Rectangle(bounds.Left + 2, top + 2, BoxSize, BoxSize),
                            (node.GetValue(column) is bool && (bool)node.GetValue(column) ? ButtonState.Checked : ButtonState.Normal) | ButtonState.Flat);
                    continue;
                }
                if (column.AbsoluteIndex == 0 || !string.IsNullOrEmpty(args.CellText))
                    TextRenderer.DrawText(g, args.CellText, appearance.Font ?? Font, bounds, appearance.ForeColor.IsEmpty ? ForeColor : appearance.ForeColor,
                        TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
            }
        }

        /// <summary>
        /// The buttons of a cell's button editor, each a row high and square, at the cell's right, where the column (or else the
        /// tree) shows them: always, in the focused row, or (by default) in the focused cell.
        /// </summary>
        private List<Tuple<EditorButton, Rectangle>> CellButtons(RepositoryItem item, TreeListNode node, TreeListColumn column, Rectangle bounds)
        {
            var buttons = new List<Tuple<EditorButton, Rectangle>>();
            ShowButtonModeEnum mode = column.ShowButtonMode != ShowButtonModeEnum.Default ? column.ShowButtonMode : ShowButtonMode;
            if (!(item is RepositoryItemButtonEdit buttonItem) || !(mode == ShowButtonModeEnum.ShowAlways
                || node == focusedNode && (mode == ShowButtonModeEnum.ShowForFocusedRow || mode != ShowButtonModeEnum.ShowOnlyInEditor && column == FocusedColumn)))
                return buttons;
            int right = bounds.Right;
            foreach (EditorButton button in buttonItem.Buttons.Cast<EditorButton>().Where(b => b.Visible).Reverse())
                if ((right -= RowHeight) >= bounds.Left) // inside the cell: a button with no room in it is not shown
                    buttons.Insert(0, Tuple.Create(button, new Rectangle(right, bounds.Top, RowHeight, bounds.Height)));
            return buttons;
        }

        /// <summary>
        /// Draws a cell whose editor is a progress bar: with the painter its editor kind registered,
        /// or as a plain filled bar. Returns false when the value isn't a number.
        /// </summary>
        private bool DrawProgressCell(Graphics g, Rectangle bounds, RepositoryItemProgressBar item, object value, string text, AppearanceObject appearance)
        {
            int position;
            try
            {
                if (value == null || value is DBNull)
                    return false;
                position = Convert.ToInt32(value);
            }
            catch (Exception)
            {
                return false;
            }
            var area = new Rectangle(bounds.X + 1, bounds.Y + 1, bounds.Width - 2, bounds.Height - 2);
            var viewInfo = new DevExpress.XtraEditors.ViewInfo.ProgressBarViewInfo(item) { EditValue = value, DisplayText = item.ShowTitle ? text : null, Font = appearance.Font ?? Font, ForeColor = appearance.ForeColor.IsEmpty ? ForeColor : appearance.ForeColor };
            viewInfo.Calculate(area, item.Minimum, item.Maximum, position);
            g.DrawRectangle(SystemPens.ControlDark, area.X, area.Y, area.Width - 1, area.Height - 1);
            var registered = DevExpress.XtraEditors.Registrator.EditorRegistrationInfo.Default.Editors[item.EditorTypeName];
            (registered?.Painter ?? new DevExpress.XtraEditors.Drawing.ProgressBarPainter()).Draw(new DevExpress.Utils.Drawing.ControlGraphicsInfoArgs(viewInfo, g, area));
            return true;
        }

        /// <summary>The cell's text as the list shows it.</summary>
        public string GetRowCellDisplayText(TreeListNode node, TreeListColumn column)
        {
            return DisplayText(node, column, CellItem(node, column));
        }

        /// <summary>The cell's editor item: its column's, or the one a CustomNodeCellEdit handler gives the cell.</summary>
        private RepositoryItem CellItem(TreeListNode node, TreeListColumn column)
        {
            var cellEdit = new GetCustomNodeCellEditEventArgs(node, column, column.ColumnEdit);
            CustomNodeCellEdit?.Invoke(this, cellEdit);
            return cellEdit.RepositoryItem;
        }

        private string DisplayText(TreeListNode node, TreeListColumn column, RepositoryItem item)
        {
            object value = node.GetValue(column);
            string text = item is RepositoryItemTimeEdit && value is DateTime time ? time.ToString("T", System.Globalization.CultureInfo.CurrentCulture) // a time cell shows the time of day, as its editor
                : item is RepositoryItemLookUpEdit lookUp ? lookUp.RowDisplayText(value) : node.GetDisplayText(column);
            if (item is RepositoryItemButtonEdit button) // the item's CustomDisplayText handlers, as its editor shows the value
                text = button.RaiseCustomDisplayText(button, value, text);
            var args = new CustomColumnDisplayTextEventArgs(node, column, value, text);
            CustomColumnDisplayText?.Invoke(this, args);
            return args.DisplayText;
        }

        /// <summary>The row of DataSource a node stands for (a node's Id is its row index in a bound list), or null.</summary>
        /// <summary>The bound record of the focused row (null: none).</summary>
        public object GetFocusedRow()
        {
            return FocusedNode != null ? GetDataRecordByNode(FocusedNode) : null;
        }

        public OptionsLayoutTreeList OptionsLayout { get; } = new OptionsLayoutTreeList();
        /// <summary>When cell editor buttons show.</summary>
        public ShowButtonModeEnum ShowButtonMode { get; set; }

        /// <summary>Images the column headers show (by their ImageIndex).</summary>
        public object ColumnsImageList { get; set; }

        public object GetDataRecordByNode(TreeListNode node)
        {
            var list = DataSource as System.Collections.IList;
            return node != null && list != null && node.Id >= 0 && node.Id < list.Count ? list[node.Id] : null;
        }

        /// <summary>Raised to compare two nodes by a column's values when the list sorts them.</summary>
        public event CustomColumnSortEventHandler CustomColumnSort;

        /// <summary>Asks handlers for (or hands them) the values of unbound columns.</summary>
        public event CustomColumnDataEventHandler CustomUnboundColumnData;
        /// <summary>Raised for each row about to be drawn.</summary>
        public event CustomDrawRowEventHandler CustomDrawRow;
        /// <summary>Raised before a context menu opens.</summary>
        public event PopupMenuShowingEventHandler PopupMenuShowing;
        /// <summary>Lets a handler hide or show nodes.</summary>
        public event CustomRowFilterEventHandler CustomRowFilter;

        public TreeListAppearanceCollection Appearance { get; } = new TreeListAppearanceCollection();

        /// <summary>The controller that shows the tree list's tooltips.</summary>
        public DevExpress.Utils.ToolTipController ToolTipController { get; set; }

        /// <summary>The data object the node with the id stands for.</summary>
        public object GetRow(int nodeId)
        {
            return GetDataRecordByNodeId(nodeId);
        }

        /// <summary>The value of the node in the column (as the node gives it; an unbound column's from CustomUnboundColumnData).</summary>
        public object GetRowCellValue(TreeListNode node, TreeListColumn column)
        {
            return node == null || column == null ? null : node.GetValue(column);
        }

        /// <summary>True, with the value CustomUnboundColumnData gives, for an unbound column when the event is handled.</summary>
        internal bool TryGetUnboundValue(TreeListNode node, TreeListColumn column, out object value)
        {
            value = null;
            if (column.UnboundType == DevExpress.XtraTreeList.Data.UnboundColumnType.Bound || CustomUnboundColumnData == null)
                return false;
            var args = new TreeListCustomColumnDataEventArgs(node, column, GetDataRecordByNodeId(node.Id), true, null);
            CustomUnboundColumnData(this, args);
            value = args.Value;
            return true;
        }

        /// <summary>The node and column shown at a point of the control (a point of a row outside its cells is the row).</summary>
        public TreeListHitInfo CalcHitInfo(Point point)
        {
            TreeListNode node = GetNodeAt(point);
            if (node == null)
                return new TreeListHitInfo(HitInfoType.Empty, null, null);
            var cell = ColumnBounds(0, RowLeft(node)).FirstOrDefault(c => point.X >= c.Item2.Left && point.X < c.Item2.Right);
            return cell == null ? new TreeListHitInfo(HitInfoType.Row, node, null) : new TreeListHitInfo(HitInfoType.Cell, node, cell.Item1);
        }

        /// <summary>A drag over the list: the node under the mouse; the dragged nodes go in it (none when no node is there).</summary>
        public DXDragEventArgs GetDXDragEventArgs(System.Windows.Forms.DragEventArgs e)
        {
            TreeListNode node = GetNodeAt(PointToClient(new Point(e.X, e.Y)));
            return new DXDragEventArgs(node, node == null ? DragInsertPosition.None : DragInsertPosition.AsChild);
        }

        /// <summary>The node shown at a point of the control, or null.</summary>
        public TreeListNode GetNodeAt(Point point)
        {
            List<TreeListNode> rows = VisibleRows();
            int index = point.Y / RowHeight + (scrollBar.Visible ? scrollBar.Value : 0);
            return index >= 0 && index < rows.Count ? rows[index] : null;
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (scrollBar.Visible)
                scrollBar.Value = Math.Max(0, Math.Min(scrollBar.Maximum - scrollBar.LargeChange + 1, scrollBar.Value - Math.Sign(e.Delta) * 3));
            base.OnMouseWheel(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (!Enabled || e.Button != MouseButtons.Left) return;
            Focus();
            TreeListNode node = GetNodeAt(e.Location);
            if (node == null) return;
            int x = node.Level * LevelIndent;
            if (OptionsView.ShowRoot)
            {
                if (e.X >= x && e.X < x + LevelIndent && node.HasChildren)
                {
                    ToggleExpanded(node);
                    return;
                }
                x += LevelIndent;
            }
            else if (node.HasChildren && node.Level == 0 && e.Clicks > 1)
            {
                ToggleExpanded(node);
                return;
            }
            if (OptionsView.ShowCheckBoxes)
            {
                if (e.X >= x && e.X < x + BoxSize + 4)
                {
                    ToggleCheck(node);
                    return;
                }
                x += BoxSize + 4;
            }
            x = RowLeft(node); // past the row's images, where its cells start
            int top = e.Y - e.Y % RowHeight;
            Tuple<TreeListColumn, Rectangle> cell = ColumnBounds(top, x).FirstOrDefault(c => c.Item2.Left <= e.X && e.X < c.Item2.Right);
            bool cellFocused = cell != null && node == focusedNode && cell.Item1 == FocusedColumn;
            RepositoryItem item = cell == null ? null : CellItem(node, cell.Item1);
            EditorButton pressed = cell == null ? null : CellButtons(item, node, cell.Item1, cell.Item2).FirstOrDefault(b => b.Item2.Contains(e.Location))?.Item1;
            FocusedNode = node;
            if (cell == null) return;
            FocusedColumn = cell.Item1;
            if (pressed != null)
            {
                // a click on a shown button opens the cell's button editor and presses that button in it (ButtonPressed, ButtonClick)
                int index = ((RepositoryItemButtonEdit)item).Buttons.IndexOf(pressed);
                ShowEditor();
                var buttonEditor = activeEditor as DevExpress.XtraEditors.ButtonEdit;
                if (buttonEditor != null && index < buttonEditor.Properties.Buttons.Count)
                    buttonEditor.PerformClick(buttonEditor.Properties.Buttons[index]);
                return;
            }
            var checkEdit = cell.Item1.ColumnEdit as RepositoryItemCheckEdit;
            if (checkEdit == null && cellFocused && OptionsBehavior.EditorShowMode == TreeListEditorShowMode.MouseDownFocused)
                ShowEditor();
            if (checkEdit == null || !cell.Item1.OptionsColumn.AllowEdit || cell.Item1.OptionsColumn.ReadOnly) return;
            var cancel = new CancelEventArgs();
            ShowingEditor?.Invoke(this, cancel);
            if (cancel.Cancel) return;
            bool value = !(node.GetValue(cell.Item1) is bool && (bool)node.GetValue(cell.Item1));
            var editor = new DevExpress.XtraEditors.CheckEdit { Checked = value };
            var changing = new ChangingEventArgs(!value, value);
            checkEdit.RaiseEditValueChanging(editor, changing);
            if (changing.Cancel) return;
            CellValueChanging?.Invoke(this, new CellValueChangedEventArgs(cell.Item1, node, value));
            checkEdit.RaiseCheckedChanged(editor);
            node.SetValue(cell.Item1, value);
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(cell.Item1, node, value));
        }

        /// <summary>Flips a node check the way a click does: BeforeCheckNode may replace the state or refuse it.</summary>
        public void ToggleCheck(TreeListNode node)
        {
            CheckState prev = node.CheckState;
            var args = new CheckNodeEventArgs(node, prev, prev == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked);
            BeforeCheckNode?.Invoke(this, args);
            if (!args.CanCheck) return;
            node.CheckState = args.State;
            if (OptionsBehavior.AllowRecursiveNodeChecking && args.State != CheckState.Indeterminate)
                foreach (TreeListNode child in AllNodes(node.Nodes)) child.CheckState = args.State;
            AfterCheckNode?.Invoke(this, new NodeEventArgs(node));
        }

        /// <summary>
        /// A double click on the focused cell (the first click focused it, or opened its editor) whose editor is an image combo box puts in the
        /// next of its items' values, as DevExpress's combo editors step on a double click (CycleOnDblClick, also without a
        /// drop-down); ShowingEditor may refuse it. The value goes into the node with CellValueChanging/CellValueChanged, and into the
        /// cell's open editor.
        /// </summary>
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            TreeListNode node = focusedNode;
            TreeListColumn column = FocusedColumn;
            var combo = column?.ColumnEdit as RepositoryItemImageComboBox;
            if (node == null || combo == null || combo.Items.Count == 0 || !OptionsBehavior.Editable || !column.OptionsColumn.AllowEdit || column.OptionsColumn.ReadOnly)
                return;
            var cancel = new CancelEventArgs();
            ShowingEditor?.Invoke(this, cancel);
            if (cancel.Cancel)
                return;
            List<object> values = combo.Items.Select(item => item.Value).ToList();
            object value = values[(values.FindIndex(v => Equals(v, node.GetValue(column))) + 1) % values.Count];
            CellValueChanging?.Invoke(this, new CellValueChangedEventArgs(column, node, value));
            node.SetValue(column, value);
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(column, node, value));
            if (activeEditor is DevExpress.XtraEditors.ComboBoxEdit editor && editorNode == node && editorColumn == column)
                editor.EditValue = value; // the editor a press opened shows the stepped value, which its leaving posts
        }

        /// <summary>What a printed or exported tree shows, and what a copy takes.</summary>
        public TreeListOptionsPrint OptionsPrint { get; } = new TreeListOptionsPrint();
        public TreeListOptionsClipboard OptionsClipboard { get; } = new TreeListOptionsClipboard();
    }
}
