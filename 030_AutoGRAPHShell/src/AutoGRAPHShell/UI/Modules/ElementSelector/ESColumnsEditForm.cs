/*
 * Shows parameter definitions as a checkable tree and keeps the columns of another TreeList,
 * SourceTreeList, in step with the checks. ChangeColumns stores the node list, parameter info and
 * target tree, then UpdateColumnsAndChecked rebinds the tree, adding nodes under a group with ID
 * 10000 for target columns that no node matches, and restoring collapsed groups and focus. When
 * the tree reloads its nodes, UpdateTreeListChecked ticks each node whose column already exists,
 * with the check handler detached so the ticks add no columns. Checking a node builds a new target
 * column tagged with AGStatusColumnInfo, unchecking removes the matching one, and both raise
 * OnChangeColumn. Toolbar and button clicks are forwarded to the owner through the
 * OnChangePresets, OnSave and OnHighlight events.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.Utils;
using DevExpress.XtraBars;

namespace AutoGRAPHShell.UI.Modules.ElementSelector
{
	public partial class ESColumnsEditForm : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// In the shown code this is used only to translate the add-column dialog before it is
		/// shown.
		/// </summary>
		internal AGInterfaces.IAutoGRAPHShell AutoGraphShell;
		/// <summary>
		/// Target tree whose columns are added and removed; it must be set through ChangeColumns
		/// before a node is checked or a column is added, as those paths use it without a null
		/// check.
		/// </summary>
		internal TreeList SourceTreeList;
		/// <summary>
		/// Image set given to ChangeColumns, passed to the add-column dialog and used to turn a
		/// column's image key into an index.
		/// </summary>
		private ImageCollection imageList;
		/// <summary>
		/// Data source of the tree: a flat list whose nodes link by ID and ParentID. It is a new
		/// list built from the caller's array, so nodes appended for unknown columns stay here
		/// across later rebuilds without touching that array.
		/// </summary>
		private List<DevPrmTreeListNode> codePage;
		/// <summary>
		/// Searched by name or alias to find the real parameter info behind a node.
		/// </summary>
		private DevPrmsGroupInfo[] finalParamsInfo;
		/// <summary>
		/// Node painted with a red tint by tlColumns_CustomDrawNodeCell; set by HighlightColumn,
		/// null when nothing is highlighted.
		/// </summary>
		private TreeListNode highlightedNode;

		public event OnChangePresetsDelegate OnChangePresets;
		public event OnSaveDelegate OnSave;
		public event OnHighlightDelegate OnHighlight;
		public event OnChangeColumnDelegate OnChangeColumn;

		/// <summary>
		/// Indexed by the integer value of a parameter's addValueType to give a node's display
		/// suffix; index 0 is empty.
		/// </summary>
		[Translatable]
		public string[] arr_columnNameAdd = new string[] { string.Empty, StringResolver.Decode("", 63283), StringResolver.Decode("", 62080), StringResolver.Decode("", 59353) };
		[Translatable]
		public string str_UnknownParameters = StringResolver.Decode("", 62643);

		public ESColumnsEditForm()
		{
			InitializeComponent();
		}

		private void ESElementSelectForm_Load(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// A null columnsArray leaves codePage null, so the tree binds to nothing and no
		/// unknown-column nodes are added.
		/// </summary>
		public void ChangeColumns(TreeList treeList, DevPrmTreeListNode[] columnsArray, DevPrmsGroupInfo[] finalPrmsInfo, ImageCollection imageCollection)
		{
			imageList = imageCollection;
			codePage = columnsArray != null ? columnsArray.ToList() : null;
			finalParamsInfo = finalPrmsInfo;
			SourceTreeList = treeList;
			UpdateColumnsAndChecked();
		}

		public void UpdateColumnsAndChecked()
		{
			// Focus is remembered by name, or by caption for nodes without a name, because
			// rebinding creates new node objects.
			DevPrmTreeListNode focusedNode = tlColumns.GetFocusedRow() as DevPrmTreeListNode;
			string focusedName = focusedNode?.name;
			if (focusedName == null && focusedNode != null)
			{
				focusedName = focusedNode.simpleCaption;
			}

			// Only root nodes are scanned, so only collapsed top-level groups are remembered,
			// keyed by caption.
			HashSet<string> collapsedGroups = new HashSet<string>(tlColumns.Nodes
				.Where(n => n.Expanded == false)
				.Select(n => (tlColumns.GetDataRecordByNode(n) as DevPrmTreeListNode)?.simpleCaption));

			if (SourceTreeList != null)
			{
				List<DevPrmTreeListNode> unknownNodes = new List<DevPrmTreeListNode>();

				//get real exist columns
				var columnsInGrid = codePage?.FirstOrDefault(n => n.ID == 10000);
				// Children of the unknown group get IDs from the group ID plus this counter; in
				// one call the first two unknown columns become 10001 and 10002 under parent
				// 10000.
				int i = 1;
				foreach (TreeListColumn column in SourceTreeList.Columns)
				{
					if (codePage != null)
						if (column.Tag is AGStatusColumnInfo)
						{
							// By-alias nodes are matched against the column's alias wrapped in a
							// decoded prefix and suffix, other nodes against the plain name; a
							// target column is treated as unknown when neither matches.
							if (codePage.FirstOrDefault(n => !n.IsGroup && (n.ByAlias
								? n.simpleName == StringResolver.Decode("", 59634) + ((AGStatusColumnInfo)column.Tag).alias + StringResolver.Decode("", 62606)
								: n.simpleName == ((AGStatusColumnInfo)column.Tag).name)) == null)
							{
								// The group is created and queued only when no node with ID 10000
								// exists, so later rebuilds reuse it.
								if (columnsInGrid == null)
								{
									columnsInGrid = new DevPrmTreeListNode { ID = 10000, ParentID = 0, grpOrPrmInfo = new DevPrmsGroupInfo() { name = str_UnknownParameters, caption = str_UnknownParameters } }; ;
									unknownNodes.Add(columnsInGrid);
								}

								//InflateStatusColumnByUnknowItem
								AGStatusColumnInfo statusColumnInfo = (AGStatusColumnInfo)column.Tag;
								// The column's own description is marked to keep its individual
								// caption before it is shared with the new node.
								if (statusColumnInfo.description != null)
									statusColumnInfo.description.UseIndividualCaption = true;
								var prmInfo = new DevPrmInfo { addValueType = statusColumnInfo.addValueType };
								prmInfo.description = statusColumnInfo.description;
								prmInfo.columnWidth = statusColumnInfo.width;
								prmInfo.hAlignment = statusColumnInfo.HorzAlignment;
								prmInfo.image = statusColumnInfo.Image;
								prmInfo.name = statusColumnInfo.name;
								prmInfo.alias = statusColumnInfo.alias;
								prmInfo.caption = statusColumnInfo.caption;
								unknownNodes.Add(new DevPrmTreeListNode(prmInfo, prmInfo.addValueType, arr_columnNameAdd[(int)prmInfo.addValueType], columnsInGrid.ID + i++, columnsInGrid.ID));
							}
						}
				}
				// Unknown nodes are appended to codePage, which is bound to the tree just below.
				codePage?.AddRange(unknownNodes);
			}

			// Clearing the source first makes the following assignment a real rebind even when the
			// list object is the same.
			tlColumns.DataSource = null;
			tlColumns.BeginUpdate();
			tlColumns.DataSource = codePage;
			tlColumns.RefreshDataSource();
			// Everything is expanded, then groups remembered as collapsed are collapsed again by
			// looking up their key ID.
			tlColumns.ExpandAll();

			foreach (var item in collapsedGroups)
			{
				DevPrmTreeListNode columnNode = codePage?.FirstOrDefault(n => n.simpleCaption == item);
				if (columnNode != null)
				{
					var node = tlColumns.FindNodeByKeyID(columnNode.ID);
					if (node != null)
						node.Expanded = false;
				}
			}

			if (focusedName != null)
			{
				var focusedColumn = codePage?.FirstOrDefault(n => (n?.name ?? n?.simpleCaption) == focusedName);
				if (focusedColumn != null)
				{
					var node = tlColumns.FindNodeByKeyID(focusedColumn.ID);
					if (node != null)
					{
						tlColumns.FocusedNode = node;
					}
				}
			}
			tlColumns.EndUpdate();
			// The handler is called by hand with no old node, so the owner is told to highlight
			// the column of the restored focus.
			tlColumns_FocusedNodeChanged(tlColumns, new FocusedNodeChangedEventArgs(null, tlColumns.FocusedNode));
		}

		/// <summary>
		/// Only ticks nodes whose column is present; nodes already checked are never unchecked
		/// here.
		/// </summary>
		private void UpdateTreeListChecked()
		{
			if (SourceTreeList == null) return;
			// Detached while ticking so that setting Checked does not add a second column for each
			// match.
			tlColumns.AfterCheckNode -= EditColumns_AfterCheckNode;
			foreach (TreeListColumn column in SourceTreeList.Columns)
			{
				if (codePage != null)
					if (column.Tag is AGStatusColumnInfo)
					{
						var prmNode = codePage.FirstOrDefault(n => !n.IsGroup && (n.ByAlias
							? n.simpleName == StringResolver.Decode("", 60450) + ((AGStatusColumnInfo)column.Tag).alias + StringResolver.Decode("", 58493)
							: n.simpleName == ((AGStatusColumnInfo)column.Tag).name));
						if (prmNode != null)
						{
							var node = tlColumns.FindNodeByKeyID(prmNode.ID);
							if (node != null)
							{
								node.Checked = true;
							}
						}
					}
			}
			tlColumns.AfterCheckNode += EditColumns_AfterCheckNode;
		}

		/// <summary>
		/// Group nodes and nodes without a DevPrmTreeListNode record are ignored; every other check
		/// change adds or removes one target column.
		/// </summary>
		private void EditColumns_AfterCheckNode(object sender, NodeEventArgs e)
		{
			bool isChecked = e.Node.Checked;
			var dataRecord = tlColumns.GetDataRecordByNode(e.Node) as DevPrmTreeListNode;
			if (dataRecord == null) return;
			if (dataRecord.IsGroup) return;

			if (isChecked)
			{
				#region column from node
				var column = new TreeListColumn();
					// настройки
					column.Caption = dataRecord.simpleCaption;
					DevPrmInfo prmInfo = dataRecord.grpOrPrmInfo as DevPrmInfo;
					
					column.OptionsColumn.FixedWidth = true;
					// The width comes from the node's stored info and is fixed so it is kept.
					column.Width = prmInfo.columnWidth;
				
					// Real info is looked up in finalParamsInfo by alias or by name, with the
					// node's addValueType, and may be null.
					DevPrmInfo realInfo = dataRecord.ByAlias ? AGInterfaces.DevPrmsGroupInfo.getPrmInfoByAlias(string.Empty, prmInfo.alias, prmInfo.addValueType, finalParamsInfo, out DevPrmsGroupInfo grp) : AGInterfaces.DevPrmsGroupInfo.getPrmInfoByName(string.Empty, prmInfo.name, prmInfo.addValueType, finalParamsInfo, out grp);
					// Exactly one of alias and name is set, matching how FindColumnByName and the
					// match rule compare columns.
					var statusColumnInfo = new AGStatusColumnInfo { alias = dataRecord.ByAlias ? prmInfo.alias : null, name = dataRecord.ByAlias ? null : prmInfo.name };
					statusColumnInfo.prmInfo = realInfo;
					if (realInfo != null)
					{
						if (realInfo.description != null)
						{
							statusColumnInfo.description = new StoreMultiCaption(realInfo.description);
						}
						else
						{
							var captionMultiCaption = new MultiCaption(null, realInfo.caption, null);
							statusColumnInfo.description = captionMultiCaption.CreateStore();
						}

						statusColumnInfo.addValueType = realInfo.addValueType;
						statusColumnInfo.width = realInfo.columnWidth;
						// For Auto, a boolean result gets Center; a string or enum result, or a
						// format such as "[x]" that starts with '[' and ends with ']', gets Near;
						// anything else, e.g. a number with format "0.0", gets Far.
						switch (realInfo.hAlignment)
						{
							case HAlignment.Auto:
								column.AppearanceCell.TextOptions.HAlignment = realInfo.returnType == ReturnType.eBool
									? DevExpress.Utils.HorzAlignment.Center
									: (realInfo.returnType == ReturnType.eString || realInfo.returnType == ReturnType.eEnum || (!string.IsNullOrEmpty(realInfo.format) && realInfo.format.First() == '[' && realInfo.format.Last() == ']'))
										? DevExpress.Utils.HorzAlignment.Near
										: DevExpress.Utils.HorzAlignment.Far;
								break;
							case HAlignment.Near:
								column.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near; break;
							case HAlignment.Center:
								column.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center; break;
							case HAlignment.Far:
								column.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far; break;
						}

					}
					// Records the resulting cell alignment in the tag; when no real info was found
					// the column's default alignment is stored.
					statusColumnInfo.HorzAlignment = column.AppearanceCell.TextOptions.HAlignment;
					column.AppearanceCell.Options.UseTextOptions = true;
					column.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
					column.AppearanceHeader.Options.UseTextOptions = true;
					column.Tag = statusColumnInfo;
					// A GUID's 32 hex digits without dashes give every added column a unique field
					// name.
					column.FieldName = Guid.NewGuid().ToString().Replace("-", "");
					SourceTreeList.Columns.Add(column);
					column.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.Bound;
					column.Visible = true;
					SourceTreeList.OptionsView.AutoWidth = false;
				#endregion
			}
			else
			{

				// Looks up the target column by the node's simpleName, which holds either the
				// plain name or the wrapped alias.
				var removedColumn = FindColumnByName(dataRecord.simpleName);
				if (removedColumn != null)
				{
					SourceTreeList.Columns.Remove(removedColumn);
					SourceTreeList.OptionsView.AutoWidth = !IsLastUserColumn();
				}
			}
			if (OnChangeColumn != null)
				OnChangeColumn();
		}

		/// <summary>
		/// Returns true as soon as one column's tag is not a string equal to the decoded value, and
		/// false for an empty column set.
		/// </summary>
		private bool IsLastUserColumn()
		{
			foreach (TreeListColumn column in SourceTreeList.Columns)
			{
				var tag = column.Tag as string;
				if ((tag != null ? (string)column.Tag : String.Empty) != StringResolver.Decode("", 61818))
				{
					return true;
				}
			}
			return false;
		}

		private TreeListColumn FindColumnByName(string name)
		{
			// A column matches on its plain name or on its alias wrapped in a decoded prefix and
			// suffix.
			return SourceTreeList.Columns.FirstOrDefault(n => n.Tag is AGStatusColumnInfo info && (info.name == name || StringResolver.Decode("", 62394) + info.alias + StringResolver.Decode("", 61878) == name));
		}

		/// <summary>
		/// A column without an AGStatusColumnInfo tag returns early with the previous highlight
		/// already cleared, but without a repaint.
		/// </summary>
		public void HighlightColumn(TreeListColumn column)
		{
			highlightedNode = null;
			if (column != null)
			{
				AGStatusColumnInfo info = column.Tag as AGStatusColumnInfo;
				if (info == null) return;
				var columnName = (string.IsNullOrEmpty(info.alias) ? info.name : StringResolver.Decode("", 57610) + info.alias + StringResolver.Decode("", 58876));
				DevPrmTreeListNode findNode = codePage?.FirstOrDefault(n => !n.IsGroup && n.simpleName == columnName);
				if (findNode != null)
				{
					DevExpress.XtraTreeList.Nodes.TreeListNode node = tlColumns.FindNodeByKeyID(findNode.ID);
					if (node != null)
						highlightedNode = node;
				}
			}
			// Repaint so tlColumns_CustomDrawNodeCell applies or drops the tint.
			tlColumns.Refresh();
		}

		private void tlColumns_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
		{
			if (highlightedNode == null || e.Node != highlightedNode) return;
			// Red at alpha 50 of 255 tints the cell and leaves its text readable.
			e.Appearance.BackColor = Color.FromArgb(50, Color.Red);
		}

		/// <summary>
		/// The owner gets the old node's column with true to clear its highlight, then the new
		/// node's column with false; the column is null when none matches.
		/// </summary>
		void tlColumns_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
		{
			// clear current highlighted column
			if (e.OldNode != null)
			{
				var oldRecord = tlColumns.GetDataRecordByNode(e.OldNode) as DevPrmTreeListNode;
				if (oldRecord != null)
				{
					if (!oldRecord.IsGroup)
					{
						var column = FindColumnByName(oldRecord.simpleName);
						if (OnHighlight != null)
							OnHighlight(column, true);
					}
				}
			}

			//highlight new column
			var dataRecord = tlColumns.GetDataRecordByNode(e.Node) as DevPrmTreeListNode;
			if (dataRecord != null)
			{
				if (!dataRecord.IsGroup)
				{
					var column = FindColumnByName(dataRecord.simpleName);
					if (OnHighlight != null)
						OnHighlight(column, false);
				}
			}
		}

		/// <summary>
		/// Handled suppresses the default check box, so only parameter nodes show one; groups and
		/// nodes without a record show none.
		/// </summary>
		private void tlColumns_CustomDrawNodeCheckBox(object sender, CustomDrawNodeCheckBoxEventArgs e)
		{
			DevPrmTreeListNode record = tlColumns.GetDataRecordByNode(e.Node) as DevPrmTreeListNode;
			if (record != null)
			{
				if (!record.IsGroup)
					return;
			}
			e.Handled = true;
		}

		private void tlColumns_NodesReloaded(object sender, EventArgs e)
		{
			UpdateTreeListChecked();
		}

		/// <summary>
		/// Wired to the Cancel button: the form is only hidden and keeps its state for the next
		/// show.
		/// </summary>
		private void ESColumnsEditForm_Deactivate(object sender, EventArgs e)
		{
			Visible = false;
		}

		#region button handlers

		/// <summary>
		/// Asks the owner to reset to the fixed preset; this form changes no columns itself.
		/// </summary>
		private void tmiResetUserChanges_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (OnChangePresets != null)
				OnChangePresets(ColumnsPresets.FixedColumns);
		}

		private void tmiRemoveUserChanges_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (OnChangePresets != null)
				OnChangePresets(ColumnsPresets.Empty);
		}

		/// <summary>
		/// Wired to the Apply drop-down button; saving is left to the owner.
		/// </summary>
		private void tbResetColumn_ItemClick(object sender, EventArgs e)
		{
			if (OnSave != null)
				OnSave();
		}


		#endregion //button handlers

		#region Internal Methods

		/// <summary>
		/// Builds a target column from the add-column dialog's input and resolves its parameter in
		/// finalParamsInfo.
		/// </summary>
		private void addButton_ItemClick(object sender, ItemClickEventArgs e)
		{
			ESAddNewColumn dlg = new ESAddNewColumn(imageList, false, string.Empty);
			((AGInterfaces.UI.IAutoGRAPHShell)AutoGraphShell).TranslateForm(dlg);
			dlg.ShowDialog();
			if (dlg.IsOK)
			{
				TreeListColumn newTreeColumn = new TreeListColumn();
				newTreeColumn.Caption = dlg.columnText;
				string checkName = dlg.columnText;
				if (dlg.byAlias)
				{
					// For an alias, a leading decoded character is removed and the text is cut at
					// the first decoded marker before lookup.
					if (checkName.StartsWith(StringResolver.Decode("", 59395)))
					{
						checkName = checkName.Remove(0, 1);
					}
					if (checkName.IndexOf(StringResolver.Decode("", 58792)) != -1)
					{
						checkName = checkName.Remove(checkName.IndexOf(StringResolver.Decode("", 58792)));
					}
				}
				// An Auto lookup is tried first and an Attribute lookup second; if both fail, the
				// column is still added with Attribute type and no width.
				DevPrmInfo prmInfo = dlg.byAlias ? AGInterfaces.DevPrmsGroupInfo.getPrmInfoByAlias(string.Empty, checkName, AddValueType.Auto, finalParamsInfo, out DevPrmsGroupInfo grp) : AGInterfaces.DevPrmsGroupInfo.getPrmInfoByName(string.Empty, checkName, AddValueType.Auto, finalParamsInfo, out grp);
				if (prmInfo == null)
					prmInfo = dlg.byAlias ? AGInterfaces.DevPrmsGroupInfo.getPrmInfoByAlias(string.Empty, checkName, AddValueType.Attribute, finalParamsInfo, out grp) : AGInterfaces.DevPrmsGroupInfo.getPrmInfoByName(string.Empty, checkName, AddValueType.Attribute, finalParamsInfo, out grp);
				var statusColumnInfo = new AGStatusColumnInfo { alias = dlg.byAlias ? checkName : null, name = dlg.byAlias ? null : checkName };
				statusColumnInfo.prmInfo = prmInfo;
				statusColumnInfo.ByImage = dlg.ByImage;
				statusColumnInfo.Image = dlg.Image;
				// An empty caption set is stored as null so the caption falls back to
				// GetColumnCaption.
				statusColumnInfo.description = dlg.MultiCaption.IsEmpty()?null: dlg.MultiCaption;
				if (prmInfo != null)
				{
					statusColumnInfo.addValueType = prmInfo.addValueType;
					statusColumnInfo.width = prmInfo.columnWidth;
				}
				else
				{
					statusColumnInfo.addValueType = AddValueType.Attribute;
				}
				statusColumnInfo.HorzAlignment = dlg.AlignmentType;
				newTreeColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
				newTreeColumn.AppearanceHeader.Options.UseTextOptions = true;
				newTreeColumn.Tag = statusColumnInfo;
				{
					TreeListColumn col = newTreeColumn;
					string capName = string.Empty;
					if (statusColumnInfo.description != null)
					{
						if (statusColumnInfo.description.UseIndividualCaption)
							capName = statusColumnInfo.caption;
						else
							capName = GetColumnCaption(newTreeColumn, prmInfo, statusColumnInfo.description != null ? statusColumnInfo.description.UseDefaultSubCaption : false);
					}
					else
						capName = GetColumnCaption(newTreeColumn, prmInfo, statusColumnInfo.description != null ? statusColumnInfo.description.UseDefaultSubCaption : false);
					col.Caption = capName;
					
					if (statusColumnInfo.ByImage)
					{
						if (imageList != null)
							newTreeColumn.ImageIndex = imageList.Images.Keys.IndexOf(statusColumnInfo.Image);
						newTreeColumn.ImageAlignment = StringAlignment.Center;

					}
					else
						newTreeColumn.ImageIndex = -1;
					switch (dlg.AlignmentType)
					{
						case HAlignment.Auto:
							newTreeColumn.AppearanceCell.TextOptions.HAlignment = (prmInfo == null || prmInfo.returnType == ReturnType.eBool)
								? DevExpress.Utils.HorzAlignment.Center
								: (prmInfo.returnType == ReturnType.eString || prmInfo.returnType == ReturnType.eEnum || (!string.IsNullOrEmpty(prmInfo.format) && prmInfo.format.First() == '[' && prmInfo.format.Last() == ']'))
									? DevExpress.Utils.HorzAlignment.Near
									: DevExpress.Utils.HorzAlignment.Far;
							break;
						case HAlignment.Near:
							newTreeColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near; break;
						case HAlignment.Center:
							newTreeColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center; break;
						case HAlignment.Far:
							newTreeColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far; break;
					}
					newTreeColumn.AppearanceCell.Options.UseTextOptions = true;
				}
				newTreeColumn.FieldName = Guid.NewGuid().ToString().Replace("-", "");
				SourceTreeList.Columns.Add(newTreeColumn);
				newTreeColumn.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.Bound;
				newTreeColumn.Visible = true;
				SourceTreeList.OptionsView.AutoWidth = false;
				// Ticks the tree node matching the new column, if a node for it exists.
				UpdateTreeListChecked();
				if (OnChangeColumn != null)
					OnChangeColumn();
			}
		}
		#endregion //Internal Methods

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// A user close is cancelled and the form hidden, so it can be shown again; other close
		/// reasons go on as normal.
		/// </summary>
		private void ESColumnsEditForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				Hide();
			}
		}

        /// <summary>
        /// With useDefault the parameter's own caption is used, otherwise its parent group's
        /// caption, or its own when it has no group; an empty result falls back to a decoded
        /// default. E.g. caption "Temp" in group "Engine" gives "Temp" with useDefault and "Engine"
        /// without.
        /// </summary>
        internal string GetColumnCaption(TreeListColumn name, DevPrmInfo prmInfo, bool useDefault)
        {
            string parent = prmInfo == null ? null : (prmInfo.parentGroup == null ? prmInfo.caption : prmInfo.parentGroup.caption);
			string child = prmInfo == null ? null : prmInfo.caption;
			if (useDefault)
			{
				return (String.IsNullOrEmpty(child) ? StringResolver.Decode("", 58383) : child);
			}
			else
			{
				return (String.IsNullOrEmpty(parent) ? StringResolver.Decode("", 58383) : parent);
			}
        }
	}
}
