/*
 * Drives the element selector tree's context menu and the editing of a status table column. When
 * the menu opens, UpdateMenuState sets item captions, icons, visibility and enabled state from the
 * focused node's type and ElementKind. It also works out navigation to the next source, storing it
 * in SecondSource, and appends device context items whose links are kept in ContextMenuLinks until
 * ClearContextMenuLinks removes them. EditSelectedColumn works on the column held in NameColumn.
 * It resolves the column's parameter, shows the edit dialog, resolves the edited name again and
 * writes the caption, image, alignment and a new AGStatusColumnInfo tag back to the column.
 */
using AGInterfaces;
using AGInterfaces.UI;
using AGInterfaces.UI.ModuleProviders;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AutoGRAPHShell.Modules.ElementSelector;
using AutoGRAPHShell.UI.Extenders;
using AutoGRAPHShell.UI.Properties;

namespace AutoGRAPHShell.UI.Modules.ElementSelector
{
	public partial class ElementSelectorPanel : ModuleControl
	{
		/// <summary>
		/// Returns the group caption of a grouped parameter, or its own caption when
		/// defaultSubCaption is true; a null parameter or a null caption gives an empty string.
		/// </summary>
		internal string GetColumnCaption(TreeListColumn column, DevPrmInfo prmInfo, bool defaultSubCaption)
		{
			string result;
			if (prmInfo == null)
			{
				result = string.Empty;
			}
			else
			{
				string groupName;
				string subCaption;
				if (prmInfo.parentGroup == null)
				{
					// A parameter without a parent group uses its own caption for both, so the
					// flag makes no difference.
					groupName = (subCaption = prmInfo.caption);
				}
				else
				{
					groupName = prmInfo.parentGroup.caption;
					subCaption = prmInfo.caption;
				}
				// Example: a parameter captioned "Speed" in group "Engine" gives "Speed" when the
				// flag is true and "Engine" when it is false.
				result = defaultSubCaption ? ((!string.IsNullOrEmpty(subCaption)) ? subCaption : string.Empty) : ((!string.IsNullOrEmpty(groupName)) ? groupName : string.Empty);
			}
			return result;
		}

