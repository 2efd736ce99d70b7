/*
 * Lets the user pick which parameter columns appear in another tree list, using a checkable tree
 * of parameters grouped by category. ChangeColumns stores the target tree list, the parameter
 * nodes and the parameter catalogue, then rebuilds this form's tree. Ticking or clearing a node
 * adds or removes a matching column on the target list. Moving focus or calling HighlightColumn
 * links a node with its target column, and the form raises events so the host can react. Closing
 * by the user hides the form rather than disposing it.
 */
using AGInterfaces;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI.Modules.ElementSelector
{
  public partial class ESColumnsEditForm : XtraForm
  {
	/// <summary>
	/// Host shell handed in from outside; nothing shown here reads it.
	/// </summary>
	internal IAutoGRAPHShell autoGraphShell;
	/// <summary>
	/// Tree list whose columns this form adds and removes; stays null until ChangeColumns is
	/// called, and most handlers do nothing while it is null.
	/// </summary>
	internal TreeList sourceTreeList;
	private ImageCollection imageCollection;
	/// <summary>
	/// Private copy of the caller's nodes; UpdateColumnsAndChecked may append to it, and it is the
	/// data source of columnsTreeList.
	/// </summary>
	private List<DevPrmTreeListNode> columnNodes;
	/// <summary>
	/// Parameter catalogue searched by alias or name when a ticked node becomes a new column.
	/// </summary>
	private DevPrmsGroupInfo[] finalPrmsInfo;
	/// <summary>
	/// Node drawn with a red tint by CustomDrawNodeCell; set only by HighlightColumn.
	/// </summary>
	private TreeListNode highlightedNode;
	private IContainer components;
	private TreeList columnsTreeList;
	private TreeListColumn nameColumn;
	private TreeListColumn captionColumn;
	private TreeListColumn groupColumn;
	private PanelControl bottomPanel;
	private SimpleButton closeButton;
	private BarManager barManager;
	private Bar toolBar;
	private BarButtonItem resetBarButtonItem;
	private BarSubItem presetsBarSubItem;
	private BarButtonItem fixedPresetBarButtonItem;
	private BarDockControl barDockControlTop;
	private BarDockControl barDockControlBottom;
	private BarDockControl barDockControlLeft;
	private BarDockControl barDockControlRight;
	private ImageCollection toolBarImages;
	private DropDownButton saveDropDownButton;
	private BarButtonItem emptyPresetBarButtonItem;

    /// <summary>
    /// Each event is raised only when it has subscribers. This one carries the preset chosen in the
    /// presets menu.
    /// </summary>
    public event OnChangePresetsDelegate OnChangePresets;

    public event OnSaveDelegate OnSave;

    /// <summary>
    /// Raised with a target column, which can be null, and a flag that is true for the node losing
    /// focus and false for the one gaining it.
    /// </summary>
    public event OnHighlightDelegate OnHighlight;

    /// <summary>
    /// Raised after every column add or remove that a tick or untick causes.
    /// </summary>
    public event OnChangeColumnDelegate OnChangeColumn;

	/// <summary>
	/// Indexed by the integer value of a parameter's addValueType and passed as the suffix argument
	/// when a node is built for an unknown column.
	/// </summary>
	[Translatable]
	public string[] arr_columnNameAdd = new string[4]
	{
		string.Empty,
		"[параметры]",
		"[группы]",
		"{1}.{0}"
	};

	[Translatable]
	public string str_UnknownParameters = "Параметры не известны";

	public ESColumnsEditForm()
	{
		this.InitializeComponent();
	}

	private void ESColumnsEditForm_Load(object sender, EventArgs e)
	{
	}

	/// <summary>
	/// Must be called before the form does anything useful. A null columnsArray leaves columnNodes
	/// null, so unknown columns are not collected and the tree shows nothing.
	/// </summary>
	public void ChangeColumns(DevExpress.XtraTreeList.TreeList treeList, DevPrmTreeListNode[] columnsArray, DevPrmsGroupInfo[] finalPrmsInfo, ImageCollection imageCollection)
	{
		this.sourceTreeList = treeList;
		this.imageCollection = imageCollection;
		// The copy keeps the AddRange below from changing the caller's array.
		this.columnNodes = ((columnsArray != null) ? new List<DevPrmTreeListNode>(columnsArray) : null);
		this.finalPrmsInfo = finalPrmsInfo;
		this.UpdateColumnsAndChecked();
	}

	/// <summary>
	/// Rebuilds the tree from columnNodes while keeping the user's view: it records the focused
	/// node and the collapsed root nodes, rebinds, expands everything, then collapses and refocuses
	/// by matching captions and names.
	/// </summary>
	public void UpdateColumnsAndChecked()
	{
		DevPrmTreeListNode devPrmTreeListNode = this.columnsTreeList.GetFocusedRow() as DevPrmTreeListNode;
		string focusedCaption = ((devPrmTreeListNode == null) ? null : (devPrmTreeListNode.name ?? devPrmTreeListNode.simpleCaption));
		// Only root nodes are read, so collapse state below the top level is lost on rebuild; rows
		// without a node record add a null entry.
		HashSet<string> collapsedCaptions = new HashSet<string>(this.columnsTreeList.Nodes.Where((TreeListNode node) => !node.Expanded).Select((TreeListNode node) => this.columnsTreeList.GetDataRecordByNode(node) is DevPrmTreeListNode recordNode ? recordNode.simpleCaption : null));
		if (this.sourceTreeList != null)
		{
			int index = 1;
			List<DevPrmTreeListNode> unknownNodes = new List<DevPrmTreeListNode>();
			// 10000 is the ID of the group that gathers target columns with no matching node; an
			// earlier call may already have added it.
			DevPrmTreeListNode unknownGroupNode = this.columnNodes?.FirstOrDefault((DevPrmTreeListNode node) => node.ID == 10000);
			foreach (TreeListColumn column in this.sourceTreeList.Columns)
			{
				// A column counts as known when a non-group node matches it: alias nodes compare
				// simpleName with the alias in braces (alias "speed" gives "{speed}"), others
				// compare it with the column name.
				if (this.columnNodes != null && column.Tag is AGStatusColumnInfo && this.columnNodes.FirstOrDefault((DevPrmTreeListNode node) => !node.IsGroup && ((node.ByAlias && node.simpleName == "{" + ((AGStatusColumnInfo)column.Tag).alias + "}") || (!node.ByAlias && node.simpleName == ((AGStatusColumnInfo)column.Tag).name))) == null)
				{
					if (unknownGroupNode == null)
					{
						// The group is created once per call, on the first unknown column.
						unknownGroupNode = new DevPrmTreeListNode
						{
							ID = 10000,
							ParentID = 0,
							grpOrPrmInfo = new DevPrmsGroupInfo
							{
								name = this.str_UnknownParameters,
								caption = this.str_UnknownParameters
							}
						};
						unknownNodes.Add(unknownGroupNode);
					}
					AGStatusColumnInfo columnInfo = (AGStatusColumnInfo)column.Tag;
					// This changes the existing column's description object, not a copy.
					if (columnInfo.description != null)
					{
						columnInfo.description.UseIndividualCaption = true;
					}
					DevPrmInfo prmInfo = new DevPrmInfo
					{
						addValueType = columnInfo.addValueType,
						description = columnInfo.description?.IndividualCaption,
						columnWidth = columnInfo.width,
						hAlignment = columnInfo.HorzAlignment,
						image = columnInfo.Image,
						name = columnInfo.name,
						alias = columnInfo.alias,
						caption = columnInfo.caption
					};
					// Child IDs count up from the group ID, so in one call the first unknown
					// column gets 10001 and the second 10002, both under parent 10000.
					unknownNodes.Add(new DevPrmTreeListNode(prmInfo, prmInfo.addValueType, this.arr_columnNameAdd[(int)prmInfo.addValueType], unknownGroupNode.ID + index++, unknownGroupNode.ID));
				}
			}
			this.columnNodes?.AddRange(unknownNodes);
		}
		// Clearing the source first makes the tree rebind even when the same list instance is
		// assigned again.
		this.columnsTreeList.DataSource = null;
		this.columnsTreeList.BeginUpdate();
		this.columnsTreeList.DataSource = this.columnNodes;
		this.columnsTreeList.RefreshDataSource();
		this.columnsTreeList.ExpandAll();
		foreach (string caption in collapsedCaptions)
		{
			DevPrmTreeListNode collapsedNode = this.columnNodes?.FirstOrDefault((DevPrmTreeListNode node) => node.simpleCaption == caption);
			if (collapsedNode != null)
			{
				TreeListNode collapsedTreeListNode = this.columnsTreeList.FindNodeByKeyID(collapsedNode.ID);
				if (collapsedTreeListNode != null)
				{
					collapsedTreeListNode.Expanded = false;
				}
			}
		}
		if (focusedCaption != null)
		{
			DevPrmTreeListNode devPrmTreeListNode4 = this.columnNodes?.FirstOrDefault((DevPrmTreeListNode node) => (node?.name ?? node?.simpleCaption) == focusedCaption);
			if (devPrmTreeListNode4 != null)
			{
				TreeListNode treeListNode = this.columnsTreeList.FindNodeByKeyID(devPrmTreeListNode4.ID);
				if (treeListNode != null)
				{
					this.columnsTreeList.FocusedNode = treeListNode;
				}
			}
		}
		this.columnsTreeList.EndUpdate();
		// Calls the focus handler by hand with no old node so the host highlights the target
		// column of the restored focus.
		this.columnsTreeList_FocusedNodeChanged(this.columnsTreeList, new DevExpress.XtraTreeList.FocusedNodeChangedEventArgs(null, this.columnsTreeList.FocusedNode));
	}

	private void columnsTreeList_NodesReloaded(object sender, EventArgs e)
	{
		this.UpdateChecked();
	}

	/// <summary>
	/// Ticks every node that has a target column, matching in the same way as
	/// UpdateColumnsAndChecked; it runs after each data reload.
	/// </summary>
	private void UpdateChecked()
	{
		if (this.sourceTreeList == null)
		{
			return;
		}
		// The handler is detached so that setting Checked here does not add the columns to the
		// target list a second time.
		this.columnsTreeList.AfterCheckNode -= this.columnsTreeList_AfterCheckNode;
		foreach (TreeListColumn column in this.sourceTreeList.Columns)
		{
			if (this.columnNodes != null && column.Tag is AGStatusColumnInfo)
			{
				DevPrmTreeListNode devPrmTreeListNode = this.columnNodes.FirstOrDefault((DevPrmTreeListNode node) => !node.IsGroup && ((node.ByAlias && node.simpleName == "{" + ((AGStatusColumnInfo)column.Tag).alias + "}") || (!node.ByAlias && node.simpleName == ((AGStatusColumnInfo)column.Tag).name)));
				if (devPrmTreeListNode != null)
				{
					TreeListNode treeListNode = this.columnsTreeList.FindNodeByKeyID(devPrmTreeListNode.ID);
					if (treeListNode != null)
					{
						treeListNode.Checked = true;
					}
				}
			}
		}
		this.columnsTreeList.AfterCheckNode += this.columnsTreeList_AfterCheckNode;
	}

	/// <summary>
	/// Ticking builds a new target column from the node and the catalogue; unticking removes the
	/// matching column. Group nodes and rows without a record are ignored.
	/// </summary>
	private void columnsTreeList_AfterCheckNode(object sender, NodeEventArgs e)
	{
		bool @checked = e.Node.Checked;
		DevPrmTreeListNode devPrmTreeListNode = this.columnsTreeList.GetDataRecordByNode(e.Node) as DevPrmTreeListNode;
		if (devPrmTreeListNode == null || devPrmTreeListNode.IsGroup)
		{
			return;
		}
		if (@checked)
		{
			TreeListColumn treeListColumn = new TreeListColumn();
			treeListColumn.Caption = devPrmTreeListNode.simpleCaption;
			DevPrmInfo nodePrmInfo = devPrmTreeListNode.grpOrPrmInfo as DevPrmInfo;
			// Width is fixed to the node's stored width; the catalogue width is kept in the column
			// info.
			treeListColumn.OptionsColumn.FixedWidth = true;
			treeListColumn.Width = nodePrmInfo.columnWidth;
			DevPrmsGroupInfo parentGroup;
			// The catalogue entry may be null; the column is still added, only without
			// description, catalogue width or alignment from it.
			DevPrmInfo prmInfoByAlias = (devPrmTreeListNode.ByAlias ? DevPrmsGroupInfo.getPrmInfoByAlias(string.Empty, nodePrmInfo.alias, nodePrmInfo.addValueType, this.finalPrmsInfo, out parentGroup) : DevPrmsGroupInfo.getPrmInfoByName(string.Empty, nodePrmInfo.name, nodePrmInfo.addValueType, this.finalPrmsInfo, out parentGroup));
			AGStatusColumnInfo aGStatusColumnInfo = new AGStatusColumnInfo();
			// Exactly one of alias or name is set, which decides how FindColumn and
			// HighlightColumn match the column later.
			aGStatusColumnInfo.alias = (devPrmTreeListNode.ByAlias ? nodePrmInfo.alias : null);
			aGStatusColumnInfo.name = (devPrmTreeListNode.ByAlias ? null : nodePrmInfo.name);
			aGStatusColumnInfo.prmInfo = prmInfoByAlias;
			if (prmInfoByAlias != null)
			{
				if (prmInfoByAlias.description != null)
				{
					aGStatusColumnInfo.description = new MultiCaption(null, prmInfoByAlias.caption, prmInfoByAlias.description).CreateStore();
				}
				else
				{
					aGStatusColumnInfo.description = new MultiCaption(null, prmInfoByAlias.caption, null).CreateStore();
				}
				aGStatusColumnInfo.addValueType = prmInfoByAlias.addValueType;
				aGStatusColumnInfo.width = prmInfoByAlias.columnWidth;
				switch (prmInfoByAlias.hAlignment)
				{
				case HAlignment.Default:
					// Default alignment depends on the data: DateTime is centred; String, Text, or
					// a format wrapped in square brackets such as "[x]" is left-aligned; anything
					// else, such as numbers, is right-aligned.
					treeListColumn.AppearanceCell.TextOptions.HAlignment = ((prmInfoByAlias.returnType == ReturnType.DateTime) ? DevExpress.Utils.HorzAlignment.Center : ((prmInfoByAlias.returnType == ReturnType.String || prmInfoByAlias.returnType == ReturnType.Text || (!string.IsNullOrEmpty(prmInfoByAlias.format) && prmInfoByAlias.format.First() == '[' && prmInfoByAlias.format.Last() == ']')) ? DevExpress.Utils.HorzAlignment.Near : DevExpress.Utils.HorzAlignment.Far));
					break;
				case HAlignment.Left:
					treeListColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
					break;
				case HAlignment.Center:
					treeListColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
					break;
				case HAlignment.Right:
					treeListColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
					break;
				}
			}
			// Copies back whatever alignment the column ended up with, including the grid's own
			// default when no catalogue entry was found.
			aGStatusColumnInfo.HorzAlignment = (HAlignment)treeListColumn.AppearanceCell.TextOptions.HAlignment;
			treeListColumn.AppearanceCell.Options.UseTextOptions = true;
			treeListColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			treeListColumn.AppearanceHeader.Options.UseTextOptions = true;
			treeListColumn.Tag = aGStatusColumnInfo;
			// A hyphen-free GUID gives each added column a unique field name of 32 hex characters.
			treeListColumn.FieldName = Guid.NewGuid().ToString().Replace("-", "");
			this.sourceTreeList.Columns.Add(treeListColumn);
			treeListColumn.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.Bound;
			treeListColumn.Visible = true;
			// Auto width is turned off so the fixed widths set above are kept.
			this.sourceTreeList.OptionsView.AutoWidth = false;
		}
		else
		{
			// Matches by simpleName against the column name or the alias in braces, so both kinds
			// of node find their column.
			TreeListColumn column = this.FindColumn(devPrmTreeListNode.simpleName);
			if (column != null)
			{
				this.sourceTreeList.Columns.Remove(column);
				this.sourceTreeList.OptionsView.AutoWidth = !this.HasExtraColumns();
			}
		}
		if (this.OnChangeColumn != null)
		{
			this.OnChangeColumn();
		}
	}

	/// <summary>
	/// Returns true as soon as any target column has a tag other than the string literal below,
	/// counting untagged columns.
	/// </summary>
	private bool HasExtraColumns()
	{
		foreach (TreeListColumn treeListColumn in this.sourceTreeList.Columns)
		{
			if ((treeListColumn.Tag as string ?? string.Empty) != "添加新列")
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Returns the first target column whose column info matches the name, or null.
	/// </summary>
	private TreeListColumn FindColumn(string columnName)
	{
		return this.sourceTreeList.Columns.FirstOrDefault((TreeListColumn column) => column.Tag is AGStatusColumnInfo columnInfo && (columnInfo.name == columnName || "{" + columnInfo.alias + "}" == columnName));
	}

	/// <summary>
	/// Maps a target column back to its node and repaints so that node is tinted. Null or a column
	/// without its own node clears the highlight; a column whose tag is not column info returns
	/// early, so no repaint happens.
	/// </summary>
	public void HighlightColumn(TreeListColumn column)
	{
		this.highlightedNode = null;
		if (column != null)
		{
			AGStatusColumnInfo aGStatusColumnInfo = column.Tag as AGStatusColumnInfo;
			if (aGStatusColumnInfo == null)
			{
				return;
			}
			// A non-empty alias wins and is wrapped in braces, the same form as simpleName on
			// alias nodes.
			string simpleName = (string.IsNullOrEmpty(aGStatusColumnInfo.alias) ? aGStatusColumnInfo.name : ("{" + aGStatusColumnInfo.alias + "}"));
			if (this.columnNodes != null)
			{
				DevPrmTreeListNode devPrmTreeListNode = this.columnNodes.FirstOrDefault((DevPrmTreeListNode node) => !node.IsGroup && node.simpleName == simpleName);
				if (devPrmTreeListNode != null)
				{
					TreeListNode treeListNode = this.columnsTreeList.FindNodeByKeyID(devPrmTreeListNode.ID);
					if (treeListNode != null)
					{
						this.highlightedNode = treeListNode;
					}
				}
			}
		}
		this.columnsTreeList.Refresh();
	}

	private void columnsTreeList_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
	{
		if (this.highlightedNode != null && e.Node == this.highlightedNode)
		{
			// Red at alpha 50 of 255 gives a light tint over the normal background.
			e.Appearance.BackColor = Color.FromArgb(50, Color.Red);
		}
	}

	private void columnsTreeList_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
	{
		TreeListNode oldNode = e.OldNode;
		if (oldNode != null)
		{
			DevPrmTreeListNode devPrmTreeListNode = this.columnsTreeList.GetDataRecordByNode(e.OldNode) as DevPrmTreeListNode;
			if (devPrmTreeListNode != null && !devPrmTreeListNode.IsGroup)
			{
				TreeListColumn arg = this.FindColumn(devPrmTreeListNode.simpleName);
				if (this.OnHighlight != null)
				{
					this.OnHighlight(arg, true);
				}
			}
		}
		DevPrmTreeListNode devPrmTreeListNode2 = this.columnsTreeList.GetDataRecordByNode(e.Node) as DevPrmTreeListNode;
		if (devPrmTreeListNode2 != null && !devPrmTreeListNode2.IsGroup)
		{
			TreeListColumn arg2 = this.FindColumn(devPrmTreeListNode2.simpleName);
			if (this.OnHighlight != null)
			{
				this.OnHighlight(arg2, false);
			}
		}
	}

	private void closeButton_Click(object sender, EventArgs e)
	{
		this.Hide();
	}

	/// <summary>
	/// Marking the draw as handled leaves group nodes and rows without a record with no visible
	/// check box.
	/// </summary>
	private void columnsTreeList_CustomDrawNodeCheckBox(object sender, CustomDrawNodeCheckBoxEventArgs e)
	{
		DevPrmTreeListNode devPrmTreeListNode = this.columnsTreeList.GetDataRecordByNode(e.Node) as DevPrmTreeListNode;
		if (devPrmTreeListNode == null || devPrmTreeListNode.IsGroup)
		{
			e.Handled = true;
		}
	}

	private void fixedPresetBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
	{
		if (this.OnChangePresets != null)
		{
			this.OnChangePresets(ColumnsPresets.FixedColumns);
		}
	}

	private void emptyPresetBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
	{
		if (this.OnChangePresets != null)
		{
			this.OnChangePresets(ColumnsPresets.Empty);
		}
	}

	private void saveDropDownButton_Click(object sender, EventArgs e)
	{
		if (this.OnSave != null)
		{
			this.OnSave();
		}
	}

	/// <summary>
	/// A user close is cancelled and the form is hidden, so the instance and its state survive. The
	/// listed system reasons let the close go ahead, and any other reason only hides the form.
	/// </summary>
	private void ESColumnsEditForm_FormClosing(object sender, FormClosingEventArgs e)
	{
		switch (e.CloseReason)
		{
		case CloseReason.UserClosing:
			e.Cancel = true;
			break;
		case CloseReason.None:
		case CloseReason.WindowsShutDown:
		case CloseReason.MdiFormClosing:
		case CloseReason.TaskManagerClosing:
		case CloseReason.FormOwnerClosing:
		case CloseReason.ApplicationExitCall:
			return;
		}
		this.Hide();
	}

	/// <summary>
	/// With ownCaption false, returns the parent group's caption, or the parameter's own caption
	/// when it has no group; with true, returns the parameter's caption. A missing parameter or an
	/// empty caption gives the fixed placeholder literal.
	/// </summary>
	internal string GetColumnCaption(TreeListColumn column, DevPrmInfo prmInfo, bool ownCaption)
	{
		string caption = null;
		string caption2 = null;
		if (prmInfo != null)
		{
			caption = ((prmInfo.parentGroup == null) ? prmInfo.caption : prmInfo.parentGroup.caption);
			caption2 = prmInfo.caption;
		}
		if (!ownCaption)
		{
			if (string.IsNullOrEmpty(caption))
			{
				return "[параметры]";
			}
			return caption;
		}
		if (string.IsNullOrEmpty(caption2))
		{
			return "[параметры]";
		}
		return caption2;
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Designer layout: builds the toolbar and presets menu, the three display columns of the
	/// checkable tree and the bottom buttons, and wires the handlers above. The form is a top-most
	/// tool window with no control box, so closing goes through the close button or the cancel key.
	/// </summary>
	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(ESColumnsEditForm));
		this.columnsTreeList = new DevExpress.XtraTreeList.TreeList();
		this.nameColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
		this.captionColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
		this.groupColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
		this.bottomPanel = new DevExpress.XtraEditors.PanelControl();
		this.saveDropDownButton = new DevExpress.XtraEditors.DropDownButton();
		this.barManager = new DevExpress.XtraBars.BarManager(this.components);
		this.toolBar = new DevExpress.XtraBars.Bar();
		this.resetBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
		this.presetsBarSubItem = new DevExpress.XtraBars.BarSubItem();
		this.fixedPresetBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
		this.emptyPresetBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
		this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
		this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
		this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
		this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
		this.toolBarImages = new DevExpress.Utils.ImageCollection(this.components);
		this.closeButton = new DevExpress.XtraEditors.SimpleButton();
		((System.ComponentModel.ISupportInitialize)this.columnsTreeList).BeginInit();
		((System.ComponentModel.ISupportInitialize)this.bottomPanel).BeginInit();
		this.bottomPanel.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)this.barManager).BeginInit();
		((System.ComponentModel.ISupportInitialize)this.toolBarImages).BeginInit();
		base.SuspendLayout();
		this.toolBar.BarName = "Панель инструментов";
		this.toolBar.DockCol = 0;
		this.toolBar.DockRow = 0;
		this.toolBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
		this.toolBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[2]
		{
			new DevExpress.XtraBars.LinkPersistInfo(this.resetBarButtonItem),
			new DevExpress.XtraBars.LinkPersistInfo(this.presetsBarSubItem)
		});
		this.toolBar.OptionsBar.AllowQuickCustomization = false;
		this.toolBar.OptionsBar.DrawDragBorder = false;
		this.toolBar.OptionsBar.UseWholeRow = true;
		this.toolBar.Text = "Панель инструментов";
		this.resetBarButtonItem.Hint = "Сброс";
		this.resetBarButtonItem.Id = 1;
		this.resetBarButtonItem.ImageOptions.ImageIndex = 1;
		this.resetBarButtonItem.Name = "barButtonItem1";
		this.resetBarButtonItem.ItemClick += this.resetBarButtonItem_ItemClick;
		this.presetsBarSubItem.Hint = "Пресеты";
		this.presetsBarSubItem.Id = 2;
		this.presetsBarSubItem.ImageOptions.ImageIndex = 2;
		this.presetsBarSubItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[2]
		{
			new DevExpress.XtraBars.LinkPersistInfo(this.fixedPresetBarButtonItem),
			new DevExpress.XtraBars.LinkPersistInfo(this.emptyPresetBarButtonItem)
		});
		this.presetsBarSubItem.Name = "barSubItem1";
		this.presetsBarSubItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
		this.fixedPresetBarButtonItem.Caption = "Фиксированные";
		this.fixedPresetBarButtonItem.Id = 3;
		this.fixedPresetBarButtonItem.Name = "barButtonItem2";
		this.fixedPresetBarButtonItem.ItemClick += this.fixedPresetBarButtonItem_ItemClick;
		this.emptyPresetBarButtonItem.Caption = "Пустые";
		this.emptyPresetBarButtonItem.Id = 8;
		this.emptyPresetBarButtonItem.Name = "barButtonItem3";
		this.emptyPresetBarButtonItem.ItemClick += this.emptyPresetBarButtonItem_ItemClick;
		this.barDockControlTop.CausesValidation = false;
		this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
		this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
		this.barDockControlTop.Manager = this.barManager;
		this.barDockControlTop.Size = new System.Drawing.Size(308, 31);
		this.barDockControlBottom.CausesValidation = false;
		this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
		this.barDockControlBottom.Location = new System.Drawing.Point(0, 346);
		this.barDockControlBottom.Manager = this.barManager;
		this.barDockControlBottom.Size = new System.Drawing.Size(308, 0);
		this.barDockControlLeft.CausesValidation = false;
		this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
		this.barDockControlLeft.Location = new System.Drawing.Point(0, 31);
		this.barDockControlLeft.Manager = this.barManager;
		this.barDockControlLeft.Size = new System.Drawing.Size(0, 315);
		this.barDockControlRight.CausesValidation = false;
		this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
		this.barDockControlRight.Location = new System.Drawing.Point(308, 31);
		this.barDockControlRight.Manager = this.barManager;
		this.barDockControlRight.Size = new System.Drawing.Size(0, 315);
		this.toolBarImages.ImageStream = (DevExpress.Utils.ImageCollectionStreamer)componentResourceManager.GetObject("ESColumnsEditForm.ImageList.ImageStream");
		this.toolBarImages.Images.SetKeyName(0, "filter");
		this.toolBarImages.Images.SetKeyName(1, "reset");
		this.toolBarImages.Images.SetKeyName(2, "preset");
		this.columnsTreeList.OptionsCustomization.AllowQuickHideColumns = false;
		this.columnsTreeList.OptionsLayout.AddNewColumns = false;
		this.columnsTreeList.OptionsMenu.EnableColumnMenu = false;
		this.columnsTreeList.OptionsMenu.EnableFooterMenu = false;
		this.columnsTreeList.OptionsMenu.ShowAutoFilterRowItem = false;
		this.columnsTreeList.OptionsSelection.EnableAppearanceFocusedCell = false;
		this.columnsTreeList.OptionsView.ShowIndicator = false;
		this.columnsTreeList.OptionsView.ShowVertLines = false;
		this.columnsTreeList.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
		this.columnsTreeList.OptionsView.ShowCheckBoxes = true;
		this.columnsTreeList.OptionsView.ShowHorzLines = false;
		this.columnsTreeList.ShowButtonMode = DevExpress.XtraTreeList.ShowButtonModeEnum.ShowAlways;
		this.columnsTreeList.Name = "treeList1";
		this.columnsTreeList.Location = new System.Drawing.Point(0, 31);
		this.columnsTreeList.Size = new System.Drawing.Size(308, 280);
		this.columnsTreeList.TabIndex = 15;
		this.columnsTreeList.DataSource = null;
		this.columnsTreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[3]
		{
			this.nameColumn,
			this.captionColumn,
			this.groupColumn
		});
		this.columnsTreeList.Dock = System.Windows.Forms.DockStyle.Fill;
		this.columnsTreeList.Cursor = System.Windows.Forms.Cursors.Default;
		this.columnsTreeList.AfterCheckNode += this.columnsTreeList_AfterCheckNode;
		this.columnsTreeList.FocusedNodeChanged += this.columnsTreeList_FocusedNodeChanged;
		this.columnsTreeList.CustomDrawNodeCell += this.columnsTreeList_CustomDrawNodeCell;
		this.columnsTreeList.CustomDrawNodeCheckBox += this.columnsTreeList_CustomDrawNodeCheckBox;
		this.columnsTreeList.NodesReloaded += this.columnsTreeList_NodesReloaded;
		this.nameColumn.Caption = "Имя";
		this.nameColumn.FieldName = "Имя";
		this.nameColumn.Name = "column3";
		this.nameColumn.OptionsColumn.AllowEdit = false;
		this.nameColumn.OptionsColumn.AllowMove = false;
		this.nameColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
		this.nameColumn.OptionsColumn.AllowSort = false;
		this.captionColumn.Caption = "Название";
		this.captionColumn.FieldName = "Опция_2";
		this.captionColumn.MinWidth = 32;
		this.captionColumn.Name = "column2";
		this.captionColumn.OptionsColumn.AllowEdit = false;
		this.captionColumn.OptionsColumn.AllowMove = false;
		this.captionColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
		this.captionColumn.OptionsColumn.AllowSort = false;
		this.captionColumn.Visible = true;
		this.captionColumn.VisibleIndex = 0;
		this.captionColumn.Width = 137;
		this.groupColumn.Caption = "Группа";
		this.groupColumn.FieldName = "Опция_3";
		this.groupColumn.Name = "column1";
		this.groupColumn.OptionsColumn.AllowEdit = false;
		this.groupColumn.OptionsColumn.AllowMove = false;
		this.groupColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
		this.groupColumn.OptionsColumn.AllowSort = false;
		this.groupColumn.Visible = true;
		this.groupColumn.VisibleIndex = 1;
		this.barManager.AllowMoveBarOnToolbar = false;
		this.barManager.AllowQuickCustomization = false;
		this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[1]
		{
			this.toolBar
		});
		this.barManager.DockControls.Add(this.barDockControlTop);
		this.barManager.DockControls.Add(this.barDockControlBottom);
		this.barManager.DockControls.Add(this.barDockControlLeft);
		this.barManager.DockControls.Add(this.barDockControlRight);
		this.barManager.Form = this;
		this.barManager.Images = this.toolBarImages;
		this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[4]
		{
			this.resetBarButtonItem,
			this.presetsBarSubItem,
			this.fixedPresetBarButtonItem,
			this.emptyPresetBarButtonItem
		});
		this.barManager.MaxItemId = 11;
		this.barManager.ShowFullMenusAfterDelay = false;
		this.barManager.ShowShortcutInScreenTips = false;
		this.closeButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.closeButton.Location = new System.Drawing.Point(215, 6);
		this.closeButton.Name = "simpleButton2";
		this.closeButton.Size = new System.Drawing.Size(85, 23);
		this.closeButton.TabIndex = 1;
		this.closeButton.Text = "Закрыть";
		this.closeButton.Click += this.closeButton_Click;
		this.bottomPanel.Controls.Add(this.saveDropDownButton);
		this.bottomPanel.Controls.Add(this.closeButton);
		this.bottomPanel.Location = new System.Drawing.Point(0, 311);
		this.bottomPanel.Name = "tabPage2";
		this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
		this.bottomPanel.Size = new System.Drawing.Size(308, 35);
		this.bottomPanel.TabIndex = 17;
		this.saveDropDownButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		this.saveDropDownButton.DropDownArrowStyle = DevExpress.XtraEditors.DropDownArrowStyle.Show;
		this.saveDropDownButton.Location = new System.Drawing.Point(84, 5);
		this.saveDropDownButton.MenuManager = this.barManager;
		this.saveDropDownButton.Name = "simpleButton1";
		this.saveDropDownButton.Size = new System.Drawing.Size(125, 23);
		this.saveDropDownButton.TabIndex = 2;
		this.saveDropDownButton.Text = "Пресеты";
		this.saveDropDownButton.Click += this.saveDropDownButton_Click;
		base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		base.CancelButton = this.closeButton;
		base.ClientSize = new System.Drawing.Size(308, 346);
		base.ControlBox = false;
		base.Controls.Add(this.columnsTreeList);
		base.Controls.Add(this.bottomPanel);
		base.Controls.Add(this.barDockControlLeft);
		base.Controls.Add(this.barDockControlRight);
		base.Controls.Add(this.barDockControlBottom);
		base.Controls.Add(this.barDockControlTop);
		this.Text = "Dalnetec - АСКУЭ";
		base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
		base.MaximizeBox = false;
		base.MinimizeBox = false;
		base.Name = "ESColumnsEditForm";
		base.ShowIcon = false;
		base.ShowInTaskbar = false;
		base.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
		base.TopMost = true;
		this.FormClosing += this.ESColumnsEditForm_FormClosing;
		this.Load += this.ESColumnsEditForm_Load;
		((System.ComponentModel.ISupportInitialize)this.columnsTreeList).EndInit();
		((System.ComponentModel.ISupportInitialize)this.bottomPanel).EndInit();
		this.bottomPanel.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)this.barManager).EndInit();
		((System.ComponentModel.ISupportInitialize)this.toolBarImages).EndInit();
		base.ResumeLayout(false);
		base.PerformLayout();
	}
  }
}
