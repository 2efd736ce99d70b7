// Stand-in for DevExpress (TreeList): a plain WinForms control that paints its nodes as rows (with expand boxes,
// node check boxes, a state image and one cell per visible column), lets the user expand, focus and check nodes, and
// toggles bool cells of columns edited by a check editor. It raises the tree list events the code handles.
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
    public class TreeList : Control, ISupportInitialize
    {
        private const int RowHeight = 18;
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

        /// <summary>Raised for each cell drawn; the handler may change the text shown.</summary>
        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();
        public object DataSource { get; set; }
        public BorderStyles BorderStyle { get; set; }
        public object StateImageList { get; set; }
        public TreeListColumn FocusedColumn { get; set; }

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

        public TreeListNode FocusedNode
        {
            get { return focusedNode; }
            set
            {
                if (focusedNode == value) return;
                if (value != null && BeforeFocusNode != null)
                {
                    var before = new BeforeFocusNodeEventArgs(focusedNode, value);
                    BeforeFocusNode(this, before);
                    if (!before.CanFocus) return;
                }
                TreeListNode old = focusedNode;
                focusedNode = value;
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
            Invalidate();
        }

        /// <summary>Adds a node with the given cell values (an array in column order) under the parent (null for a root node).</summary>
        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode)
        {
            var node = new TreeListNode(this, parentNode, nextNodeId++);
            var values = nodeData as object[];
            if (values != null)
                for (int i = 0; i < values.Length; i++) node.SetValue(i, values[i]);
            (parentNode != null ? parentNode.Nodes : Nodes).AddNode(node);
            Invalidate();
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
            int x = left;
            for (int i = 0; i < visible.Count; i++)
            {
                int w = i == 0 ? Math.Max(visible[i].MinWidth, width - fixedWidth) : visible[i].Width;
                result.Add(Tuple.Create(visible[i], new Rectangle(x, top, w, RowHeight)));
                x += w;
            }
            return result;
        }

        private int RowLeft(TreeListNode node)
        {
            int left = (OptionsView.ShowRoot ? node.Level + 1 : node.Level) * LevelIndent;
            if (OptionsView.ShowCheckBoxes) left += BoxSize + 4;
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
            if (OptionsView.ShowCheckBoxes)
            {
                ButtonState state = node.CheckState == CheckState.Checked ? ButtonState.Checked : ButtonState.Normal;
                ControlPaint.DrawCheckBox(g, new Rectangle(x + 2, top + 2, BoxSize, BoxSize), state | ButtonState.Flat);
                if (node.CheckState == CheckState.Indeterminate)
                    g.FillRectangle(SystemBrushes.GrayText, x + 5, top + 5, BoxSize - 6, BoxSize - 6);
                x += BoxSize + 4;
            }
            var images = StateImageList as ImageCollection;
            if (images != null)
            {
                var args = new GetStateImageEventArgs(node);
                GetStateImage?.Invoke(this, args);
                if (args.NodeImageIndex >= 0 && args.NodeImageIndex < images.Images.Count)
                    g.DrawImage(images.Images[args.NodeImageIndex], x + 1, top + 1, 16, 16);
                x += 18;
            }
            foreach (Tuple<TreeListColumn, Rectangle> cell in ColumnBounds(top, x))
            {
                TreeListColumn column = cell.Item1;
                Rectangle bounds = cell.Item2;
                var appearance = new AppearanceObject { Font = Font, ForeColor = ForeColor, BackColor = BackColor };
                NodeCellStyle?.Invoke(this, new GetCustomNodeCellStyleEventArgs(node, column, appearance));
                var args = new CustomDrawNodeCellEventArgs(g, bounds, node, column, appearance, DisplayText(node, column));
                CustomDrawNodeCell?.Invoke(this, args);
                if (args.Handled) continue;
                var cellEdit = new GetCustomNodeCellEditEventArgs(node, column, column.ColumnEdit);
                CustomNodeCellEdit?.Invoke(this, cellEdit);
                if (cellEdit.RepositoryItem is RepositoryItemProgressBar && DrawProgressCell(g, bounds, (RepositoryItemProgressBar)cellEdit.RepositoryItem, node.GetValue(column), args.CellText, appearance))
                    continue;
                if (cellEdit.RepositoryItem is RepositoryItemCheckEdit)
                {
                    if (node.Tag != null)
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
            return DisplayText(node, column);
        }

        private string DisplayText(TreeListNode node, TreeListColumn column)
        {
            var args = new CustomColumnDisplayTextEventArgs(node, column, node.GetValue(column), node.GetDisplayText(column));
            CustomColumnDisplayText?.Invoke(this, args);
            return args.DisplayText;
        }

        /// <summary>The row of DataSource a node stands for (a node's Id is its row index in a bound list), or null.</summary>
        public object GetDataRecordByNode(TreeListNode node)
        {
            var list = DataSource as System.Collections.IList;
            return node != null && list != null && node.Id >= 0 && node.Id < list.Count ? list[node.Id] : null;
        }

        /// <summary>Raised to compare two nodes by a column's values when the list sorts them.</summary>
        public event CustomColumnSortEventHandler CustomColumnSort;

        /// <summary>The node and column shown at a point of the control.</summary>
        public TreeListHitInfo CalcHitInfo(Point point)
        {
            TreeListNode node = GetNodeAt(point);
            if (node == null)
                return new TreeListHitInfo(HitInfoType.Empty, null, null);
            var cell = ColumnBounds(0, RowLeft(node)).FirstOrDefault(c => point.X >= c.Item2.Left && point.X < c.Item2.Right);
            return cell == null ? new TreeListHitInfo(HitInfoType.None, node, null) : new TreeListHitInfo(HitInfoType.Cell, node, cell.Item1);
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
                    node.Expanded = !node.Expanded;
                    return;
                }
                x += LevelIndent;
            }
            else if (node.HasChildren && node.Level == 0 && e.Clicks > 1)
            {
                node.Expanded = !node.Expanded;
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
            if (StateImageList is ImageCollection) x += 18;
            FocusedNode = node;
            int top = e.Y - e.Y % RowHeight;
            Tuple<TreeListColumn, Rectangle> cell = ColumnBounds(top, x).FirstOrDefault(c => c.Item2.Left <= e.X && e.X < c.Item2.Right);
            if (cell == null) return;
            FocusedColumn = cell.Item1;
            var checkEdit = cell.Item1.ColumnEdit as RepositoryItemCheckEdit;
            if (checkEdit == null || !cell.Item1.OptionsColumn.AllowEdit || cell.Item1.OptionsColumn.ReadOnly) return;
            var cancel = new CancelEventArgs();
            ShowingEditor?.Invoke(this, cancel);
            if (cancel.Cancel) return;
            bool value = !(node.GetValue(cell.Item1) is bool && (bool)node.GetValue(cell.Item1));
            var editor = new DevExpress.XtraEditors.CheckEdit { Checked = value };
            checkEdit.RaiseCheckedChanged(editor);
            node.SetValue(cell.Item1, value);
        }

        /// <summary>Flips a node check the way a click does: BeforeCheckNode may replace the state or refuse it.</summary>
        public void ToggleCheck(TreeListNode node)
        {
            CheckState prev = node.CheckState;
            var args = new CheckNodeEventArgs(node, prev, prev == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked);
            BeforeCheckNode?.Invoke(this, args);
            if (!args.CanCheck) return;
            node.CheckState = args.State;
            AfterCheckNode?.Invoke(this, new NodeEventArgs(node));
        }
    }
}
