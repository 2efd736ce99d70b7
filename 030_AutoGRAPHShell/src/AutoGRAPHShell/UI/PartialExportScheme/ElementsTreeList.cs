/*
 * A check-box tree control that binds a list of ElementTreeViewNode records to a DevExpress
 * TreeList and reports which elements are selected. A click passes through BeforeCheckNode, which
 * picks the next state, and then AfterCheckNode, which copies that state down to the descendants,
 * recomputes every ancestor and raises CheckedItemsChanged. A node counts as selected whenever its
 * state is not Unchecked, so partially checked nodes are included in the footer count,
 * CheckedItemsCount and GetCheckedElements. ElementType switches which columns are visible, and
 * node icons are painted by hand, tinted with each record's colour.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using AGInterfaces;
using AGInterfaces.Extenders;
using AutoGRAPHShell.UI.Properties;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using System.Windows.Forms;
using DevExpress.Utils;

namespace AutoGRAPHShell.UI.PartialExportScheme
{
	public partial class ElementsTreeList: UserControl
	{
		private ElementType _elementType = ElementType.Device;

		private IList<ElementTreeViewNode> _dataSource;

		private System.ComponentModel.IContainer components;

		private TreeList treeList;

		private TreeListColumn ftTitle;

		private TreeListColumn ftElementType;

		private TreeListColumn ftStatus;

		private TreeListColumn ftIsCollected;

		private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit _repPostProcessSpinEdit;

		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit _repNameTextEdit;

		/// <summary>
		/// Format string for the footer: {0} receives the selected-node count and {1} the total
		/// node count.
		/// </summary>
		[AGInterfaces.Translatable] public string str_FooterSelected = string.Empty;

		/// <summary>
		/// One shared instance; its colour matrix is reset before each tinted draw.
		/// </summary>
		private readonly ImageAttributes _imageAttributes = new ImageAttributes();

		public event EventHandler CheckedItemsChanged;

		[System.ComponentModel.DefaultValue(ElementType.Device)] public ElementType ElementType
		{
			get {
				return _elementType; 
			}
			set {
				// The setter re-applies column visibility, so assigning the same value still
				// refreshes the columns.
				this._elementType = value;
				UpdateColumnVisibility();
			}
		}

		[System.ComponentModel.DefaultValue(null)] public IList<ElementTreeViewNode> DataSource
		{
			get {
				return _dataSource; 
			}
			set {
				this._dataSource = value;
				treeList.DataSource = _dataSource;
			}
		}

		[System.ComponentModel.DefaultValue(null)] public DevExpress.Utils.ImageCollection SelectImageList
		{
			get {
				return (DevExpress.Utils.ImageCollection)treeList.SelectImageList; 
			}
			set {
				this.treeList.SelectImageList = value;
			}
		}

		public int CheckedItemsCount
		{
			get {
				return GetCheckedTreeListNodes().Count();
			}
		}

		public ElementsTreeList()
		{
			InitializeComponent();
			// The field already holds Device; assigning through the property runs
			// UpdateColumnVisibility for the initial column layout.
			this.ElementType = ElementType.Device;
			this.DataSource = null;
		}

		public void ExpandRootNodes()
		{
			// The filter on ParentNode keeps only top-level nodes.
			foreach (TreeListNode treeListNode in (from e in this.treeList.Nodes where e.ParentNode == null
				select e))
			{
				treeListNode.Expand();
			}
		}

		public Guid[] GetCheckedElements()
		{
			return (
				from e in this.GetCheckedNodes()
				select e.ID
			).ToArray<Guid>();
		}

		/// <summary>
		/// Maps each non-Unchecked tree node back to its bound record, so indeterminate parents are
		/// yielded as well.
		/// </summary>
		private IEnumerable<ElementTreeViewNode> GetCheckedNodes()
		{
			foreach (TreeListNode node in this.GetCheckedTreeListNodes())
			{
				yield return (ElementTreeViewNode)this.treeList.GetDataRecordByNode(node);
			}
		}

		private IEnumerable<TreeListNode> GetCheckedTreeListNodes()
		{
			return (
				from e in this.treeList.NodesIterator.All
				where e.CheckState != CheckState.Unchecked
				select e
			);
		}

		public void CheckRoots()
		{
			foreach (TreeListNode e in this.treeList.Nodes)
			{
				// A root with children becomes Indeterminate and a childless root becomes Checked;
				// descendants are not changed here.
				var state = GetState(e, CheckState.Indeterminate);
				e.CheckState = state;
			}
			OnCheckedItemsChanged();
		}

		public void CheckAll()
		{
			foreach (TreeListNode e in this.treeList.Nodes)
			{
				e.CheckAll();
			}
			
			OnCheckedItemsChanged();
		}

		private void UpdateColumnVisibility()
		{
			this.ftTitle.Visible = true;
			// Device shows the ElementType and IsCollected columns and hides Status; any other
			// type does the reverse.
			var flag = this._elementType == ElementType.Device;
			this.ftElementType.Visible = flag;
			ftIsCollected.Visible = flag;
			this.ftStatus.Visible = !flag;
		}

		private void TreeList_BeforeCheckNode(Object sender, DevExpress.XtraTreeList.CheckNodeEventArgs args)
		{
			// The previous state is cycled first, then adjusted for this node. Traces: a leaf goes
			// from Unchecked straight to Checked and from Checked to Unchecked. A root with
			// children goes Unchecked to Indeterminate to Checked, and Checked becomes
			// Indeterminate, so a click never clears a root. A childless root stays Checked.
			args.State = GetState(args.Node, GetState(args.PrevState));
		}

		private void TreeList_AfterCheckNode(Object sender, DevExpress.XtraTreeList.NodeEventArgs e)
		{
			if (e.Node.HasChildren)
			{
				// Copies this node's Checked value to every descendant at any depth.
				CheckDown(e.Node);
			}
			TreeListNode nextNode = e.Node.ParentNode;
			while (nextNode != null)
			{
				// An ancestor becomes Checked only when all its direct children are Checked,
				// otherwise Indeterminate; it is never set to Unchecked here, so it still counts
				// as selected.
				var checkState = IsParentDeselected(nextNode) ? CheckState.Checked : CheckState.Indeterminate; 
				nextNode.CheckState = checkState;
				nextNode = nextNode.ParentNode;
			}
			// The footer shows the selected count, so it is redrawn after every change.
			this.treeList.InvalidateSummaryFooterPanel();
			OnCheckedItemsChanged();
		}

		private void TreeList_CustomDrawNodeImages(object sender, CustomDrawNodeImagesEventArgs args)
		{
			ElementTreeViewNode treeNode = ((TreeList)sender).GetDataRecordByNode(args.Node) as ElementTreeViewNode;
			// Null records and System nodes keep the default drawing; every other node suppresses
			// it, and a type not listed in the switch is left without an icon.
			if (treeNode == null || treeNode.Type == GroupNodeType.System) return;
			CustomDrawNodeImagesEventArgs eventArgs = args;
			eventArgs.Handled = true;
			var imageCollection = this.SelectImageList;
			if (imageCollection == null) return;
			var selectImage = args.SelectImageIndex >= 0 ? imageCollection.Images[args.SelectImageIndex] : null;
			switch (treeNode.Type)
			{
				case GroupNodeType.NotCheckable:
					var imageList = Resources.NotCheckable;
					// The lock serializes use of this image object with any other code that locks
					// the same instance.
					lock (imageList) args.Graphics.DrawImage(imageList, new Rectangle(args.SelectImageLocation.X, args.SelectImageLocation.Y, 16, 16), 0, 0, imageList.Width, imageList.Height, GraphicsUnit.Pixel); 
					if (selectImage != null) {lock (selectImage)
					{
						_imageAttributes.SetColorMatrix(ColorExtenders.getColorMatrix(treeNode.Color));
						// Overlays the tinted image at 13×13 inside the 16×16 box. The fractional
						// offsets are truncated, so for X = 10 the image is drawn at 11.
						args.Graphics.DrawImage(selectImage, new Rectangle((int)(args.SelectImageLocation.X + 1.5f), (int)(args.SelectImageLocation.Y + 2.5f), 13, 13), 0, 0, selectImage.Width, selectImage.Height, GraphicsUnit.Pixel, _imageAttributes);
					}}
					break;
				case GroupNodeType.Custom:
					if (selectImage == null) break;
					lock(selectImage){ _imageAttributes.SetColorMatrix(ColorExtenders.getColorMatrix(treeNode.Color)); 
					args.Graphics.DrawImage(selectImage, new Rectangle(args.SelectImageLocation.X, args.SelectImageLocation.Y, 16, 16), 0, 0, selectImage.Width, selectImage.Height, GraphicsUnit.Pixel, _imageAttributes); }
					break;
			}
		}

		private void TreeList_CustomDrawFooterCell(object sender, CustomDrawFooterCellEventArgs e)
		{
			if (e.Column != this.ftTitle)
				return;
			if (e.ItemType == SummaryItemType.Custom)
			{
				var checkedCount = GetCheckedTreeListNodes().Count();
				var nodeCount = this.treeList.AllNodesCount;
				e.Text = string.Format(str_FooterSelected, checkedCount, nodeCount);
			}
		}

		/// <summary>
		/// Root nodes skip Unchecked by cycling once more, and a childless node cannot stay
		/// Indeterminate and is promoted to Checked.
		/// </summary>
		private static CheckState GetState(TreeListNode node, CheckState state)
		{
			if (node.ParentNode == null && state == CheckState.Unchecked)
				state = GetState(state);
			if (state == CheckState.Indeterminate && !node.HasChildren)
				state = CheckState.Checked;
			return state;
		}

		/// <summary>
		/// Gives the next state in the Unchecked, Indeterminate, Checked cycle; any other value
		/// throws.
		/// </summary>
		private static CheckState GetState(CheckState state)
		{
			switch (state)
			{
				case CheckState.Unchecked:
					return CheckState.Indeterminate;
				case CheckState.Indeterminate:
					return CheckState.Checked;
				case CheckState.Checked:
					return CheckState.Unchecked;
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		private static void CheckDown(TreeListNode parent)
		{
			if (parent == null)
				return;
			using (IEnumerator<TreeListNode> enumerator = DescendOf(parent).GetEnumerator())
				while (enumerator.MoveNext())
				{
					TreeListNode node = enumerator.Current;
					// Each child takes the parent's value, and the recursion carries it further
					// down.
					node.Checked = parent.Checked;
					if (node.HasChildren)
						CheckDown(node);
				}
		}

		private static IEnumerable<TreeListNode> DescendOf(TreeListNode node)
		{
			if (node != null && node.HasChildren)
			{
				// Yields only direct children; the ParentNode test stops the walk once NextNode
				// leaves this parent's children.
				for (TreeListNode i = node.FirstNode; i != null && i.ParentNode == node; i = i.NextNode)
				{
					yield return i;
				}
			}
		}

		/// <summary> 
		/// Проверяет, установлены ли все дочерние элементы. 
		/// </summary> 
		private static bool IsParentDeselected(TreeListNode node)
		{
			return DescendOf(node).All(e => e.CheckState == CheckState.Checked);
		}

		protected virtual void OnCheckedItemsChanged()
		{
			// Reading the delegate into a local means a handler removed after the null check
			// cannot cause a null invocation.
			EventHandler onCheckedItemsChanged = CheckedItemsChanged;
			if (onCheckedItemsChanged == null)
				return;
			onCheckedItemsChanged(this, EventArgs.Empty);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			treeList = new TreeList();
			ftTitle = new TreeListColumn();
			ftElementType = new TreeListColumn();
			ftStatus = new TreeListColumn();
			ftIsCollected = new TreeListColumn();
			_repPostProcessSpinEdit = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
			_repNameTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			((System.ComponentModel.ISupportInitialize)(this.treeList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._repPostProcessSpinEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._repNameTextEdit)).BeginInit();
			this.SuspendLayout();
			// 
			// treeList
			// 
			this.treeList.AllowDrop = true;
			this.treeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.ftTitle,
            this.ftElementType,
            this.ftStatus,
            this.ftIsCollected});
			this.treeList.Cursor = System.Windows.Forms.Cursors.Default;
			this.treeList.DataSource = null;
			this.treeList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeList.Location = new System.Drawing.Point(0, 0);
			this.treeList.Margin = new System.Windows.Forms.Padding(0);
			this.treeList.Name = "treeList";
			this.treeList.OptionsFilter.FilterMode = DevExpress.XtraTreeList.FilterMode.Extended;
			this.treeList.OptionsFind.FindDelay = 100;
			this.treeList.OptionsFind.FindMode = DevExpress.XtraTreeList.FindMode.Always;
			this.treeList.OptionsFind.ShowFindButton = false;
			this.treeList.OptionsMenu.EnableColumnMenu = false;
			this.treeList.OptionsMenu.EnableFooterMenu = false;
			this.treeList.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.treeList.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
			this.treeList.OptionsView.ShowCheckBoxes = true;
			this.treeList.OptionsView.ShowFilterPanelMode = DevExpress.XtraTreeList.ShowFilterPanelMode.Never;
			this.treeList.OptionsView.ShowHorzLines = false;
			this.treeList.OptionsView.ShowIndicator = false;
			this.treeList.OptionsView.ShowVertLines = false;
			this.treeList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this._repPostProcessSpinEdit,
            this._repNameTextEdit});
			this.treeList.Size = new System.Drawing.Size(400, 512);
			this.treeList.TabIndex = 1;
			this.treeList.AfterCheckNode += new DevExpress.XtraTreeList.NodeEventHandler(this.TreeList_AfterCheckNode);
			this.treeList.BeforeCheckNode += new DevExpress.XtraTreeList.CheckNodeEventHandler(this.TreeList_BeforeCheckNode);
			this.treeList.CustomColumnSort += new DevExpress.XtraTreeList.CustomColumnSortEventHandler(this.TreeList_CustomColumnSort);
			this.treeList.CustomDrawFooterCell += new DevExpress.XtraTreeList.CustomDrawFooterCellEventHandler(this.TreeList_CustomDrawFooterCell);
			this.treeList.CustomDrawNodeImages += new DevExpress.XtraTreeList.CustomDrawNodeImagesEventHandler(this.TreeList_CustomDrawNodeImages);
			// 
			// ftTitle
			// 
			this.ftTitle.AppearanceHeader.Options.UseTextOptions = true;
			this.ftTitle.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.ftTitle.Caption = "Title";
			this.ftTitle.FieldName = "Title";
			this.ftTitle.MinWidth = 34;
			this.ftTitle.Name = "ftTitle";
			this.ftTitle.OptionsColumn.AllowEdit = false;
			this.ftTitle.OptionsColumn.AllowMove = false;
			this.ftTitle.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			this.ftTitle.SortOrder = System.Windows.Forms.SortOrder.Ascending;
			this.ftTitle.SummaryFooter = DevExpress.XtraTreeList.SummaryItemType.Custom;
			this.ftTitle.Visible = true;
			this.ftTitle.VisibleIndex = 0;
			this.ftTitle.Width = 134;
			// 
			// ftElementType
			// 
			this.ftElementType.AppearanceCell.Options.UseTextOptions = true;
			this.ftElementType.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.ftElementType.AppearanceHeader.Options.UseTextOptions = true;
			this.ftElementType.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.ftElementType.Caption = "ElementType";
			this.ftElementType.FieldName = "ElementType";
			this.ftElementType.Name = "ftElementType";
			this.ftElementType.OptionsColumn.AllowEdit = false;
			this.ftElementType.OptionsColumn.AllowMove = false;
			this.ftElementType.OptionsColumn.AllowSize = false;
			this.ftElementType.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			this.ftElementType.Visible = true;
			this.ftElementType.VisibleIndex = 1;
			this.ftElementType.Width = 97;
			// 
			// ftStatus
			// 
			this.ftStatus.AppearanceCell.Options.UseTextOptions = true;
			this.ftStatus.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.ftStatus.AppearanceHeader.Options.UseTextOptions = true;
			this.ftStatus.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.ftStatus.Caption = "State";
			this.ftStatus.FieldName = "State";
			this.ftStatus.Name = "ftStatus";
			this.ftStatus.OptionsColumn.AllowEdit = false;
			this.ftStatus.OptionsColumn.AllowMove = false;
			this.ftStatus.OptionsColumn.AllowSize = false;
			this.ftStatus.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			this.ftStatus.Visible = true;
			this.ftStatus.VisibleIndex = 2;
			this.ftStatus.Width = 99;
			// 
			// ftIsCollected
			// 
			this.ftIsCollected.AppearanceHeader.Options.UseTextOptions = true;
			this.ftIsCollected.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.ftIsCollected.Caption = "Сбор";
			this.ftIsCollected.FieldName = "IsCollected";
			this.ftIsCollected.MaxWidth = 68;
			this.ftIsCollected.MinWidth = 68;
			this.ftIsCollected.Name = "ftIsCollected";
			this.ftIsCollected.OptionsColumn.AllowEdit = false;
			this.ftIsCollected.OptionsColumn.AllowMove = false;
			this.ftIsCollected.OptionsColumn.AllowSize = false;
			this.ftIsCollected.OptionsColumn.FixedWidth = true;
			this.ftIsCollected.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			this.ftIsCollected.Visible = true;
			this.ftIsCollected.VisibleIndex = 3;
			this.ftIsCollected.Width = 68;
			// 
			// _repPostProcessSpinEdit
			// 
			this._repPostProcessSpinEdit.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			this._repPostProcessSpinEdit.AutoHeight = false;
			this._repPostProcessSpinEdit.DisplayFormat.FormatString = "f1";
			this._repPostProcessSpinEdit.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this._repPostProcessSpinEdit.EditFormat.FormatString = "f1";
			this._repPostProcessSpinEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this._repPostProcessSpinEdit.IsFloatValue = false;
			this._repPostProcessSpinEdit.Mask.EditMask = "f1";
			this._repPostProcessSpinEdit.MaxLength = 7;
			this._repPostProcessSpinEdit.Name = "_repPostProcessSpinEdit";
			this._repPostProcessSpinEdit.NullText = "0";
			// 
			// _repNameTextEdit
			// 
			this._repNameTextEdit.AutoHeight = false;
			this._repNameTextEdit.Name = "_repNameTextEdit";
			// 
			// ElementsTreeList
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.treeList);
			this.Name = "ElementsTreeList";
			this.Size = new System.Drawing.Size(400, 512);
			((System.ComponentModel.ISupportInitialize)(this.treeList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._repPostProcessSpinEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._repNameTextEdit)).EndInit();
			this.ResumeLayout(false);

        }
		#endregion
	}
}