		private void EditSelectedColumn(object sender, ItemClickEventArgs e)
		{
			TreeListColumn treeListColumn = NameColumn;
			if (treeListColumn != null)
			{
				string tagText = NameColumn.Tag as string;
				// A column tagged with the "#lastAddNew#" marker only gets an alignment dialog;
				// the casts between HAlignment and HorzAlignment map by underlying enum value.
				if (((tagText != null) ? ((string)NameColumn.Tag) : string.Empty) == "#lastAddNew#")
				{
					ESEditAlignColumn esEditAlignColumn = new ESEditAlignColumn();
					AutoGraphShell.TranslateForm(esEditAlignColumn);
					esEditAlignColumn.AlignmentType = (HAlignment)NameColumn.AppearanceCell.TextOptions.HAlignment;
					if (esEditAlignColumn.ShowDialog() == DialogResult.OK)
					{
						NameColumn.AppearanceCell.TextOptions.HAlignment = (HorzAlignment)esEditAlignColumn.AlignmentType;
					}
					return;
				}
				// Any other tag that is not an AGStatusColumnInfo leaves nothing to edit.
				if (!(NameColumn.Tag is AGStatusColumnInfo))
				{
					return;
				}
				AGStatusColumnInfo columnInfo = (AGStatusColumnInfo)NameColumn.Tag;
				// The column is identified by its alias when it has one, otherwise by its name.
				bool isAlias = !string.IsNullOrEmpty(columnInfo.alias);
				DevPrmsGroupInfo[] devPrmsGroupInfoArray = ((AGInterfaces.UI.ModuleProviders.IDeviceSelectorProvider)AutoGraphShell.DeviceSelector).GetDevPrmsGroupInfoArray(elementGuid, DevPrmsType.StatusTableAll, ImagesSize.ImageSize12);
				string parameterName = isAlias ? columnInfo.alias : columnInfo.name;
				if (!isAlias)
				{
					// Plain names are normalized by dropping a leading "@" and cutting everything
					// from the first "@2" on, e.g. "@Speed@2x" becomes "Speed@2x" and then
					// "Speed".
					if (parameterName.StartsWith("@"))
					{
						parameterName = parameterName.Remove(0, 1);
					}
					if (parameterName.IndexOf("@2") != -1)
					{
						parameterName = parameterName.Remove(parameterName.IndexOf("@2"));
					}
				}
				DevPrmsGroupInfo prmInfo;
				// Lookup tries ordinary parameters first and calculated ones only when none
				// matched, so devPrmInfo can still be null; prmInfo is not used afterwards.
				DevPrmInfo devPrmInfo = isAlias ? DevPrmsGroupInfo.getPrmInfoByAlias(string.Empty, parameterName, AddValueType.None, devPrmsGroupInfoArray, out prmInfo) : DevPrmsGroupInfo.getPrmInfoByName(string.Empty, parameterName, AddValueType.None, devPrmsGroupInfoArray, out prmInfo);
				if (devPrmInfo == null)
				{
					devPrmInfo = (isAlias ? DevPrmsGroupInfo.getPrmInfoByAlias(string.Empty, parameterName, AddValueType.Calculated, devPrmsGroupInfoArray, out prmInfo) : DevPrmsGroupInfo.getPrmInfoByName(string.Empty, parameterName, AddValueType.Calculated, devPrmsGroupInfoArray, out prmInfo));
				}
				DevPrmInfo selectedDevPrmInfo = devPrmInfo;
				// The dialog is prefilled with the current alias, name and description, the group
				// caption and the parameter caption.
				ESAddNewColumn esAddNewColumn = new ESAddNewColumn(columnInfo.alias, columnInfo.name, columnInfo.description, GetColumnCaption(NameColumn, selectedDevPrmInfo, false), GetColumnCaption(NameColumn, selectedDevPrmInfo, true), ElementImages, columnInfo.ByImage, columnInfo.Image);
				AutoGraphShell.TranslateForm(esAddNewColumn);
				esAddNewColumn.AlignmentType = columnInfo.HorzAlignment;
				esAddNewColumn.ShowDialog();
				// Cancelling leaves the column and its tag untouched.
				if (!esAddNewColumn.IsOK)
				{
					return;
				}
				// The edited text is normalized in the same way unless the dialog switched to
				// alias mode.
				parameterName = esAddNewColumn.columnText;
				if (!esAddNewColumn.byAlias)
				{
					if (parameterName.StartsWith("@"))
					{
						parameterName = parameterName.Remove(0, 1);
					}
					if (parameterName.IndexOf("@2") != -1)
					{
						parameterName = parameterName.Remove(parameterName.IndexOf("@2"));
					}
				}
				// Group info is fetched again and the same ordinary-then-calculated lookup is
				// repeated for the edited text.
				DevPrmsGroupInfo[] newDevPrmsGroupInfoArray = ((AGInterfaces.UI.ModuleProviders.IDeviceSelectorProvider)AutoGraphShell.DeviceSelector).GetDevPrmsGroupInfoArray(elementGuid, DevPrmsType.StatusTableAll, ImagesSize.ImageSize12);
				DevPrmsGroupInfo newPrmGroupInfo;
				DevPrmInfo newDevPrmInfo = esAddNewColumn.byAlias ? DevPrmsGroupInfo.getPrmInfoByAlias(string.Empty, parameterName, AddValueType.None, newDevPrmsGroupInfoArray, out newPrmGroupInfo) : DevPrmsGroupInfo.getPrmInfoByName(string.Empty, parameterName, AddValueType.None, newDevPrmsGroupInfoArray, out newPrmGroupInfo);
				if (newDevPrmInfo == null)
				{
					newDevPrmInfo = (esAddNewColumn.byAlias ? DevPrmsGroupInfo.getPrmInfoByAlias(string.Empty, parameterName, AddValueType.Calculated, newDevPrmsGroupInfoArray, out newPrmGroupInfo) : DevPrmsGroupInfo.getPrmInfoByName(string.Empty, parameterName, AddValueType.Calculated, newDevPrmsGroupInfoArray, out newPrmGroupInfo));
				}
				selectedDevPrmInfo = newDevPrmInfo;
				// A fresh tag replaces the old one; only one of alias and name is set, according
				// to byAlias, and the other stays null.
				AGStatusColumnInfo agstatusColumnInfo = new AGStatusColumnInfo();
				agstatusColumnInfo.alias = (esAddNewColumn.byAlias ? parameterName : null);
				agstatusColumnInfo.name = (esAddNewColumn.byAlias ? null : parameterName);
				agstatusColumnInfo.prmInfo = selectedDevPrmInfo;
				agstatusColumnInfo.ByImage = esAddNewColumn.ByImage;
				agstatusColumnInfo.Image = esAddNewColumn.Image;
				// An empty multi-caption is stored as null so that the caption falls back to the
				// parameter's captions.
				agstatusColumnInfo.description = ((!esAddNewColumn.MultiCaption.IsEmpty()) ? esAddNewColumn.MultiCaption : null);
				TreeListColumn editedColumn = NameColumn;
				string caption;
				// An individual caption is used only when the description asks for it; without a
				// description the group caption is chosen, since UseDefaultSubCaption defaults to
				// false.
				if (agstatusColumnInfo.description == null || !agstatusColumnInfo.description.UseIndividualCaption)
				{
					caption = this.GetColumnCaption(NameColumn, selectedDevPrmInfo, agstatusColumnInfo.description?.UseDefaultSubCaption ?? false);
				}
				else
				{
					caption = agstatusColumnInfo.caption;
				}
				editedColumn.Caption = caption;
				if (agstatusColumnInfo.ByImage)
				{
					// With an image, the column icon is taken by key from ElementImages and
					// centred; ImageIndex -1 clears it otherwise.
					NameColumn.ImageIndex = ElementImages.Images.Keys.IndexOf(agstatusColumnInfo.Image);
					NameColumn.ImageAlignment = StringAlignment.Center;
				}
				else
				{
					NameColumn.ImageIndex = -1;
				}
				agstatusColumnInfo.HorzAlignment = esAddNewColumn.AlignmentType;
				switch (esAddNewColumn.AlignmentType)
				{
					case AGInterfaces.HAlignment.AGStatusColumnHAlignmentDefault:
					{
						// Default alignment: an unresolved or enumerated parameter is centred;
						// Boolean, DiscreteBoolean or a format wrapped in brackets such as
						// "[On;Off]" is left aligned; anything else, such as format "0.0", is
						// right aligned.
						NameColumn.AppearanceCell.TextOptions.HAlignment = ((selectedDevPrmInfo == null || selectedDevPrmInfo.returnType == ReturnType.Enumerated) ? HorzAlignment.Center : ((selectedDevPrmInfo.returnType != ReturnType.Boolean && selectedDevPrmInfo.returnType != ReturnType.DiscreteBoolean && (string.IsNullOrEmpty(selectedDevPrmInfo.format) || selectedDevPrmInfo.format.First<char>() != '[' || selectedDevPrmInfo.format.Last<char>() != ']')) ? HorzAlignment.Far : HorzAlignment.Near));
						break;
					}
					case AGInterfaces.HAlignment.AGStatusColumnHAlignmentLeft:
					{
						NameColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
						break;
					}
					case AGInterfaces.HAlignment.AGStatusColumnHAlignmentCenter:
					{
						NameColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
						break;
					}
					case AGInterfaces.HAlignment.AGStatusColumnHAlignmentRight:
					{
						NameColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
						break;
					}
				}
				// addValueType and width are copied only when the parameter was resolved;
				// otherwise they keep the new object's defaults.
				if (selectedDevPrmInfo != null)
				{
					agstatusColumnInfo.addValueType = selectedDevPrmInfo.addValueType;
					agstatusColumnInfo.width = selectedDevPrmInfo.columnWidth;
				}
				// UseTextOptions must be on for the HAlignment set above to take effect on the
				// cells.
				NameColumn.AppearanceCell.Options.UseTextOptions = true;
				NameColumn.Tag = agstatusColumnInfo;
				// Lets the column edit form pick up the replaced tag and caption.
				ColumnsEditForm.UpdateColumnsAndChecked();
			}
		}

