/*
 * Builds a flat list of switchable parameter nodes for a stages tab, and handles the tree's focus,
 * display-text and refresh events. BuildTreeNodes picks parameters by the tab's filter mode and
 * appends them to a caller's list, numbering nodes from a shared counter and linking each to a
 * parent number. Focus changes copy the focused record into NodeEditItem, whose text
 * OnCustomDisplayText composes. Refresh requests are coalesced by a restartable 200 ms timer.
 */
using AGInterfaces;
using AutoGRAPHShell.Modules.StagesViewer;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI.Modules.StagesViewer
{
	public partial class StagesViewerControl : UserControl
	{
		/// <summary>
		/// Appends to switchNodes instead of returning a list; columnNumber is shared by ref and
		/// grows by one per node added. Top-level nodes get upNode as parent, and children of a
		/// group node point to the group's number. Filter values with no case here add nothing.
		/// </summary>
		private void BuildTreeNodes(ParamTabStages tab, DevPrmsGroupInfo[] list, List<SwitchTreeListNode> switchNodes, ref int columnNumber, int upNode)
		{
			var currentFilter = tab.filter;

			switch (currentFilter)
			{
				case ParametersFilter.WithoutMainDevParams:
					{
						// Standalone parameters with statuses become top-level leaves, and each
						// group holding any status parameter becomes a group node followed by
						// those parameters.
						for (var i = 0; i < list.Length; i++)
						{
							if (list[i] is DevPrmInfo)
							{
								var prmTect = (DevPrmInfo)list[i];
								if (prmTect.hasStatuses)
								{
									switchNodes.Add(new SwitchTreeListNode(null, prmTect.name, prmTect.alias, null,
										prmTect.caption, false, columnNumber++, upNode));
								}
							}
							else
							{
								bool notContaintsPrmInfo = (list[i].devPrmInfoArray.Where(t => t.hasStatuses).Any());
								if (notContaintsPrmInfo)
								{
									// Example: columnNumber 5 and a group with two status
									// parameters give the group 5 under upNode, the children 6 and
									// 7 under 5, and leave columnNumber at 8.
									var tmpSava = columnNumber;
									switchNodes.Add(new SwitchTreeListNode(list[i].name, null, null, null, list[i].caption, true, columnNumber++, upNode));
									foreach (var iObj in list[i].devPrmInfoArray.Where(t => t.hasStatuses))
										switchNodes.Add(new SwitchTreeListNode(list[i].name, iObj.name, iObj.alias, list[i].caption, iObj.caption,
											false, columnNumber++, tmpSava));
								}
							}
						}
						break;
					}

				case ParametersFilter.MaskByMainParams:
					{
						// Mask mode here tests group names, so standalone parameters are skipped.
						if (tab.IsMask)
						{
							var intersectionFinder = new MaskFinder(tab.filterName);

							foreach (var i in list.Where(t => !(t is DevPrmInfo) && intersectionFinder.FindMask(t.name)))
							{
								bool notContaintsPrmInfo = (i.devPrmInfoArray.Where(t => t.hasStatuses).Any());
								if (notContaintsPrmInfo)
								{
									var tmpSava = columnNumber;
									switchNodes.Add(new SwitchTreeListNode(i.name, null, null, null, i.caption, true, columnNumber++, upNode));
									foreach (var iObj in i.devPrmInfoArray.Where(t => t.hasStatuses))
										switchNodes.Add(new SwitchTreeListNode(i.name, iObj.name, iObj.alias, i.caption, iObj.caption,
											false, columnNumber++, tmpSava));
								}
							}
							break;
						}

						// Without a mask, the first entry named filterName supplies its status
						// parameters, added directly under upNode with no group node; no match
						// adds nothing.
						var majorGroup = list.FirstOrDefault(t => t.name == tab.filterName);
						if (majorGroup == null)
							break;

						foreach (var iObj in majorGroup.devPrmInfoArray.Where(t => t.hasStatuses))
							switchNodes.Add(new SwitchTreeListNode(majorGroup.name, iObj.name, iObj.alias,
								majorGroup.caption, iObj.caption, false, columnNumber++, upNode));
						break;
					}

				case ParametersFilter.OnlyMainDevParams:
					{
						if (tab.IsMask)
						{
							var intersectionFinder = new MaskFinder(tab.filterName);

							for (var i = 0; i < list.Length; i++)
							{
								if (list[i] is DevPrmInfo)
								{
									var prmTect = (DevPrmInfo)list[i];
									if (prmTect.hasStatuses && intersectionFinder.FindMask(prmTect.name))
									{
										switchNodes.Add(new SwitchTreeListNode(null, prmTect.name, prmTect.alias, null,
											prmTect.caption, false, columnNumber++, upNode));
									}
								}
								else
								{
									// Here the mask tests parameter names, so a group node appears
									// only when some parameter inside it matches, and it carries
									// only the matching ones.
									var matched = list[i].devPrmInfoArray.Where(t => t.hasStatuses && intersectionFinder.FindMask(t.name));
									if (matched.Any())
									{
										var tmpSava = columnNumber;
										switchNodes.Add(new SwitchTreeListNode(list[i].name, null, null, null, list[i].caption, true, columnNumber++, upNode));
										foreach (var iObj in matched)
											switchNodes.Add(new SwitchTreeListNode(list[i].name, iObj.name, iObj.alias, list[i].caption, iObj.caption,
												false, columnNumber++, tmpSava));
									}
								}
							}
							break;
						}

						// The exact lookup stops at the first parameter named filterName,
						// standalone or grouped, so at most one node is added; a grouped match is
						// taken without checking hasStatuses.
						foreach (var i in list)
						{
							if (i is DevPrmInfo)
							{
								var tmpPI = i as DevPrmInfo;
								if (tmpPI.hasStatuses && tmpPI.name == tab.filterName)
								{
									switchNodes.Add(new SwitchTreeListNode(null, tmpPI.name, tmpPI.alias, null, tmpPI.caption, false, columnNumber++, upNode));
									return;
								}
							}
							else
							{
								var res = i.devPrmInfoArray.FirstOrDefault(t => t.name == tab.filterName);
								if (res != null)
								{
									switchNodes.Add(new SwitchTreeListNode(i.name, res.name, res.alias, i.caption, res.caption,
										false, columnNumber++, upNode));
									return;
								}
							}
						}
						break;
					}

				case ParametersFilter.MaskBySecondMainParams:
					{
						// Same as OnlyMainDevParams, but matching on alias instead of name.
						if (tab.IsMask)
						{
							var intersectionFinder = new MaskFinder(tab.filterName);

							for (var i = 0; i < list.Length; i++)
							{
								if (list[i] is DevPrmInfo)
								{
									var prmTect = (DevPrmInfo)list[i];
									if (prmTect.hasStatuses && intersectionFinder.FindMask(prmTect.alias))
									{
										switchNodes.Add(new SwitchTreeListNode(null, prmTect.name, prmTect.alias, null,
											prmTect.caption, false, columnNumber++, upNode));
									}
								}
								else
								{
									var matched = list[i].devPrmInfoArray.Where(t => t.hasStatuses && intersectionFinder.FindMask(t.alias));
									if (matched.Any())
									{
										var tmpSava = columnNumber;
										switchNodes.Add(new SwitchTreeListNode(list[i].name, null, null, null, list[i].caption, true, columnNumber++, upNode));
										foreach (var iObj in matched)
											switchNodes.Add(new SwitchTreeListNode(list[i].name, iObj.name, iObj.alias, list[i].caption, iObj.caption,
												false, columnNumber++, tmpSava));
									}
								}
							}
							break;
						}

						foreach (var i in list)
						{
							if (i is DevPrmInfo)
							{
								var tmpPI = i as DevPrmInfo;
								if (tmpPI.hasStatuses && tmpPI.alias == tab.filterName)
								{
									switchNodes.Add(new SwitchTreeListNode(null, tmpPI.name, tmpPI.alias, null, tmpPI.caption, false, columnNumber++, upNode));
									return;
								}
							}
							else
							{
								var res = i.devPrmInfoArray.FirstOrDefault(t => t.alias == tab.filterName);
								if (res != null)
								{
									switchNodes.Add(new SwitchTreeListNode(i.name, res.name, res.alias, i.caption, res.caption,
										false, columnNumber++, upNode));
									return;
								}
							}
						}
						break;
					}
			}
		}

		private void OnFocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
		{
			// The data record bound to the focused node, not the TreeListNode itself, becomes the
			// edit value.
			NodeEditItem.EditValue = ((TreeList)sender).GetDataRecordByNode(e.Node);
		}

		private void OnCustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
		{
			// Values that are not a SwitchTreeListNode, null included, keep their default text.
			var tmp = (e.Value as SwitchTreeListNode);
			if (tmp == null)
				return;
			// Groups get a fixed suffix; a grouped parameter with groupDescription "Engine" and
			// Description "Speed" shows "Engine-Speed"; with a null, empty or whitespace groupName
			// only Description is shown.
			e.DisplayText = tmp.isGroup ? tmp.Description + "(р)" : 
				string.IsNullOrWhiteSpace(tmp.groupName) ? tmp.Description : tmp.groupDescription + "-" + tmp.Description;
		}

		private void OnRefreshRequested(object sender, EventArgs e)
		{
			// The refresh is deferred so that a burst of requests ends in one tick.
			RestartRefreshTimer();
		}
		
		/// <summary>
		/// Each call restarts the 200 ms countdown, so OnRefreshTick first fires 200 ms after the
		/// latest request. The timer is created once and reused, so Tick is subscribed only once.
		/// </summary>
		private void RestartRefreshTimer()
		{
			if (refreshTimer != null) // Если таймер уже запущен,
			{
				refreshTimer.Stop(); // то перерегистрируем
			}
			else
			{
				refreshTimer = new Timer();
				refreshTimer.Interval = 200;
				refreshTimer.Tick += OnRefreshTick;
			}

			refreshTimer.Start();
		}
	}
}
