/*
 * Hosts a DevExpress TreeList of ElementTreeViewNode records with check boxes, so the user can
 * pick elements and the control can report the picked IDs. A click goes first through
 * BeforeCheckNode, where a three-step cycle chooses the new state. AfterCheckNode then copies that
 * state down to the descendants, recomputes every ancestor and raises CheckedItemsChanged. Any
 * node that is not Unchecked counts as picked, both for GetCheckedElements and for the footer
 * count. ElementType decides which columns show, node images are tinted with each record's colour
 * when drawn, and sorting compares GroupNodeType first and then uses a per-column comparer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.Extenders;
using AutoGRAPHShell.UI.Properties;
using DevExpress.Utils;
using ImageCollection = DevExpress.Utils.ImageCollection;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace AutoGRAPHShell.UI.PartialExportScheme
{
	public class ElementsTreeList : UserControl
	{
		/// <summary>
		/// Drives column visibility through updateView, so set it through the ElementType property
		/// to keep the columns in step.
		/// </summary>
		private ElementType m_type;
		private IList<ElementTreeViewNode> m_datasource;
		private IContainer m_components;
		private TreeList m_root;
		private TreeListColumn m_nameColumn;
		private TreeListColumn m_typeColumn;
		private TreeListColumn m_colorColumn;
		private TreeListColumn m_captureColumn;
		private RepositoryItemSpinEdit m_captureEditor;
		private RepositoryItemTextEdit repositoryItemTextEdit1;

		public event EventHandler CheckedItemsChanged;

		[DefaultValue(ElementType.LimiterElementOfTXP)]
		public ElementType ElementType
		{
			get { return m_type; }
			set
			{
				// Setting the value runs updateView at once, so the columns must already exist;
				// for that reason the constructor calls initComponents before assigning it.
				m_type = value;
				updateView();
			}
		}

		[DefaultValue(null)]
		public IList<ElementTreeViewNode> DataSource
		{
			get { return m_datasource; }
			set
			{
				// Each item becomes a tree record, and the handlers cast records back to
				// ElementTreeViewNode; the direct casts in enumerateCheckedNodes and in sorting
				// fail on items of any other type.
				m_datasource = value;
				m_root.DataSource = m_datasource;
			}
		}

		[DefaultValue(null)]
		public ImageCollection SelectImageList
		{
			// Direct cast, so it throws if the tree holds an image list that is not an
			// ImageCollection.
			get { return (ImageCollection)m_root.SelectImageList; }
			set { m_root.SelectImageList = value; }
		}

		public int CheckedItemsCount
		{
			// Counts nodes at every depth whose state is not Unchecked, so Indeterminate nodes are
			// included.
			get { return getCheckedNodes().Count(); }
		}

		/// <summary>
		/// Footer format: {0} gets the count of nodes that are not Unchecked, and {1} gets the
		/// total node count.
		/// </summary>
		[Translatable]
		public string str_FooterSelected = "Выбрано: {0} (всего: {1})";

		/// <summary>
		/// Reused for every tinted image; its colour matrix is replaced before each draw, so no
		/// tint carries over from one node to the next.
		/// </summary>
		private readonly ImageAttributes m_lightIA = new ImageAttributes();

		public ElementsTreeList()
		{
			initComponents();

			// Assigning the properties after initComponents pushes the defaults into the tree: the
			// columns are set for the limiter type and the tree is given no data.
			ElementType = ElementType.LimiterElementOfTXP;
			DataSource = null;
		}

		public void ExpandRootNodes()
		{
			foreach (var node in m_root.Nodes.Where(e => e.ParentNode == null))
				node.Expand();
		}

		/// <summary>
		/// Returns IDs in NodesIterator order for all nodes that are not Unchecked, at any depth.
		/// </summary>
		public Guid[] GetCheckedElements()
		{
			return enumerateCheckedNodes().Select(e => e.ID).ToArray();
		}

		private IEnumerable<ElementTreeViewNode> enumerateCheckedNodes()
		{
			foreach (var node in getCheckedNodes())
			{
				var tnode = (ElementTreeViewNode)m_root.GetDataRecordByNode(node);
				yield return tnode;
			}
		}

		private IEnumerable<TreeListNode> getCheckedNodes()
		{
			// Walks every node at all depths, not just top-level or visible ones, and keeps
			// Indeterminate as well as Checked.
			return m_root.NodesIterator.All.Where(e => e.CheckState != CheckState.Unchecked);
		}

		/// <summary>
		/// Passes Indeterminate through checkNode for each top-level node, so a root with children
		/// becomes Indeterminate and a childless root becomes Checked; the loop itself does not
		/// touch children, and listeners are told once at the end.
		/// </summary>
		public void CheckRoots()
		{
			foreach (TreeListNode node in m_root.Nodes)
			{
				var state = checkNode(node, CheckState.Indeterminate);
				node.CheckState = state;
			}

			OnCheckedItemsChanged();
		}

		public void CheckAll()
		{
			// Calls CheckAll on each top-level node and raises CheckedItemsChanged a single time
			// after the loop.
			foreach (TreeListNode node in m_root.Nodes)
				node.CheckAll();

			OnCheckedItemsChanged();
		}

		private void updateView()
		{
			m_nameColumn.Visible = true;

			// The limiter type shows the Type and Level columns and hides Colour; any other type
			// shows only Name and Colour.
			var isLimiter = m_type == ElementType.LimiterElementOfTXP;

			m_captureColumn.Visible = isLimiter;
			m_colorColumn.Visible = !isLimiter;
			m_typeColumn.Visible = isLimiter;
		}

		private void CheckNodeAfterCheck(object sender, CheckNodeEventArgs e)
		{
			// BeforeCheckNode handler: it takes the next state in the cycle Unchecked,
			// Indeterminate, Checked, Unchecked and lets checkNode adjust it. For example, an
			// Unchecked leaf is offered Indeterminate, which checkNode turns into Checked, so
			// leaves flip between Unchecked and Checked.
			e.State = checkNode(e.Node, SwitchCheckState(e.PrevState));
		}

		private void This_AfterCheckNode(object sender, NodeEventArgs e)
		{
			// A parent's click overwrites the Checked flag of its whole subtree.
			if (e.Node.HasChildren)
				DeselectParantNode(e.Node);

			// Recomputes each ancestor up to the top: Checked if every direct child is Checked,
			// otherwise Indeterminate. Ancestors are never set Unchecked here, so clearing all of
			// a node's children leaves it Indeterminate.
			TreeListNode currentNode = e.Node.ParentNode;
			while (currentNode != null)
			{
				TreeListNode node = currentNode;
				node.CheckState = (checkChildNodes(currentNode) ? CheckState.Checked : CheckState.Indeterminate);
				currentNode = currentNode.ParentNode;
			}

			// Forces the footer to redraw, since its count is computed only while it is being
			// drawn.
			m_root.InvalidateSummaryFooterPanel();
			OnCheckedItemsChanged();
		}

		private void This_CustomDrawNodeImages(object sender, CustomDrawNodeImagesEventArgs e)
		{
			var tnode = ((TreeList)sender).GetDataRecordByNode(e.Node) as ElementTreeViewNode;
			// Top-level records and nodes without an ElementTreeViewNode record keep the default
			// image drawing.
			if (tnode == null || tnode.Type == GroupNodeType.Root)
				return;

			// Set before the null checks, so section and element nodes never get the default
			// image, even when no list or index is available.
			e.Handled = true;

			var imageList = SelectImageList;
			if (imageList == null)
				return;
			// A negative index means the node has no image, and only the section background can
			// still be drawn.
			var image = e.SelectImageIndex >= 0 ? imageList.Images[e.SelectImageIndex] : null;

			switch (tnode.Type)
			{
				case GroupNodeType.Section:
					// Draw background behind image:
					var sect_hlight = Resources.BitmapResource023;
					// Locks the shared bitmap while it is drawn, because GDI+ Image objects do not
					// allow concurrent use.
					lock (sect_hlight)
						e.Graphics.DrawImage(sect_hlight, new Rectangle(e.SelectImageLocation.X, e.SelectImageLocation.Y, 16, 16), 0, 0,
							sect_hlight.Width, sect_hlight.Height, GraphicsUnit.Pixel);
					if (image == null)
						return;
					lock (image)
					{
						m_lightIA.SetColorMatrix(ColorExtenders.getColorMatrix(tnode.ElementTypeColor));
						// The tinted icon is inset inside the 16x16 background, and the int cast
						// truncates the offsets: a location of (10, 20) gives a 13x13 box at (11,
						// 22).
						e.Graphics.DrawImage(image, new Rectangle((int)(e.SelectImageLocation.X + 1.5f), (int)(e.SelectImageLocation.Y + 2.5f), 13, 13), 0,
							0, image.Width, image.Height, GraphicsUnit.Pixel, m_lightIA);
					}
					break;

				case GroupNodeType.Element:
					// Draw element image:
					if (image == null)
						return;
					lock (image)
					{
						m_lightIA.SetColorMatrix(ColorExtenders.getColorMatrix(tnode.ElementTypeColor));
						e.Graphics.DrawImage(image, new Rectangle(e.SelectImageLocation.X, e.SelectImageLocation.Y, 16, 16), 0, 0,
							image.Width, image.Height, GraphicsUnit.Pixel, m_lightIA);
					}
					break;
			}
		}

		private void This_CustomColumnSort(object sender, CustomColumnSortEventArgs e)
		{
			var tl = (TreeList)sender;
			var el1 = (ElementTreeViewNode)tl.GetDataRecordByNode(e.Node1);
			var el2 = (ElementTreeViewNode)tl.GetDataRecordByNode(e.Node2);

			// Orders by GroupNodeType first and negates only this part for descending order; the
			// column comparer's result below is used exactly as it returns.
			e.Result = el1.Type.CompareTo(el2.Type);
			if (e.SortOrder == SortOrder.Descending)
				e.Result = -e.Result;
			if (e.Result != 0)
				return;
			// custom sort:
			var comparer = ElementTreeViewNode.CompareNodes[e.Column.AbsoluteIndex];
			e.Result = comparer(el1, el2);
		}

		private void This_CustomDrawFooterCell(object sender, CustomDrawFooterCellEventArgs e)
		{
			// Only the Name column has a Custom footer summary, so only that cell gets the count
			// text.
			if (e.Column != m_nameColumn)
				return;

			if (e.ItemType != SummaryItemType.Custom)
				return;

			var selCount = getCheckedNodes().Count();
			var allCount = m_root.AllNodesCount;

			e.Text = string.Format(str_FooterSelected, selCount, allCount);
		}

		#region AfterCheckNode logic

		/// <summary>
		/// Adjusts a proposed state. A top-level node may not become Unchecked and moves on to
		/// Indeterminate, and a childless node may not be Indeterminate and becomes Checked. A
		/// Checked childless root is offered Unchecked, which becomes Indeterminate and then
		/// Checked, so it stays Checked; a root with children alternates between Indeterminate and
		/// Checked.
		/// </summary>
		private static CheckState checkNode(TreeListNode node, CheckState state)
		{
			if (node.ParentNode == null)
				if (state == CheckState.Unchecked)
					state = SwitchCheckState(state);
			if (state == CheckState.Indeterminate)
				if (!node.HasChildren)
					state = CheckState.Checked;
			return state;
		}

		private static CheckState SwitchCheckState(CheckState c)
		{
			switch (c)
			{
				case CheckState.Unchecked:
					return CheckState.Indeterminate;
				case CheckState.Indeterminate:
					return CheckState.Checked;
				case CheckState.Checked:
					return CheckState.Unchecked;
				default:
					// Only the three defined CheckState values are accepted.
					throw new ArgumentOutOfRangeException();
			}
		}

		/// <summary>
		/// Copies the node's Checked flag to each direct child and recurses into every child that
		/// has children, covering the whole subtree; null input returns at once.
		/// </summary>
		private static void DeselectParantNode(TreeListNode node)
		{
			if (node == null)
				return;
			foreach (var item in m_getChainOfNodes(node))
			{
				item.Checked = node.Checked;
				if (item.HasChildren)
					DeselectParantNode(item);
			}
		}

		/// <summary>
		/// Yields direct children: it starts at FirstNode and follows NextNode, stopping at null or
		/// at the first node whose parent is not startNode. It yields nothing for null or childless
		/// nodes.
		/// </summary>
		private static IEnumerable<TreeListNode> m_getChainOfNodes(TreeListNode startNode)
		{
			if (startNode == null || !startNode.HasChildren)
				yield break;

			for (var node = startNode.FirstNode; node != null && node.ParentNode == startNode; node = node.NextNode)
				yield return node;
		}

		/// <summary>
		/// Проверить, являются ли все узлы относящиеся к конкретному узлу состояния "checked"
		/// </summary>
		private static bool checkChildNodes(TreeListNode node)
		{
			// All is true for an empty sequence, but the only callers pass ancestors, which always
			// have at least one child.
			return m_getChainOfNodes(node).All(e => e.CheckState == CheckState.Checked);
		}

		#endregion

		protected virtual void OnCheckedItemsChanged()
		{
			// The local copy keeps a handler that is removed between the null check and the call
			// from turning the call into a null reference.
			var ev = CheckedItemsChanged;
			if (ev == null)
				return;
			ev(this, EventArgs.Empty);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (m_components != null))
				m_components.Dispose();

			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void initComponents()
		{
			this.m_root = new TreeList();
			this.m_nameColumn = new TreeListColumn();
			this.m_typeColumn = new TreeListColumn();
			this.m_colorColumn = new TreeListColumn();
			this.m_captureColumn = new TreeListColumn();
			this.m_captureEditor = new RepositoryItemSpinEdit();
			this.repositoryItemTextEdit1 = new RepositoryItemTextEdit();
			((System.ComponentModel.ISupportInitialize)(this.m_root)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_captureEditor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
			this.SuspendLayout();
			// 
			// m_root
			// 
			this.m_root.AllowDrop = true;
			// The order of this list fixes each column's AbsoluteIndex, which the sort comparers
			// rely on.
			this.m_root.Columns.AddRange(new[] { this.m_nameColumn, this.m_typeColumn, this.m_colorColumn, this.m_captureColumn });
			this.m_root.Cursor = System.Windows.Forms.Cursors.Default;
			this.m_root.Dock = DockStyle.Fill;
			this.m_root.DataSource = null;
			this.m_root.Location = new System.Drawing.Point(0, 0);
			this.m_root.Margin = new System.Windows.Forms.Padding(0);
			this.m_root.Name = "m_root";
			this.m_root.OptionsFilter.FilterMode = FilterMode.Smart;
			this.m_root.OptionsFind.FindDelay = 100;
			// Searching starts automatically 100 ms after typing, with no find button.
			this.m_root.OptionsFind.FindMode = FindMode.Always;
			this.m_root.OptionsFind.ShowFindButton = false;
			this.m_root.OptionsMenu.EnableColumnMenu = false;
			this.m_root.OptionsMenu.EnableFooterMenu = false;
			this.m_root.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.m_root.OptionsView.FocusRectStyle = DrawFocusRectStyle.None;
			this.m_root.OptionsView.ShowCheckBoxes = true;
			this.m_root.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;
			this.m_root.OptionsView.ShowHorzLines = false;
			this.m_root.OptionsView.ShowIndicator = false;
			this.m_root.OptionsView.ShowVertLines = false;
			this.m_root.Size = new System.Drawing.Size(400, 512);
			this.m_root.TabIndex = 1;
			this.m_root.RepositoryItems.AddRange(new RepositoryItem[] { this.m_captureEditor, this.repositoryItemTextEdit1 });
			// The BeforeCheckNode handler decides the resulting state, and AfterCheckNode then
			// spreads it through the tree.
			this.m_root.BeforeCheckNode += new CheckNodeEventHandler(this.CheckNodeAfterCheck);
			this.m_root.AfterCheckNode += new NodeEventHandler(this.This_AfterCheckNode);
			this.m_root.CustomDrawNodeImages += new CustomDrawNodeImagesEventHandler(this.This_CustomDrawNodeImages);
			this.m_root.CustomColumnSort += new CustomColumnSortEventHandler(this.This_CustomColumnSort);
			this.m_root.CustomDrawFooterCell += new CustomDrawFooterCellEventHandler(this.This_CustomDrawFooterCell);
			// 
			// m_nameColumn
			// 
			this.m_nameColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.m_nameColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
			this.m_nameColumn.Caption = "Название";
			// Each FieldName must match a property name on the bound records for its cells to show
			// data.
			this.m_nameColumn.FieldName = "Название";
			this.m_nameColumn.MinWidth = 34;
			this.m_nameColumn.Name = "treeListColumn1";
			this.m_nameColumn.OptionsColumn.AllowEdit = false;
			this.m_nameColumn.OptionsColumn.AllowMove = false;
			// Custom mode sends every comparison to This_CustomColumnSort, and the ascending order
			// applies it as soon as data is bound.
			this.m_nameColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			this.m_nameColumn.SortOrder = SortOrder.Ascending;
			// A Custom summary makes CustomDrawFooterCell fire for this column, where the checked
			// count text is filled in.
			this.m_nameColumn.SummaryFooter = SummaryItemType.Custom;
			this.m_nameColumn.Visible = true;
			this.m_nameColumn.VisibleIndex = 0;
			this.m_nameColumn.Width = 134;
			// 
			// m_typeColumn
			// 
			this.m_typeColumn.AppearanceCell.Options.UseTextOptions = true;
			this.m_typeColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
			this.m_typeColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.m_typeColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
			this.m_typeColumn.Caption = "Тип";
			this.m_typeColumn.FieldName = "Тип";
			this.m_typeColumn.Name = "treeListColumn2";
			this.m_typeColumn.OptionsColumn.AllowEdit = false;
			this.m_typeColumn.OptionsColumn.AllowMove = false;
			this.m_typeColumn.OptionsColumn.AllowSize = false;
			this.m_typeColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			this.m_typeColumn.Visible = true;
			this.m_typeColumn.VisibleIndex = 1;
			this.m_typeColumn.Width = 97;
			// 
			// m_colorColumn
			// 
			this.m_colorColumn.AppearanceCell.Options.UseTextOptions = true;
			this.m_colorColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
			this.m_colorColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.m_colorColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
			this.m_colorColumn.Caption = "Цвет";
			this.m_colorColumn.FieldName = "Цвет";
			this.m_colorColumn.Name = "treeListColumn3";
			this.m_colorColumn.OptionsColumn.AllowEdit = false;
			this.m_colorColumn.OptionsColumn.AllowMove = false;
			this.m_colorColumn.OptionsColumn.AllowSize = false;
			this.m_colorColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			this.m_colorColumn.Visible = true;
			this.m_colorColumn.VisibleIndex = 2;
			this.m_colorColumn.Width = 99;
			// 
			// m_captureColumn
			// 
			this.m_captureColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.m_captureColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
			this.m_captureColumn.Caption = "Уровень";
			this.m_captureColumn.FieldName = "Уровень";
			this.m_captureColumn.MaxWidth = 68;
			this.m_captureColumn.MinWidth = 68;
			this.m_captureColumn.Name = "treeListColumn4";
			this.m_captureColumn.OptionsColumn.AllowEdit = false;
			this.m_captureColumn.OptionsColumn.AllowMove = false;
			this.m_captureColumn.OptionsColumn.AllowSize = false;
			this.m_captureColumn.OptionsColumn.FixedWidth = true;
			this.m_captureColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			this.m_captureColumn.Visible = true;
			this.m_captureColumn.VisibleIndex = 3;
			this.m_captureColumn.Width = 68;
			// 
			// m_captureEditor
			// 
			this.m_captureEditor.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			this.m_captureEditor.AutoHeight = false;
			// Values show with three decimals, and input is limited to seven characters.
			this.m_captureEditor.DisplayFormat.FormatString = "0.000";
			this.m_captureEditor.DisplayFormat.FormatType = FormatType.Numeric;
			this.m_captureEditor.EditFormat.FormatString = "0.000";
			this.m_captureEditor.EditFormat.FormatType = FormatType.Numeric;
			this.m_captureEditor.IsFloatValue = false;
			this.m_captureEditor.Mask.EditMask = "0.000";
			this.m_captureEditor.MaxLength = 7;
			this.m_captureEditor.Name = "m_captureEditor";
			this.m_captureEditor.NullText = "null";
			// 
			// repositoryItemTextEdit1
			// 
			this.repositoryItemTextEdit1.AutoHeight = false;
			this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
			// 
			// ElementsTreeList
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.m_root);
			this.Name = "ElementTypeTreeList";
			this.Size = new System.Drawing.Size(400, 512);
			((System.ComponentModel.ISupportInitialize)(this.m_root)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_captureEditor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