		/// <summary>
		/// Returns true as soon as any column's tag is not the "#lastAddNew#" marker, which
		/// includes non-string tags; no columns, or only marker columns, give false.
		/// </summary>
		private bool ContainsEmptyColumn()
		{
			foreach (TreeListColumn treeListColumn in this.treeList.Columns)
			{
				string tagText = treeListColumn.Tag as string;
				if (((tagText != null) ? ((string)treeListColumn.Tag) : string.Empty) != "#lastAddNew#")
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Runs as the menu is about to open and never cancels it.
		/// </summary>
		private void UpdateMenuState(object sender, CancelEventArgs e)
		{
			ElementTreeListNode Node = (ElementTreeListNode)this.treeList.GetDataRecordByNode(this.treeList.FocusedNode);
			// Without a focused record, the request item is disabled, column and device items are
			// hidden, source navigation is skipped, and context items load for Guid.Empty.
			if (Node == null)
			{
				this.AddItem2.Caption = this.str_RequestDataForGroup;
				this.AddItem2.Enabled = false;
				this.GroupSubMenu.Enabled = false;
				this.AddColumnItem.Visibility = (this.EditColumnItem.Visibility = (this.ApplyItem.Visibility = BarItemVisibility.Never));
				this.DeviceOnlyItem.Visibility = BarItemVisibility.Never;
			}
			else
			{
				this.AddItem2.Enabled = true;
				// Node types other than these two leave captions, icons and column item visibility
				// as the previous opening set them.
				switch (Node.Type)
				{
					case GroupNodeType.SrcGroupNode:
					{
						this.AddItem2.Caption = this.str_RequestDataForGroup;
						this.AddItem2.ImageOptions.SvgImage = Resources.SvgResource078;
						this.GroupSubMenu.Enabled = false;
						this.AddColumnItem.Visibility = (this.EditColumnItem.Visibility = (this.ApplyItem.Visibility = BarItemVisibility.Never));
						break;
					}
					case GroupNodeType.SrcNode:
					case GroupNodeType.SrcStatusNode:
					{
						this.AddItem2.Caption = this.str_RequestDataForDevice;
						this.AddItem2.ImageOptions.SvgImage = Resources.SvgResource077;
						this.GroupSubMenu.Enabled = true;
						// Column editing items are offered only for status elements.
						this.AddColumnItem.Visibility = (this.EditColumnItem.Visibility = (this.ApplyItem.Visibility = ((this.ElementKind == ElementType.Status) ? BarItemVisibility.Always : BarItemVisibility.Never)));
						break;
					}
				}
				this.UpdateSourceNavigation(Node);
				this.DeviceOnlyItem.Visibility = ((this.ElementKind == ElementType.Status) ? BarItemVisibility.Always : BarItemVisibility.Never);
			}
			this.LoadContextMenuItems(this.GetNodeGuid(Node));
		}

		private void UpdateSourceNavigation(ElementTreeListNode node)
		{
			// OpenFolderItem needs a source or a serial number; move and select items need a
			// source with a non-zero file length.
			SourceFilter filter = new SourceFilter();
			filter.Panel = this;
			filter.Source = node.sourceInfo;
			this.OpenFolderItem.Visibility = ((filter.Source != null || node.SerialNo.HasValue) ? BarItemVisibility.Always : BarItemVisibility.Never);
			if (filter.Source == null || filter.Source.fileLength == 0L)
			{
				this.MoveDownItem.Visibility = (this.SelectAllItem.Visibility = BarItemVisibility.Never);
				return;
			}
			this.MoveDownItem.Visibility = (this.SelectAllItem.Visibility = BarItemVisibility.Always);
			// Sources of the same format and type are ordered by dateTime, oldest first, and the
			// next one after the current source becomes SecondSource.
			IEnumerable<SourceInfo> matchingSources = ((IDeviceSelectorProvider)AutoGraphShell.DeviceSelector).GetSourcesInfo(elementGuid).Where(filter.MatchesFormatAndType);
			Func<SourceInfo, DateTime> byDateTime = (SourceInfo sourceInfo) => sourceInfo.dateTime;
			SourceInfo[] sortedSources = matchingSources.OrderBy(byDateTime).ToArray<SourceInfo>();
			SourceInfo currentSource = sortedSources.FirstOrDefault(filter.MatchesSource);
			if (currentSource == null)
			{
				this.MoveDownItem.Enabled = false;
				return;
			}
			int currentIndex = Array.IndexOf<SourceInfo>(sortedSources, currentSource);
			// Example: sorted [A, B, C] with current B (index 1) enables the move and sets
			// SecondSource to C; with current C (index 2) it is disabled and SecondSource keeps
			// its previous value.
			this.MoveDownItem.Enabled = (currentIndex != -1 && currentIndex < sortedSources.Length - 1);
			if (this.MoveDownItem.Enabled)
			{
				this.SecondSource = sortedSources[currentIndex + 1];
			}
		}

		/// <summary>
		/// Returns the node's own GUID except for a status node, which reports its parent's GUID;
		/// any missing piece gives Guid.Empty.
		/// </summary>
		private Guid GetNodeGuid(ElementTreeListNode Node)
		{
			Guid result = Guid.Empty;
			if (Node == null)
			{
				return result;
			}
			if (Node.Type != GroupNodeType.SrcStatusNode)
			{
				return Node.GUID;
			}
			// The parent is read from the focused node, so Node must be the focused node's record,
			// as UpdateMenuState passes it.
			TreeListNode ParentNode = this.treeList.FocusedNode.ParentNode;
			if (ParentNode == null)
			{
				return result;
			}
			List<ElementTreeListNode> DataSource = this.treeList.DataSource as List<ElementTreeListNode>;
			if (DataSource == null)
			{
				return result;
			}
			// Parent node Id is used as an index into the data source list, so the list order must
			// match node Ids.
			return DataSource[ParentNode.Id].GUID;
		}

		private void OnClearContextItems(object sender, EventArgs e)
		{
			this.ClearContextMenuLinks();
		}

		/// <summary>
		/// For non-status elements no items come back and nothing is added; the added links are
		/// kept so ClearContextMenuLinks can remove them later.
		/// </summary>
		private void LoadContextMenuItems(Guid context)
		{
			AgContextBarItem[] deviceschemeElements = this.GetContextBarItems(context);
			if (deviceschemeElements != null)
			{
				this.ContextMenuLinks = this.ContextMenu.AddItems(deviceschemeElements).ToArray<BarItemLink>();
			}
		}

		private AgContextBarItem[] GetContextBarItems(Guid context)
		{
			if (this.ElementKind == ElementType.Status)
			{
				return this.AutoGraphShell.DeviceContextMenu.GetBarItems(context);
			}
			return null;
		}

		/// <summary>
		/// Removes each added link from the menu and its item from barManager, last added first,
		/// then nulls the array so a second call does nothing.
		/// </summary>
		private void ClearContextMenuLinks()
		{
			if (this.ContextMenuLinks == null)
			{
				return;
			}
			using (IEnumerator<BarItemLink> linkEnumerator = Enumerable.Reverse(this.ContextMenuLinks).GetEnumerator())
			{
				while (linkEnumerator.MoveNext())
				{
					BarItemLink link = linkEnumerator.Current;
					this.ContextMenu.ItemLinks.Remove(link);
					this.barManager.Items.Remove(link.Item);
				}
			}
			this.ContextMenuLinks = null;
		}
	}
}
