/*
 * Builds the source nodes under a tree root and handles mouse input on the element tree.
 * AppendSourceNodes reads source records from the device selector and either keeps them as dated
 * entries filtered by a scan window or collapses them to one entry per source type. It then
 * replaces the root's children with one node per shown source. The mouse handlers share
 * IsInitialized: a left press arms a drag, a move while pressed starts it, and any release disarms
 * it. Data records are found by using a tree node's Id as an index into the
 * List<ElementTreeListNode>.
 */
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.ElementSelector;
using AutoGRAPHShell.UI.DataSources;
using DevExpress.Utils;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI.Modules.ElementSelector
{
    public partial class ElementSelectorPanel : ModuleControl
    {
		/// <summary>
		/// Обновление содержимого списка сигналов
		/// </summary>
		/// <param name="nodes">Исходный список узлов дерева</param>
		/// <param name="SourcesRootNode">Корневой узел дерева</param>
		/// <param name="showErrors">Показывать информацию об ошибках при получении списка файлов в БД</param>
		/// <param name="isConvertNewFormats">Сконвертировать новые форматы</param>
		/// <param name="scanPeriodInDays">Количество недель для периода сканирования</param>
		/// <param name="mainWnd">Главное окно программы</param>
		/// <returns>Флаг добавления узлов с данными</returns>

		private bool AppendSourceNodes(List<ElementTreeListNode> nodes, TreeListNode SourcesRootNode,
			bool showErrors, bool isConvertNewFormats, int scanPeriodInDays, AGInterfaces.IAutoGRAPHShell mainWnd)
		{
			DateTime lastDateTime = DateTime.MinValue;

			var deviceSelector = (AGInterfaces.UI.ModuleProviders.IDeviceSelectorProvider)mainWnd.DeviceSelector;
			SourceInfo[] newList = deviceSelector.GetSourcesInfo(nodes[SourcesRootNode.Id].GUID);

			bool nameFormatFailed = false;

			// Without error display or the selected-item option, records stay per entry and only
			// the scan window filters them. For example, scanPeriodInDays = 2 gives a cutoff of
			// today minus 13 days.
			if (!showErrors && !ShowSelectedItem.Checked)
			{
				if (isConvertNewFormats)
					lastDateTime = DateTime.Today.AddDays(1 - 7 * scanPeriodInDays);
			}
			else if (newList != null && newList.Length > 0)
			{
				// Per-type tallies indexed by the source type's numeric value, so each value must
				// be below sourceTypes.Length.
				int[] sourceTypesCount = new int[sourceTypes.Length];
				DateTime[] sourcesDateTimes = new DateTime[sourceTypes.Length];
				Guid[] sourceTypesDatabases = new Guid[sourceTypes.Length];

				foreach (SourceInfo si in newList)
				{
					int sourceTypeIndex = (int)si.sourceType;

					sourceTypesCount[sourceTypeIndex]++;

					// Only a strictly later date replaces the stored one, so among equal dates the
					// first record's database is kept.
					if (sourcesDateTimes[sourceTypeIndex] < si.dateTime)
					{
						sourcesDateTimes[sourceTypeIndex] = si.dateTime;
						sourceTypesDatabases[sourceTypeIndex] = si.dataBaseGuid;
					}
				}

				// Сохранение отобранной информации об источниках
				newList = new SourceInfo[sourceTypesCount.Count(c => (c != 0))];
				// Collapsed entries carry no dateTime, so they keep DateTime.MinValue. They always
				// pass the cutoff below and are named with the period-mode format.
				for (int i = 0, j = 0; i < sourceTypesCount.Length; i++)
					if (sourceTypesCount[i] != 0)
						newList[j++] = new SourceInfo { sourceType = (SourceType)i, filesCount = sourceTypesCount[i], dataBaseGuid = sourceTypesDatabases[i] };
			}

			int imageIndex = -1;
			if (newList != null && newList.Length > 0)
			{
				// If every record is older than the cutoff, the method returns false before
				// DeleteChildNodes runs, so the existing children stay in place.
				if (!newList.Any(c => (c.dateTime >= lastDateTime)))
					return false;

				DeleteChildNodes(nodes, SourcesRootNode);

				// Получение ImageCollection и IndexOf
				ImageCollection ic = (ImageCollection)treeList.SelectImageList;
				imageIndex = ic.Images.IndexOf(ic.Images["db2.ico"]); // Значок источника актуализации дерева источников

				// Дерево
				treeList.BeginSort();

				// Список
				foreach (SourceInfo si in newList)
				{
					if (si.dateTime < lastDateTime)
						continue;

					// SourceParameters is indexed by source type minus one.
					int id = (int)si.sourceType - 1;
					if (SourceParameters[id].show)
					{
						// The unique ID is computed before AppendNode adds a record to nodes.
						int newIndex = ElementTreeViewNodeExtenders.GetUniqueID(nodes.Cast<ElementTreeListNode>().ToList());
						TreeListNode tln = treeList.AppendNode(new ElementTreeListNode(), SourcesRootNode);
						// This relies on the new tree node's Id being equal to its record's index
						// in nodes.
						ElementTreeListNode etln = nodes[tln.Id];
						etln.sourceInfo = si;

						// After the first format exception, no later node is formatted and each
						// one is named str_Error.
						if (!nameFormatFailed)
							try
							{
								// FilterText and SearchText are used here as date format strings.
								etln.Name = si.dateTime == DateTime.MinValue ? string.Format(SourceParameters[id].formatInPeriodMode, si.filesCount)
										: string.Format(SourceParameters[id].formatInFilesMode, si.dateTime.ToString(FilterText), si.dateTime.ToString(SearchText));
							}
							catch
							{
								nameFormatFailed = true;
								etln.Name = str_Error;
							}
						else
							etln.Name = str_Error;
						etln.ID = newIndex;
						etln.Type = GroupNodeType.OscillogramSource;
						etln.ImageIndex = imageIndex;
					}
				}
				treeList.EndSort();
				// Returns true once the children have been replaced, even if no parameter entry
				// was marked to show.
				return true;
			}
			return false;
		}

        #region Обработчики событий

		private void HandleSetupClick(object sender, MouseEventArgs e)
		{
			// Setup only opens on an Alt+click over a row, cell or select image.
			if ((ModifierKeys & Keys.Alt) != Keys.Alt)
				return;

			TreeListHitInfo hi = treeList.CalcHitInfo(e.Location);

			switch (hi.HitInfoType)
			{
				case HitInfoType.Row:
				case HitInfoType.Cell:
				case HitInfoType.SelectImage:
					break;
				default:
					return;
			}

			// Acts on the focused node, not on the node under the cursor.
			ElementTreeListNode n = treeList.GetDataRecordByNode(treeList.FocusedNode) as ElementTreeListNode;

			if (n == null || n.Type == GroupNodeType.Element)
				return;

			// Technical parameter nodes are ignored when the panel lists elements.
			if (ElementKind == ElementType.Element && n.Type == GroupNodeType.Technicalparameter)
				return;

			AutoGraphShell.ShowSetupForm(ElementKind, GetNodeGuid(n));
		}

		private void HandleTreeMouseDown(object sender, MouseEventArgs e)
		{
			// Only in TechParam mode can this press arm a drag.
			if (ElementKind != ElementType.TechParam) return;

			TreeList TL = (TreeList)sender;

			switch (e.Button)
			{
				case MouseButtons.Left:
					if (TL.State == TreeListState.Regular && TL.FocusedNode != null)
					{
						TreeListHitInfo HI = TL.CalcHitInfo(e.Location);

						switch (HI.HitInfoType)
						{
							case HitInfoType.Row:
							case HitInfoType.Cell:
							case HitInfoType.SelectImage:
								IsInitialized = true;
								break;
							default:
								break;
						}
					}
					break;

				default:
					break;
			}
		}

		private void HandleTreeMouseMove(object sender, MouseEventArgs e)
		{
			TreeList spContainer = (TreeList)sender;

			// Starts the drag only when the press was armed and the node is still pressed.
			if (e.Button == MouseButtons.Left && spContainer.State == TreeListState.NodePressed && IsInitialized)
			{
				ElementTreeListNode elementTLNode = (ElementTreeListNode)((TreeList)sender).GetDataRecordByNode(spContainer.FocusedNode);
				if (elementTLNode.GUID != Guid.Empty && (elementTLNode.Type == GroupNodeType.Element || elementTLNode.Type == GroupNodeType.Technicalparameter))
				{
					GroupOrElementInfo dropSource = ((AGInterfaces.IAutoGRAPHShell)AutoGraphShell).GetElementNodeInfo(ElementKind, elementTLNode.GUID);
					// DoDragDrop does not return until the drop finishes, so the flag is reset
					// only after the operation ends.
					spContainer.DoDragDrop(new GroupOrElementInfo()
					{
						Type = dropSource.Type,
						GUID = dropSource.GUID,
						Name = dropSource.Name,
						Parent = dropSource.Parent,
						Children = dropSource.Children,
					}, DragDropEffects.Copy);
					IsInitialized = false;
				}
			}
			if (ColumnsEditForm != null)
			{
				// Uses the current cursor position rather than the event point, and highlights the
				// column under it in the open edit form.
				TreeListHitInfo hi = treeList.CalcHitInfo(treeList.PointToClient(System.Windows.Forms.Control.MousePosition));
				switch (hi.HitInfoType)
				{
					case HitInfoType.Column:
						ColumnsEditForm.HighlightColumn(hi.Column);
						break;
					default:
						ColumnsEditForm.HighlightColumn(null);
						break;
				}
			}
		}

		private void SetColumnHeaderHighlight(TreeListColumn column, bool restore)
		{
			// When not restoring, the header text is drawn in red with alpha 50.
			if (column != null) { column.AppearanceHeader.ForeColor = restore ? treeList.Appearance.HeaderPanel.ForeColor : Color.FromArgb(50, Color.Red); }
		}

		public void HideEditForm()
		{
			ColumnsEditForm.Close();
		}

		private void HandleTreeMouseUp(object sender, MouseEventArgs e)
		{
			TreeList TL = (TreeList)sender;

			switch (e.Button)
			{
				case MouseButtons.Right:
					if (TL.State != TreeListState.Regular)
						break;

					TreeListHitInfo HI = TL.CalcHitInfo(e.Location);

					switch (HI.HitInfoType)
					{
						case HitInfoType.Row:
						case HitInfoType.Button:
						case HitInfoType.Cell:
						case HitInfoType.Empty:
							// Over an empty area, HI.Node is null, so focus is cleared before the
							// context menu opens.
							TL.FocusedNode = HI.Node;
							ContextMenu.ShowPopup(TL.PointToScreen(e.Location));
							break;

						case HitInfoType.Column:
							{
								if (!ShowMonitoringItem.Checked)
								{
									// A column tagged "col9999" cannot be deleted. The clicked
									// column is stored in NameColumn for the group menu's actions.
									string fieldName = HI.Column.Tag is string ? (string)HI.Column.Tag : string.Empty;
									NameColumn = HI.Column;
									DeleteItem.Enabled = fieldName != "col9999";

									GroupMenu.ShowPopup(TL.PointToScreen(e.Location));
								}
								break;
							}
					}
					break;

				default:
					break;
			}
			// Runs on every release, so a press that never turned into a drag does not leave a
			// drag armed.
			IsInitialized = false;
		}

		private void OnCustomDrawNodeCheckBox(object sender, CustomDrawNodeCheckBoxEventArgs e)
		{
			TreeListNode n = e.Node;
			if (n == null || e.Node.Id < 0) return;

			List<ElementTreeListNode> dataNodes = treeList.DataSource as List<ElementTreeListNode>;

			if (dataNodes == null) return;

			// The checkbox is drawn normally for all nodes except source nodes.
			if (dataNodes[e.Node.Id].Type != GroupNodeType.OscillogramSource) return;

			// Setting Handled skips the default painting, so source nodes show no checkbox.
			e.Handled = true;
		}

        #endregion
    }
}
