/*
 * Shows parameter values for the viewer's current device or group as a tree, or as a flow panel of
 * favorite-parameter editors. RefreshSource is the hub, called from Load, ApplySettings, the
 * source combos and the favorites toggle. It picks the database/online path or the trips path, can
 * rebuild the row list through Show_GroupParams, and then pushes values through setDataForOnline.
 * On the trips path, values for the selected time span are fetched on a background worker, and the
 * completion handler accepts them only if the viewer's context still matches. Favorites are
 * parameter names kept in a set and round-tripped through ViewSettings along with the toolbar,
 * source and expansion state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.ValuesIndicator;
using AutoGRAPHShell.UI;
using AutoGRAPHShell.UI.Properties;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace AutoGRAPHShell.UI.Modules.ValuesIndicator
{
	public partial class ValuesIndicatorPanel : ModuleControl
	{
		/// <summary>
		/// Shell used to build every row and to create ExternalAga2N; Load and the toolbar handlers
		/// pass it to RefreshSource.
		/// </summary>
		internal AGInterfaces.IAutoGRAPHShell ShellHost;

		/// <summary>
		/// Source module name restored from settings and passed to getSourceItems; ApplySettings
		/// clears it once it falls back to a default source item.
		/// </summary>
		private string sourceModuleName;

		/// <summary>
		/// Root expansion flags are matched by position. FinalNodeExpanded and SourceNodeExpanded
		/// apply when the tree has two roots; TabularNodeExpanded, StageNodeExpanded and
		/// SourceNodeExpanded apply when it has three.
		/// </summary>
		private bool FinalNodeExpanded;

		private bool TabularNodeExpanded;

		private bool StageNodeExpanded;

		private bool SourceNodeExpanded;

		/// <summary>
		/// Disposable object from ShellHost.CreateAga2Obj(false), recreated on every rebuild and
		/// disposed by StopBackgroundWork. It feeds GetParams/GetStatuses and each ReportContext.
		/// </summary>
		private IDisposable ExternalAga2N;

		/// <summary>
		/// Group or device whose values are shown; each RefreshSource branch sets it from the
		/// viewer.
		/// </summary>
		internal Guid currentGuid;

		/// <summary>
		/// Set once by StopBackgroundWork. After that, buildAndSetData starts no new run, and a
		/// cancelled run reports itself as cancelled.
		/// </summary>
		private bool workStopped;

		/// <summary>
		/// Set when a trips request arrives while the worker is busy. The completion handler then
		/// restarts with a fresh context instead of applying the old result.
		/// </summary>
		private bool ExternalDSGroupOrDeviceRebuild;

		/// <summary>
		/// Trips-mode values for the selected span. Every RefreshSource nulls them, and they are
		/// refilled from the synchronous GetParams call or from an accepted worker result.
		/// </summary>
		private SortedDictionary<string, object> lastParams;

		private SortedDictionary<string, AGInterfaces.DevSwitchPrmStatusInfo> lastStatuses;

		/// <summary>
		/// Count of rows up to and including the Source group, which is also the list index of its
		/// first child row (DataBase).
		/// </summary>
		private int finalNodesCount;

		/// <summary>
		/// Row list from the last reload; Show_GroupParams compares a new list against it and
		/// leaves the tree untouched when they match.
		/// </summary>
		private List<IndicatorTreeListNode> lastNodes;

		/// <summary>
		/// Identity of the focused row, captured before the data source is replaced.
		/// setSelectedForValues tries the name, then the group name, then the description.
		/// </summary>
		private string currPrmDescription;

		private string currGroupName;

		private string currName;

		private IContainer components;

		private TreeList tlParams;

		private TreeListColumn tlcDescription;

		private TreeListColumn tlcSelectOnGraph;

		private BarManager barManager1;

		private Bar barToolBar;

		private BarEditItem beiSourceChoice;

		private RepositoryItemLookUpEdit rileiSource;

		private BarEditItem beiSourceType;

		private RepositoryItemLookUpEdit riCmbxSourceType;

		private BarDockControl barDockControlTop;

		private BarDockControl barDockControlBottom;

		private BarDockControl barDockControlLeft;

		private BarDockControl barDockControlRight;

		private TreeListColumn tlcColor;

		private RepositoryItemPictureEdit riPictureEdit1;

		private BarCheckItem biShowMenu;

		private PopupMenu pContextMenu;

		private TreeListColumn tlFavorites;

		private RepositoryItemCheckEdit riFavorites;

		private BarCheckItem biFavorites;

		private LayoutControl favoritesPanel;

		private LayoutControlGroup layoutRootGroup;

		private LayoutControlGroup favoritesRootGroup;

		private BarCheckItem biFlow;

		private BarCheckItem bcbEnableFlowMode;

		private BackgroundWorkerWithToken worker;

		/// <summary>
		/// Translatable captions. str_Auto labels the first source-type entry, and str_Autoselect
		/// is handed to the source list builder.
		/// </summary>
		[Translatable]
		public string str_Auto = StringResolver.Decode("", 57934);

		[Translatable]
		public string str_Autoselect = StringResolver.Decode("", 62959);

		[Translatable]
		public string str_LastValues = StringResolver.Decode("", 61913);

		[Translatable]
		public string str_CurrentValues = StringResolver.Decode("", 60373);

		[Translatable]
		public string str_StageFromToZeroPoint = StringResolver.Decode("", 62275);

		[Translatable]
		public string str_Source = StringResolver.Decode("", 60290);

		[Translatable]
		public string str_DataBase = StringResolver.Decode("", 59107);

		[Translatable]
		public string str_SourceType = StringResolver.Decode("", 62538);

		[Translatable]
		public string str_FileName = StringResolver.Decode("", 60478);

		[Translatable]
		public string str_Error = StringResolver.Decode("", 62978);

		/// <summary>
		/// Suffixes appended to captions, indexed by (int)addValueType. Index 0 is empty, so plain
		/// values get no suffix; a value type outside 0..3 would throw IndexOutOfRangeException.
		/// </summary>
		[Translatable]
		public string[] arr_columnNameAdd = new string[4]
		{
			string.Empty,
			StringResolver.Decode("", 57671),
			StringResolver.Decode("", 61321),
			StringResolver.Decode("", 62578)
		};

		/// <summary>
		/// Holds row names, which include the addValueType suffix, so each value type of one
		/// parameter is a separate favorite.
		/// </summary>
		private readonly HashSet<string> favoritesPrmNames = new HashSet<string>();

		/// <summary>
		/// Plain editor given to the favorites cell of nameless rows (groups and source rows), so
		/// they get no star check box.
		/// </summary>
		private readonly RepositoryItem dropDownArrowRepItem = new RepositoryItem();

		private readonly ImageAttributes nearestNeighborAttr = new ImageAttributes();

		public ValuesIndicatorPanel()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Fills the source-type combo, then runs the first refresh with
		/// SettingsChanged_OnlyThisPanel, which rebuilds the rows. The handler unsubscribes itself
		/// so this setup runs once.
		/// </summary>
		private void ValuesIndicatorPanel_Load(object sender, EventArgs e)
		{
			SourceType[] values = (SourceType[])Enum.GetValues(typeof(SourceType));
			LookUpEditItem[] array = new LookUpEditItem[values.Length];
			for (int i = 0; i < values.Length; i++)
			{
				// Enum.GetValues sorts by underlying value, so the lowest value is the one
				// captioned str_Auto; the others show their enum names.
				if (i == 0)
				{
					array[0] = new LookUpEditItem(values[0], str_Auto);
				}
				else
				{
					array[i] = new LookUpEditItem(values[i], values[i].ToString());
				}
			}
			riCmbxSourceType.DataSource = array;
			// Sizes the drop-down to the item count, so every type is visible without scrolling.
			riCmbxSourceType.DropDownRows = array.Length;
			RefreshSource(ShellHost, SourceChangeType.SettingsChanged_OnlyThisPanel);
			Load -= ValuesIndicatorPanel_Load;
		}

		/// <summary>
		/// Applies a stored ViewSettings to the panel and ignores any other settings object.
		/// Setting beiSourceType.EditValue or biFavorites.Checked raises their change events, which
		/// can refresh the panel. The expansion flags are assigned afterwards, so a rebuild
		/// triggered here still uses the previous flags.
		/// </summary>
		private void ValuesIndicatorPanel_GetControlSettings(object sender, AGInterfaces.UI.ControlSettingsEventArgs e)
		{
			ViewSettings viewSettings = e.SettingsObject as ViewSettings;
			if (viewSettings != null)
			{
				sourceModuleName = viewSettings.sourceModuleName;
				beiSourceType.EditValue = viewSettings.sourceType;
				barToolBar.Visible = viewSettings.showSourceMenu;
				SetFavorites(viewSettings.Favorites);
				biFavorites.Checked = viewSettings.EnableFavorites;
				bcbEnableFlowMode.Checked = viewSettings.EnableFlowMode;
				FinalNodeExpanded = viewSettings.FinalNodeExpanded;
				TabularNodeExpanded = viewSettings.TabularNodeExpanded;
				StageNodeExpanded = viewSettings.StageNodeExpanded;
				SourceNodeExpanded = viewSettings.SourceNodeExpanded;
			}
		}

		/// <summary>
		/// Writes the panel state into ViewSettings. The source is stored by module name, looked up
		/// through the selected item's guid, and is null when nothing is chosen or the shell knows
		/// no such module.
		/// </summary>
		private void ValuesIndicatorPanel_SetControlSettings(object sender, AGInterfaces.UI.ControlSettingsEventArgs e)
		{
			ViewSettings viewSettings = e.SettingsObject as ViewSettings;
			if (viewSettings != null)
			{
				viewSettings.FinalNodeExpanded = FinalNodeExpanded;
				viewSettings.TabularNodeExpanded = TabularNodeExpanded;
				viewSettings.showSourceMenu = barToolBar.Visible;
				viewSettings.sourceModuleName = ((beiSourceChoice.EditValue == null) ? null : ((AGInterfaces.IAutoGRAPHShell)e.ShellProvider).GetModuleInfo(((SourceModuleInfo)beiSourceChoice.EditValue).guid)?.Name);
				viewSettings.sourceType = (SourceType)beiSourceType.EditValue;
				viewSettings.EnableFlowMode = bcbEnableFlowMode.Checked;
				viewSettings.SourceNodeExpanded = SourceNodeExpanded;
				viewSettings.StageNodeExpanded = StageNodeExpanded;
				viewSettings.Favorites = GetFavoriteNames();
				viewSettings.EnableFavorites = biFavorites.Checked;
			}
		}

		/// <summary>
		/// Rebuilds the source list for a new shell while avoiding redundant refreshes. A stale
		/// choice is cleared and a default is picked with the change handler detached, and then the
		/// handler runs at most once explicitly.
		/// </summary>
		internal void ApplySettings(AGInterfaces.IAutoGRAPHShell newShell, AGInterfaces.SettingsType settingsType)
		{
			int arrlen = 0;
			LookUpEditItem[] sourcesTypeCollection = AutoGRAPHShell.UI.Extenders.OtherExtenders.getSourceItems(newShell, sourceModuleName, str_Autoselect, ref arrlen);
			rileiSource.DataSource = sourcesTypeCollection;
			// Caps the visible rows at 16; 20 sources show 16 rows with a scroll bar, and 5
			// sources show 5.
			rileiSource.DropDownRows = ((sourcesTypeCollection.Length < 16) ? sourcesTypeCollection.Length : 16);
			object oldSel = beiSourceChoice.EditValue;
			// The current choice survives only if an item with the same type and guid is still
			// offered.
			if (beiSourceChoice.EditValue != null && !sourcesTypeCollection.Any((LookUpEditItem c) => ((SourceModuleInfo)c.Value).type == ((SourceModuleInfo)beiSourceChoice.EditValue).type && ((SourceModuleInfo)c.Value).guid == ((SourceModuleInfo)beiSourceChoice.EditValue).guid))
			{
				beiSourceChoice.EditValueChanged -= beiSourceChoice_EditValueChanged;
				beiSourceChoice.EditValue = null;
				beiSourceChoice.EditValueChanged += beiSourceChoice_EditValueChanged;
			}
			// The default is the item at index arrlen, the index set by getSourceItems through its
			// ref argument, when the list is long enough.
			if (beiSourceChoice.EditValue == null && sourcesTypeCollection.Length > arrlen)
			{
				beiSourceChoice.EditValueChanged -= beiSourceChoice_EditValueChanged;
				beiSourceChoice.EditValue = sourcesTypeCollection[arrlen].Value;
				beiSourceChoice.EditValueChanged += beiSourceChoice_EditValueChanged;
				sourceModuleName = null;
			}
			bool setEmptyFlag = false;
			if (beiSourceChoice.EditValue != null && ((SourceModuleInfo)beiSourceChoice.EditValue).type == SourceModuleInfo.Type.AutoSelect)
			{
				setEmptyFlag = true;
			}
			// With one source or none there is nothing to choose, so the selector is hidden.
			beiSourceChoice.Visibility = ((sourcesTypeCollection.Length <= 1) ? BarItemVisibility.Never : BarItemVisibility.Always);
			// Edit values are compared as object references, so any assignment above counts as a
			// change. AutoSelect re-runs the handler even when unchanged. Passing beiSourceChoice
			// as sender makes the refresh a rebuild.
			if (setEmptyFlag || beiSourceChoice.EditValue != oldSel)
			{
				beiSourceChoice_EditValueChanged(beiSourceChoice, EventArgs.Empty);
			}
			else
			{
				// Without a changed choice, only the NotCallSourceChanged flag triggers a refresh,
				// with SourceChangeType.None, which updates values but not rows.
				if ((settingsType & AGInterfaces.SettingsType.NotCallSourceChanged) == AGInterfaces.SettingsType.NotCallSourceChanged)
				{
					RefreshSource(newShell, SourceChangeType.None);
				}
			}
		}

		/// <summary>
		/// Picks per-cell editors. In the favorites column, nameless rows get the plain item and
		/// the others the star check box. In the value column, rows that can show as a progress bar
		/// use their own CellEditItem, and all others keep the column default.
		/// </summary>
		private void tlParams_CustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e)
		{
			if (e.Column != tlcSelectOnGraph)
			{
				if (e.Column == tlFavorites)
				{
					IndicatorTreeListNode indicatorTreeListNode = (IndicatorTreeListNode)((TreeList)sender).GetDataRecordByNode(e.Node);
					e.RepositoryItem = (string.IsNullOrWhiteSpace(indicatorTreeListNode.name) ? dropDownArrowRepItem : riFavorites);
				}
			}
			else
			{
				IndicatorTreeListNode indicatorTreeListNode = (IndicatorTreeListNode)((TreeList)sender).GetDataRecordByNode(e.Node);
				if (indicatorTreeListNode.CanShowAsProgressBar)
				{
					e.RepositoryItem = indicatorTreeListNode.CellEditItem;
				}
			}
		}

		/// <summary>
		/// Handles both the source and the source-type combo. The type combo is shown only for a
		/// DataBase source. Only a change coming from beiSourceChoice rebuilds the rows; a type
		/// change or a direct call refreshes values only.
		/// </summary>
		private void beiSourceChoice_EditValueChanged(object sender, EventArgs e)
		{
			BarItemVisibility barItemVisibility = BarItemVisibility.Never;
			if (beiSourceChoice.EditValue != null && ((SourceModuleInfo)beiSourceChoice.EditValue).type == SourceModuleInfo.Type.DataBase)
			{
				barItemVisibility = BarItemVisibility.Always;
			}
			beiSourceType.Visibility = barItemVisibility;
			RefreshSource(ShellHost, (sender == beiSourceChoice) ? SourceChangeType.ChoosedExternalSource : SourceChangeType.None);
		}

		/// <summary>
		/// Raises the stop flag before cancelling, so the worker's completion sees it and marks the
		/// run cancelled.
		/// </summary>
		internal void StopBackgroundWork()
		{
			workStopped = true;
			worker.CancelAsync();
			if (ExternalAga2N != null)
			{
				ExternalAga2N.Dispose();
				ExternalAga2N = null;
			}
		}

		/// <summary>
		/// lastParams and lastStatuses are cleared first, so stale trips values never mix with the
		/// new source. Every change type except None and ReceivedOnlineData rebuilds the rows and
		/// recreates ExternalAga2N.
		/// </summary>
		internal void RefreshSource(AGInterfaces.IAutoGRAPHShell externalShell, SourceChangeType sourceChangeType)
		{
			lastParams = null;
			lastStatuses = null;
			SourceModuleInfo selSourceModuleInfo = ((beiSourceChoice.EditValue != null) ? ((SourceModuleInfo)beiSourceChoice.EditValue) : SourceModuleInfo.Empty);
			bool rebuildNodes = sourceChangeType != SourceChangeType.None && sourceChangeType != SourceChangeType.ReceivedOnlineData;
			if (rebuildNodes)
			{
				if (ExternalAga2N != null)
				{
					ExternalAga2N.Dispose();
					ExternalAga2N = null;
				}
				ExternalAga2N = ShellHost.CreateAga2Obj(false);
			}
			SourceModuleInfo.Type selType = selSourceModuleInfo.type;
			Guid dsGroupOrDevice = Guid.Empty;
			// AutoSelect becomes the trips path when the viewer has a trips group or device and
			// either a data-source info exists or no data-source group is selected. For example, a
			// trips device with an empty data-source guid takes the trips path, while a set
			// data-source guid with null source info stays on the database path.
			if (selType == SourceModuleInfo.Type.AutoSelect)
			{
				dsGroupOrDevice = ((AGInterfaces.UI.ModuleProviders.IViewerProvider)externalShell.Viewer).GetCurrentDSGroupOrDevice(out SourceInfo selSourceInfo);
				if (((AGInterfaces.UI.ModuleProviders.IViewerProvider)externalShell.Viewer).GetCurrentTSGroupOrDevice() != Guid.Empty && (selSourceInfo != null || dsGroupOrDevice == Guid.Empty))
				{
					selType = SourceModuleInfo.Type.TripsSelector;
				}
			}
			switch (selType)
			{
			case SourceModuleInfo.Type.AutoSelect:
			{
				currentGuid = dsGroupOrDevice;
				if (rebuildNodes)
				{
					Show_GroupParams(SourceModuleInfo.Type.DataBase, ((AGInterfaces.IAutoGRAPHShell)(AGInterfaces.UI.IAutoGRAPHShell)externalShell).Viewer.GetDevPrmsGroupInfoArray(currentGuid, DevPrmsType.Final, ImagesSize.Small), null);
				}
				OnlineInfo finalOnlineInfo = null;
				OnlineInfo[] onlineInfoArray = ((AGInterfaces.UI.ModuleProviders.IViewerProvider)externalShell.Viewer).GetOnlineInfoArray(currentGuid);
				if (onlineInfoArray != null)
				{
					// LastOrDefault takes the end of the ordering. That gives the newest LastUDT;
					// among ties, the lowest sourceType, then the highest binFormatType, then the
					// lowest dataBaseGuid. Two records with equal LastUDT and sourceType 2 and 1
					// order as [2, 1], so type 1 wins.
					finalOnlineInfo = onlineInfoArray.OrderBy((OnlineInfo x) => x.finalFields.LastUDT).ThenByDescending((OnlineInfo x) => x.sourceType).ThenBy((OnlineInfo x) => x.binFormatType)
						.ThenByDescending((OnlineInfo x) => x.dataBaseGuid)
						.LastOrDefault();
				}
				Show_DSGroup_Or_Device_Online(externalShell, finalOnlineInfo);
				break;
			}
			case SourceModuleInfo.Type.TripsSelector:
			{
				currentGuid = ((AGInterfaces.UI.ModuleProviders.IViewerProvider)externalShell.Viewer).GetCurrentTSGroupOrDevice();
				if (rebuildNodes)
				{
					Show_GroupParams(SourceModuleInfo.Type.TripsSelector, ((AGInterfaces.UI.ModuleProviders.IViewerProvider)externalShell.Viewer).GetDevPrmsGroupInfoArray(DevPrmsType.TripsFinal, ImagesSize.Small), ((AGInterfaces.UI.ModuleProviders.IViewerProvider)externalShell.Viewer).GetDevPrmsGroupInfoArray(DevPrmsType.Stage, ImagesSize.Small));
				}
				// Trips path: when a context exists, values for the span are read at once (third
				// argument false), and the background run requests the same span with true. The
				// run starts only while the trips selector is idle. Set_TS_GroupParams then pushes
				// whatever values are available now.
				ReportContext reportContext = prepareData(externalShell);
				if (reportContext != null)
				{
					Tuple<SortedDictionary<string, object>, SortedDictionary<string, AGInterfaces.DevSwitchPrmStatusInfo>> analogOrderedSetsAndDiscreteOrderedSetsNames = ((AGInterfaces.UI.ModuleProviders.IViewerProvider)externalShell.Viewer).GetParams(reportContext.TimeSpan.startDateTime, reportContext.TimeSpan.endDateTime, false, reportContext.Subscription);
					if (analogOrderedSetsAndDiscreteOrderedSetsNames != null)
					{
						lastParams = analogOrderedSetsAndDiscreteOrderedSetsNames.Item1;
						lastStatuses = analogOrderedSetsAndDiscreteOrderedSetsNames.Item2;
					}
				}
				if (!((AGInterfaces.UI.ModuleProviders.IViewerProvider)externalShell.Viewer).TripsSelectorIsBusy())
				{
					Set_TS_Values(externalShell);
				}
				Set_TS_GroupParams(externalShell);
				break;
			}
			case SourceModuleInfo.Type.DataBase:
			{
				currentGuid = ((AGInterfaces.UI.ModuleProviders.IViewerProvider)externalShell.Viewer).GetCurrentDSGroupOrDevice();
				if (rebuildNodes)
				{
					Show_GroupParams(SourceModuleInfo.Type.DataBase, ((AGInterfaces.IAutoGRAPHShell)(AGInterfaces.UI.IAutoGRAPHShell)externalShell).Viewer.GetDevPrmsGroupInfoArray(currentGuid, DevPrmsType.Final, ImagesSize.Small), null);
				}
				OnlineInfo dbOnlineInfo = null;
				OnlineInfo[] onlineInfoArray2 = ((AGInterfaces.UI.ModuleProviders.IViewerProvider)externalShell.Viewer).GetOnlineInfoArray(currentGuid);
				if (onlineInfoArray2 != null)
				{
					// The default SourceType means no type filter; otherwise records must match
					// both the chosen database guid and the type.
					SourceType selSourceType = (SourceType)beiSourceType.EditValue;
					IEnumerable<OnlineInfo> filtered = ((selSourceType == default(SourceType)) ? onlineInfoArray2.Where((OnlineInfo x) => x.dataBaseGuid == selSourceModuleInfo.guid) : onlineInfoArray2.Where((OnlineInfo x) => x.dataBaseGuid == selSourceModuleInfo.guid && x.sourceType == selSourceType));
					dbOnlineInfo = filtered.OrderBy((OnlineInfo x) => x.finalFields.LastUDT).ThenByDescending((OnlineInfo x) => x.sourceType)
						.ThenBy((OnlineInfo x) => x.binFormatType)
						.LastOrDefault();
				}
				Show_DSGroup_Or_Device_Online(externalShell, dbOnlineInfo);
				break;
			}
			}
		}

		/// <summary>
		/// Builds a flat row list in which each row carries a sequential ID from 1 and a parent ID,
		/// 0 for roots. An optional value root, captioned by source type, comes first, then an
		/// optional stage root, then the Source root with its three child rows. The database path
		/// therefore gets two roots, and trips with stage data gets three.
		/// </summary>
		private void Show_GroupParams(SourceModuleInfo.Type sourceType, AGInterfaces.DevPrmsGroupInfo[] devPrmGroupInfoArray, AGInterfaces.DevPrmsGroupInfo[] stageInfoArray)
		{
			List<IndicatorTreeListNode> indicatorTreeListNodeList = new List<IndicatorTreeListNode>();
			int prmIdCounter = 1;
			if (devPrmGroupInfoArray != null)
			{
				int finalGroupNodeID = prmIdCounter;
				indicatorTreeListNodeList.Add(new IndicatorTreeListNode(ShellHost, null, null, null, null, (sourceType == SourceModuleInfo.Type.DataBase) ? str_LastValues : str_CurrentValues, isGroup: true, null, null, str_Error, 0.0, 0.0, prmIdCounter++, 0));
				AddDevPrmsGroupInfoToList(devPrmGroupInfoArray, indicatorTreeListNodeList, ref prmIdCounter, finalGroupNodeID);
			}
			if (stageInfoArray != null)
			{
				int num = prmIdCounter;
				indicatorTreeListNodeList.Add(new IndicatorTreeListNode(ShellHost, null, null, null, null, str_StageFromToZeroPoint, isGroup: true, null, null, str_Error, 0.0, 0.0, prmIdCounter++, 0));
				AddDevPrmsGroupInfoToList(stageInfoArray, indicatorTreeListNodeList, ref prmIdCounter, num);
			}
			int sourceGroupNodeID = prmIdCounter;
			indicatorTreeListNodeList.Add(new IndicatorTreeListNode(ShellHost, null, null, null, null, str_Source, isGroup: true, null, null, str_Error, 0.0, 0.0, prmIdCounter++, 0));
			finalNodesCount = indicatorTreeListNodeList.Count;
			indicatorTreeListNodeList.Add(new IndicatorTreeListNode(ShellHost, null, null, null, null, str_DataBase, isGroup: true, null, null, str_Error, 0.0, 0.0, prmIdCounter++, sourceGroupNodeID));
			indicatorTreeListNodeList.Add(new IndicatorTreeListNode(ShellHost, null, null, null, null, str_SourceType, isGroup: true, null, null, str_Error, 0.0, 0.0, prmIdCounter++, sourceGroupNodeID));
			indicatorTreeListNodeList.Add(new IndicatorTreeListNode(ShellHost, null, null, null, null, str_FileName, isGroup: true, null, null, str_Error, 0.0, 0.0, prmIdCounter++, sourceGroupNodeID));
			// Matching structure keeps the existing tree, including focus and expansion; only
			// values change later.
			if (!CustomTreeListNode.sameList(indicatorTreeListNodeList, lastNodes))
			{
				TreeListNode focusedNode = tlParams.FocusedNode;
				if (focusedNode != null)
				{
					IndicatorTreeListNode indicatorTreeListNode = (IndicatorTreeListNode)tlParams.GetDataRecordByNode(focusedNode);
					if (indicatorTreeListNode != null)
					{
						currPrmDescription = indicatorTreeListNode.Description;
						currGroupName = indicatorTreeListNode.groupName;
						currName = indicatorTreeListNode.name;
					}
				}
				// Assigning DataSource raises NodesReloaded, which records lastNodes and refocuses
				// the remembered row.
				tlParams.Nodes.Clear();
				tlParams.DataSource = indicatorTreeListNodeList;
				if (tlParams.Nodes != null)
				{
					// Restores root expansion by position with the same two- and three-root
					// mapping that tlParams_NodeEvent records; any other root count restores
					// nothing.
					switch (tlParams.Nodes.Count)
					{
					case 2:
						if (FinalNodeExpanded)
						{
							tlParams.Nodes[0].ExpandAll();
						}
						if (SourceNodeExpanded)
						{
							tlParams.Nodes[1].ExpandAll();
						}
						break;
					case 3:
						if (TabularNodeExpanded)
						{
							tlParams.Nodes[0].ExpandAll();
						}
						if (StageNodeExpanded)
						{
							tlParams.Nodes[1].ExpandAll();
						}
						if (SourceNodeExpanded)
						{
							tlParams.Nodes[2].ExpandAll();
						}
						break;
					}
				}
				// Reapplies the favorites filter and view mode to the freshly bound rows.
				UpdateFavoritesVisibility(biFavorites.Checked);
			}
		}

		/// <summary>
		/// Wired to both AfterExpand and AfterCollapse, so each flag follows the root's current
		/// state. Events from non-root nodes match no root and are ignored.
		/// </summary>
		private void tlParams_NodeEvent(object sender, NodeEventArgs e)
		{
			TreeListNodes nodes = tlParams.Nodes;
			if (nodes != null && nodes.Count != 0)
			{
				int num = tlParams.Nodes.Count;
				switch (num)
				{
				case 3:
					if (e.Node == tlParams.Nodes[0])
					{
						TabularNodeExpanded = e.Node.Expanded;
					}
					else if (e.Node == tlParams.Nodes[1])
					{
						StageNodeExpanded = e.Node.Expanded;
					}
					else if (e.Node == tlParams.Nodes[2])
					{
						SourceNodeExpanded = e.Node.Expanded;
					}
					break;
				case 2:
					if (e.Node == tlParams.Nodes[0])
					{
						FinalNodeExpanded = e.Node.Expanded;
					}
					else if (e.Node == tlParams.Nodes[1])
					{
						SourceNodeExpanded = e.Node.Expanded;
					}
					break;
				}
			}
		}

		private void tlParams_NodesReloaded(object sender, EventArgs e)
		{
			List<IndicatorTreeListNode> list = tlParams.DataSource as List<IndicatorTreeListNode>;
			lastNodes = list;
			setSelectedForValues(list);
		}

		/// <summary>
		/// Also empties the favorites panel, since its editors belong to the rows being replaced. A
		/// bare DevPrmInfo becomes a leaf directly under the root; a group becomes a group row
		/// followed by its parameters. For example, with the root at ID 1, a group gets ID 2 and
		/// its two parameters get IDs 3 and 4 with parent 2.
		/// </summary>
		private void AddDevPrmsGroupInfoToList(AGInterfaces.DevPrmsGroupInfo[] devGrpPrm, List<IndicatorTreeListNode> tlList, ref int prmIdCounter, int finalGroupNodeID)
		{
			ClearFavoritesPanel();
			foreach (AGInterfaces.DevPrmsGroupInfo devPrmsGroupInfo in devGrpPrm)
			{
				if (devPrmsGroupInfo is AGInterfaces.DevPrmInfo devPrmInfo)
				{
					IndicatorTreeListNode node = new IndicatorTreeListNode(ShellHost, null, devPrmInfo.name + StringResolver.Decode("", 61096) + devPrmInfo.addValueType.ToString(), devPrmInfo.alias, null, devPrmInfo.caption + arr_columnNameAdd[(int)devPrmInfo.addValueType], isGroup: false, devPrmInfo.format, devPrmInfo.unit, str_Error, devPrmInfo.min, devPrmInfo.max, prmIdCounter++, finalGroupNodeID);
					node.Favorites = favoritesPrmNames.Contains(node.name);
					tlList.Add(node);
					continue;
				}
				int groupNodeID = prmIdCounter;
				tlList.Add(new IndicatorTreeListNode(ShellHost, devPrmsGroupInfo.name, null, null, null, devPrmsGroupInfo.caption, isGroup: true, null, null, str_Error, 0.0, 0.0, prmIdCounter++, finalGroupNodeID));
				foreach (AGInterfaces.DevPrmInfo devPrmInfo2 in devPrmsGroupInfo.devPrmInfoArray)
				{
					IndicatorTreeListNode node2 = new IndicatorTreeListNode(ShellHost, devPrmsGroupInfo.name, devPrmInfo2.name + StringResolver.Decode("", 61096) + devPrmInfo2.addValueType.ToString(), devPrmInfo2.alias, devPrmsGroupInfo.caption, devPrmInfo2.caption + arr_columnNameAdd[(int)devPrmInfo2.addValueType], isGroup: false, devPrmInfo2.format, devPrmInfo2.unit, str_Error, devPrmInfo2.min, devPrmInfo2.max, prmIdCounter++, groupNodeID);
					node2.Favorites = favoritesPrmNames.Contains(node2.name);
					tlList.Add(node2);
				}
			}
		}

		/// <summary>
		/// The controls are copied to an array first, so disposal does not walk the live Items
		/// collection. Every item must be a LayoutControlItem, or the cast throws.
		/// </summary>
		private void ClearFavoritesPanel()
		{
			favoritesRootGroup.BeginUpdate();
			Control[] controls = ((IEnumerable<BaseLayoutItem>)favoritesRootGroup.Items).Select((BaseLayoutItem item) => ((LayoutControlItem)item).Control).ToArray();
			for (int i = 0; i < controls.Length; i++)
			{
				controls[i].Dispose();
			}
			favoritesRootGroup.EndUpdate();
		}

		/// <summary>
		/// Restores focus after a reload by falling back through identities. If the focused
		/// parameter is gone but its group row remains, the group row is focused; if nothing
		/// matches, focus is left as the tree set it.
		/// </summary>
		private void setSelectedForValues(List<IndicatorTreeListNode> nodes)
		{
			IndicatorTreeListNode indicatorTreeListNode = null;
			if (currName != null)
			{
				indicatorTreeListNode = nodes.FirstOrDefault(isCurrNode);
			}
			if (indicatorTreeListNode == null && currGroupName != null)
			{
				indicatorTreeListNode = nodes.FirstOrDefault(isCurrGroupName);
			}
			if (indicatorTreeListNode == null && currPrmDescription != null)
			{
				indicatorTreeListNode = nodes.FirstOrDefault(isPrmDescription);
			}
			if (indicatorTreeListNode != null)
			{
				TreeListNode treeListNode = tlParams.FindNodeByKeyID(indicatorTreeListNode.ID);
				if (treeListNode != null)
				{
					tlParams.FocusedNode = treeListNode;
				}
			}
		}

		/// <summary>
		/// No-op until rows are bound. Passes the viewer's current values and statuses for
		/// ExternalAga2N together with the span values kept in lastParams and lastStatuses.
		/// </summary>
		private void Set_TS_GroupParams(AGInterfaces.IAutoGRAPHShell externalShell)
		{
			if (!(tlParams.DataSource is List<IndicatorTreeListNode> list))
			{
				return;
			}
			setDataForOnline(externalShell, list, ((AGInterfaces.UI.ModuleProviders.IViewerProvider)externalShell.Viewer).GetParams(isDynamic: false, ExternalAga2N), ((AGInterfaces.UI.ModuleProviders.IViewerProvider)externalShell.Viewer).GetStatuses(isDynamic: false, ExternalAga2N), lastParams, lastStatuses, ((AGInterfaces.UI.ModuleProviders.IViewerProvider)externalShell.Viewer).GetSourceInfo());
			tlParams.Refresh();
		}

		/// <summary>
		/// With no online record chosen, every data argument is null. Otherwise the record's last
		/// source info describes the source rows.
		/// </summary>
		private void Show_DSGroup_Or_Device_Online(AGInterfaces.IAutoGRAPHShell externalShell, AGInterfaces.OnlineInfo onlineInfo)
		{
			if (!(tlParams.DataSource is List<IndicatorTreeListNode> rows))
			{
				return;
			}
			if (onlineInfo != null)
			{
				setDataForOnline(externalShell, rows, onlineInfo.finalParams, onlineInfo.finalStatuses, null, null, onlineInfo.sourceInfoArray.LastOrDefault());
			}
			else
			{
				setDataForOnline(externalShell, rows, null, null, null, null, null);
			}
			tlParams.Refresh();
		}

		/// <summary>
		/// Only named favorite rows are mirrored; their editor is found by row name or created on
		/// first use. For a progress-bar row whose value changed by reference, the editor goes
		/// through null so the new assignment counts as a change. All other cases just take
		/// DisplayText.
		/// </summary>
		private void setNeedZeroVal(IndicatorTreeListNode row)
		{
			if (string.IsNullOrWhiteSpace(row.name))
			{
				return;
			}
			if (!favoritesPrmNames.Contains(row.name))
			{
				return;
			}
			LayoutControlItem item = favoritesRootGroup.Items.FindByName(row.name) as LayoutControlItem;
			BaseEdit edit = ((item == null) ? createEditor(row) : ((BaseEdit)item.Control));
			if (row.CanShowAsProgressBar && edit.EditValue != (object)row.Value)
			{
				edit.EditValue = null;
				edit.EditValue = row.Value;
				return;
			}
			edit.Text = row.DisplayText;
		}

		/// <summary>
		/// Progress-bar rows get an editor built from the row's own repository item with its
		/// properties copied. Other rows get a ButtonEdit with its text box hidden, no buttons and
		/// no focus, whose Paint handler draws image values.
		/// </summary>
		private BaseEdit createEditor(IndicatorTreeListNode row)
		{
			BaseEdit test;
			string groupName;
			if (row.CanShowAsProgressBar)
			{
				test = row.CellEditItem.CreateEditor();
				test.Properties.Assign(row.CellEditItem);
			}
			else
			{
				ButtonEdit fakeCtrl = new ButtonEdit
				{
					Properties = 
					{
						TextEditStyle = TextEditStyles.HideTextEditor
					}
				};
				fakeCtrl.Properties.AllowFocused = false;
				fakeCtrl.Properties.Buttons.Clear();
				test = fakeCtrl;
				test.Paint += fakeCtrl_Paint;
			}
			test.Name = row.name;
			// Shows the row's DisplayText for every value except an exact empty string; a null
			// value also gets DisplayText.
			test.CustomDisplayText += delegate(object se, CustomDisplayTextEventArgs customArgs)
			{
				if (customArgs.Value as string != string.Empty)
				{
					customArgs.DisplayText = row.DisplayText;
				}
			};
			favoritesRootGroup.BeginUpdate();
			// Pins the editor to its current size so the flow layout cannot stretch or shrink it.
			test.MaximumSize = (test.MinimumSize = test.Size);
			test.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
			groupName = ((string.IsNullOrWhiteSpace(row.groupDescription) ? string.Empty : (row.groupDescription + StringResolver.Decode("", 57900))) + row.Description + StringResolver.Decode("", 58547));
			// The layout item gets the row name so setNeedZeroVal and riFavorites_CheckedChanged
			// can find it later with FindByName.
			LayoutControlItem newItem = favoritesRootGroup.AddItem(groupName, test);
			newItem.Name = row.name;
			newItem.TextVisible = true;
			newItem.SizeConstraintsType = SizeConstraintsType.Default;
			favoritesRootGroup.EndUpdate();
			return test;
		}

		private void fakeCtrl_Paint(object sender, PaintEventArgs e)
		{
			Image image = ((ButtonEdit)sender).EditValue as Image;
			if (image != null)
			{
				DrawImage(image, e.Graphics, e.ClipRectangle);
			}
		}

		/// <summary>
		/// Right-aligns the image with a 2-pixel margin and centres it vertically. A fitting image
		/// is drawn unscaled. A larger one is scaled to fit with its aspect ratio kept, and the
		/// cross products decide which side limits. For a 40x20 image in a 30x30 rectangle, 1200 is
		/// not less than 600, so it is drawn 30x15 at top+7. A 20x40 image gives 600 &lt; 1200 and
		/// is drawn 15x30.
		/// </summary>
		private static void DrawImage(Image img, Graphics paintGraphics, Rectangle contentRect)
		{
			int contentWidth;
			int contentHeight;
			if (img.Width <= contentRect.Width && img.Height <= contentRect.Height)
			{
				paintGraphics.DrawImageUnscaledAndClipped(img, new Rectangle(contentRect.Right - img.Width - 2, contentRect.Top + (contentRect.Height - img.Height) / 2, img.Width, img.Height));
				return;
			}
			if (img.Width * contentRect.Height < contentRect.Width * img.Height)
			{
				contentWidth = (int)Math.Round((double)(contentRect.Height * img.Width) / (double)img.Height, MidpointRounding.AwayFromZero);
				contentHeight = contentRect.Height;
			}
			else
			{
				contentWidth = contentRect.Width;
				contentHeight = (int)Math.Round((double)(contentRect.Width * img.Height) / (double)img.Width, MidpointRounding.AwayFromZero);
			}
			paintGraphics.DrawImage(img, contentRect.Right - contentWidth - 2, contentRect.Top + (contentRect.Height - contentHeight) / 2, contentWidth, contentHeight);
		}

		private void tlParams_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				TreeList control = (TreeList)sender;
				pContextMenu.ShowPopup(((Control)control).PointToScreen(e.Location));
			}
		}

		/// <summary>
		/// Syncs the check mark with the toolbar, since settings can also change the toolbar's
		/// visibility.
		/// </summary>
		private void pContextMenu_Popup(object sender, EventArgs e)
		{
			biShowMenu.Checked = barToolBar.Visible;
		}

		private void biShowMenu_ItemClick(object sender, ItemClickEventArgs e)
		{
			barToolBar.Visible = !barToolBar.Visible;
		}

		/// <summary>
		/// Wired to CheckedChanged. It mirrors the state into biFlow, and the equality checks stop
		/// the two handlers from bouncing. It then filters the tree and runs a rebuilding refresh.
		/// </summary>
		private void biFavorites_ItemClick(object sender, ItemClickEventArgs e)
		{
			BarCheckItem ctrl = (BarCheckItem)sender;
			if (biFlow.Checked != ctrl.Checked)
			{
				biFlow.Checked = ctrl.Checked;
			}
			UpdateFavoritesVisibility(ctrl.Checked);
			RefreshSource(ShellHost, SourceChangeType.SettingsChanged_OnlyThisPanel);
		}

		private void biFlow_ItemClick(object sender, ItemClickEventArgs e)
		{
			BarCheckItem barCheckItem = (BarCheckItem)sender;
			if (biFavorites.Checked != barCheckItem.Checked)
			{
				biFavorites.Checked = barCheckItem.Checked;
			}
		}

		/// <summary>
		/// The check box is an in-place editor, so its parent is the tree and the focused node is
		/// the row being edited. Unchecking also disposes the row's panel editor. PostEditor
		/// commits the value to the row.
		/// </summary>
		private void riFavorites_CheckedChanged(object sender, EventArgs e)
		{
			CheckEdit checkEdit = (CheckEdit)sender;
			TreeList treeList = (TreeList)((Control)checkEdit).Parent;
			IndicatorTreeListNode nodeData = (IndicatorTreeListNode)treeList.GetDataRecordByNode(treeList.FocusedNode);
			if (string.IsNullOrWhiteSpace(nodeData.name))
			{
				return;
			}
			if (checkEdit.Checked)
			{
				favoritesPrmNames.Add(nodeData.name);
			}
			else
			{
				favoritesPrmNames.Remove(nodeData.name);
				favoritesRootGroup.BeginUpdate();
				LayoutControlItem obj = (LayoutControlItem)favoritesRootGroup.Items.FindByName(nodeData.name);
				if (obj != null)
				{
					obj.Control.Dispose();
				}
				favoritesRootGroup.EndUpdate();
			}
			treeList.PostEditor();
		}

		/// <summary>
		/// Snapshot for settings; the HashSet gives no guaranteed order.
		/// </summary>
		internal string[] GetFavoriteNames()
		{
			return favoritesPrmNames.ToArray();
		}

		/// <summary>
		/// Clears focus while rows are hidden, then restores it to the same node if still visible,
		/// or else to the next or previous visible node, and scrolls to it. The flow-mode item is
		/// offered only in favorites mode. The panel replaces the tree only when both favorites and
		/// flow mode are on, and the star column is hidden in favorites mode.
		/// </summary>
		internal void UpdateFavoritesVisibility(bool favorites)
		{
			TreeListNode focused = tlParams.FocusedNode;
			tlParams.FocusedNode = null;
			tlParams.BeginUpdate();
			SetToTreeList(favorites, tlParams.Nodes);
			tlParams.EndUpdate();
			tlParams.BeginUpdate();
			SetToTreeList(favorites, tlParams.Nodes);
			tlParams.EndUpdate();
			if (focused != null)
			{
				if (focused.Visible)
				{
					tlParams.FocusedNode = focused;
				}
				else
				{
					TreeListNode treeListNode = focused.NextVisibleNode ?? focused.PrevVisibleNode;
					if (treeListNode != null)
					{
						tlParams.FocusedNode = treeListNode;
					}
				}
			}
			tlParams.MakeNodeVisible(tlParams.FocusedNode);
			bcbEnableFlowMode.Visibility = (favorites ? BarItemVisibility.Always : BarItemVisibility.Never);
			SetTableOrFavoritesVisible(favorites && bcbEnableFlowMode.Checked);
			tlFavorites.Visible = !favorites;
		}

		/// <summary>
		/// Returns whether any favorite lies under the given nodes. A leaf is shown if it is a
		/// favorite, or else only when filtering is off. A parent is shown if it has a favorite
		/// below it, or else only when filtering is off. With filtering on, the Source rows have no
		/// name, so the Source root is hidden too; with filtering off, every node is shown.
		/// </summary>
		private bool SetToTreeList(bool visible, TreeListNodes n)
		{
			bool visibles = false;
			foreach (TreeListNode treeListNode in n)
			{
				if (treeListNode.HasChildren)
				{
					if (SetToTreeList(visible, treeListNode.Nodes))
					{
						visibles = (treeListNode.Visible = true);
					}
					else
					{
						treeListNode.Visible = !visible;
					}
					continue;
				}
				IndicatorTreeListNode row = (IndicatorTreeListNode)tlParams.GetDataRecordByNode(treeListNode);
				if (!string.IsNullOrWhiteSpace(row.name) && favoritesPrmNames.Contains(row.name))
				{
					visibles = (treeListNode.Visible = true);
				}
				else
				{
					treeListNode.Visible = !visible;
				}
			}
			return visibles;
		}

		/// <summary>
		/// Makes the popup as wide as the editor.
		/// </summary>
		private void riCmbxSourceType_QueryPopUp(object sender, CancelEventArgs e)
		{
			LookUpEdit lookUpEdit = (LookUpEdit)sender;
			lookUpEdit.Properties.PopupFormWidth = ((Control)lookUpEdit).Width;
		}

		private void rileiSource_QueryPopUp(object sender, CancelEventArgs e)
		{
			LookUpEdit lookUpEdit = (LookUpEdit)sender;
			lookUpEdit.Properties.PopupFormWidth = ((Control)lookUpEdit).Width;
		}

		private void favoritesPanel_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				LayoutControl control = (LayoutControl)sender;
				pContextMenu.ShowPopup(((Control)control).PointToScreen(e.Location));
			}
		}

		private void bcbEnableFlowMode_ItemClick(object sender, ItemClickEventArgs e)
		{
			BarCheckItem cbxItem = (BarCheckItem)e.Item;
			SetTableOrFavoritesVisible(cbxItem.Checked);
			UpdateFavoritesVisibility(biFavorites.Checked);
		}

		/// <summary>
		/// Exactly one of the tree and the favorites panel is visible.
		/// </summary>
		private void SetTableOrFavoritesVisible(bool value)
		{
			tlParams.Visible = !value;
			favoritesPanel.Visible = value;
		}

		/// <summary>
		/// A busy worker is cancelled and flagged rather than restarted here, because
		/// RunWorkerAsync cannot run while busy; the completion handler restarts it.
		/// </summary>
		private void Set_TS_Values(AGInterfaces.IAutoGRAPHShell externalShell)
		{
			if (worker.IsBusy)
			{
				ExternalDSGroupOrDeviceRebuild = true;
				worker.CancelAsync();
			}
			else
			{
				buildAndSetData(externalShell);
			}
		}

		/// <summary>
		/// Reached only while the worker is idle. It does nothing after a stop, and it restores the
		/// cursor when no run was started because there was no context.
		/// </summary>
		private void buildAndSetData(AGInterfaces.IAutoGRAPHShell externalShell)
		{
			ExternalDSGroupOrDeviceRebuild = false;
			if (workStopped)
			{
				return;
			}
			ReportContext data = prepareData(externalShell);
			if (data != null)
			{
				worker.RunWorkerAsync(data);
			}
			if (!worker.IsBusy)
			{
				base.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Returns null when the viewer has no trips group or device, no source info, or an empty
		/// selected span. The context also carries ExternalAga2N.
		/// </summary>
		private ReportContext prepareData(AGInterfaces.IAutoGRAPHShell externalShell)
		{
			Guid newTsGroupOrDevice = ((AGInterfaces.UI.ModuleProviders.IViewerProvider)externalShell.Viewer).GetCurrentTSGroupOrDevice(out SourceInfo tsSourceInfo);
			if (newTsGroupOrDevice == Guid.Empty || tsSourceInfo == null)
			{
				return null;
			}
			ReportTimeSpan reportTimeSpanForUDT = ((AGInterfaces.UI.ModuleProviders.IViewerProvider)externalShell.Viewer).GetSelectedUDT();
			if (reportTimeSpanForUDT == ReportTimeSpan.Empty)
			{
				return null;
			}
			return new ReportContext(externalShell, newTsGroupOrDevice, tsSourceInfo, reportTimeSpanForUDT, ExternalAga2N);
		}

		/// <summary>
		/// Runs on the worker thread. The 200 ms pause lets a quick follow-up request cancel this
		/// run before the fetch. ReportProgress switches the cursor on the UI thread. A run is
		/// marked cancelled only after a stop; otherwise it still returns its context so the
		/// completion handler can restart.
		/// </summary>
		private void worker_DoWork(object sender, DoWorkEventArgs e)
		{
			BackgroundWorkerWithToken exWorker = (BackgroundWorkerWithToken)sender;
			ReportContext data = (ReportContext)e.Argument;
			Thread.Sleep(200);
			if (!exWorker.CancellationToken.IsCancellationRequested)
			{
				exWorker.ReportProgress(0);
				Tuple<SortedDictionary<string, object>, SortedDictionary<string, AGInterfaces.DevSwitchPrmStatusInfo>> analogOrderedHistorysAndDiscreteOrderedSetsNames = ((AGInterfaces.UI.ModuleProviders.IViewerProvider)data.Shell.Viewer).GetParams(data.TimeSpan.startDateTime, data.TimeSpan.endDateTime, true, data.Subscription);
				if (analogOrderedHistorysAndDiscreteOrderedSetsNames != null)
				{
					data.Values = analogOrderedHistorysAndDiscreteOrderedSetsNames.Item1;
					data.DevSwitches = analogOrderedHistorysAndDiscreteOrderedSetsNames.Item2;
				}
			}
			if (exWorker.CancellationToken.IsCancellationRequested && workStopped)
			{
				e.Cancel = true;
			}
			e.Result = data;
		}

		private void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			base.Cursor = Cursors.AppStarting;
		}

		/// <summary>
		/// Ignores cancelled runs, restarts if a newer request arrived, and otherwise applies the
		/// result only if a fresh context has the same session, the same span and a compatible
		/// source. A mismatched result is dropped.
		/// </summary>
		private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			if (e.Cancelled)
			{
				return;
			}
			ReportContext data = (ReportContext)e.Result;
			AGInterfaces.IAutoGRAPHShell externalShell = data.Shell;
			if (ExternalDSGroupOrDeviceRebuild)
			{
				buildAndSetData(externalShell);
				return;
			}
			ReportContext newData = prepareData(externalShell);
			if (newData != null && newData.SessionId == data.SessionId && newData.TimeSpan == data.TimeSpan && SourceInfo.CanRestorePosition(newData.Source, data.Source))
			{
				lastParams = data.Values;
				lastStatuses = data.DevSwitches;
				Set_TS_GroupParams(externalShell);
			}
			base.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Disposes the designer container along with the control.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer setup. The tree and the favorites panel both fill the client area, and
		/// SetTableOrFavoritesVisible decides which one shows. beiSourceType's EditValueChanged
		/// also goes to beiSourceChoice_EditValueChanged, and the three check items fire their
		/// handlers on CheckedChanged. The favorites group uses flow layout, and the toolbar starts
		/// hidden.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.riPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.tlParams = new DevExpress.XtraTreeList.TreeList();
            this.tlcDescription = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcSelectOnGraph = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcColor = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlFavorites = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.riFavorites = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barToolBar = new DevExpress.XtraBars.Bar();
            this.beiSourceChoice = new DevExpress.XtraBars.BarEditItem();
            this.rileiSource = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.beiSourceType = new DevExpress.XtraBars.BarEditItem();
            this.riCmbxSourceType = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.biFavorites = new DevExpress.XtraBars.BarCheckItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.biShowMenu = new DevExpress.XtraBars.BarCheckItem();
            this.biFlow = new DevExpress.XtraBars.BarCheckItem();
            this.bcbEnableFlowMode = new DevExpress.XtraBars.BarCheckItem();
            this.pContextMenu = new DevExpress.XtraBars.PopupMenu();
            this.favoritesPanel = new DevExpress.XtraLayout.LayoutControl();
            this.layoutRootGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.favoritesRootGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.worker = new AGInterfaces.UI.BackgroundWorkerWithToken();
            ((System.ComponentModel.ISupportInitialize)(this.riPictureEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tlParams)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riFavorites)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rileiSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riCmbxSourceType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pContextMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.favoritesPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutRootGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.favoritesRootGroup)).BeginInit();
            this.SuspendLayout();
            // 
            // riPictureEdit1
            // 
            this.riPictureEdit1.Name = "riPictureEdit1";
            this.riPictureEdit1.NullText = "---";
            this.riPictureEdit1.ZoomAccelerationFactor = 1D;
            // 
            // tlParams
            // 
            this.tlParams.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tlParams.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcDescription,
            this.tlcSelectOnGraph,
            this.tlcColor,
            this.tlFavorites});
            this.tlParams.Cursor = System.Windows.Forms.Cursors.Default;
            this.tlParams.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlParams.Location = new System.Drawing.Point(0, 31);
            this.tlParams.Name = "tlParams";
            this.tlParams.OptionsMenu.EnableColumnMenu = false;
            this.tlParams.OptionsMenu.EnableFooterMenu = false;
            this.tlParams.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.tlParams.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            this.tlParams.OptionsView.ShowHorzLines = false;
            this.tlParams.OptionsView.ShowIndicator = false;
            this.tlParams.OptionsView.ShowVertLines = false;
            this.tlParams.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.riFavorites});
            this.tlParams.Size = new System.Drawing.Size(491, 119);
            this.tlParams.TabIndex = 1;
            this.tlParams.CustomNodeCellEdit += new DevExpress.XtraTreeList.GetCustomNodeCellEditEventHandler(this.tlParams_CustomNodeCellEdit);
            this.tlParams.AfterExpand += new DevExpress.XtraTreeList.NodeEventHandler(this.tlParams_NodeEvent);
            this.tlParams.AfterCollapse += new DevExpress.XtraTreeList.NodeEventHandler(this.tlParams_NodeEvent);
            this.tlParams.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.tlParams_CustomDrawNodeCell);
            this.tlParams.NodesReloaded += new System.EventHandler(this.tlParams_NodesReloaded);
            this.tlParams.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tlParams_MouseUp);
            // 
            // tlcDescription
            // 
            this.tlcDescription.AppearanceHeader.Options.UseTextOptions = true;
            this.tlcDescription.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.tlcDescription.Caption = "Название";
            this.tlcDescription.FieldName = "Description";
            this.tlcDescription.MinWidth = 32;
            this.tlcDescription.Name = "tlcDescription";
            this.tlcDescription.OptionsColumn.AllowEdit = false;
            this.tlcDescription.OptionsColumn.AllowMove = false;
            this.tlcDescription.OptionsColumn.AllowSort = false;
            this.tlcDescription.OptionsFilter.AllowAutoFilter = false;
            this.tlcDescription.OptionsFilter.AllowFilter = false;
            this.tlcDescription.Visible = true;
            this.tlcDescription.VisibleIndex = 0;
            this.tlcDescription.Width = 32;
            // 
            // tlcSelectOnGraph
            // 
            this.tlcSelectOnGraph.AppearanceCell.Options.UseTextOptions = true;
            this.tlcSelectOnGraph.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.tlcSelectOnGraph.AppearanceHeader.Options.UseTextOptions = true;
            this.tlcSelectOnGraph.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.tlcSelectOnGraph.Caption = StringResolver.Decode("", 57354);
            this.tlcSelectOnGraph.FieldName = StringResolver.Decode("", 57354);
            this.tlcSelectOnGraph.Name = StringResolver.Decode("", 63709);
            this.tlcSelectOnGraph.OptionsColumn.AllowEdit = false;
            this.tlcSelectOnGraph.OptionsColumn.AllowMove = false;
            this.tlcSelectOnGraph.OptionsColumn.AllowSize = false;
            this.tlcSelectOnGraph.OptionsColumn.AllowSort = false;
            this.tlcSelectOnGraph.OptionsFilter.AllowAutoFilter = false;
            this.tlcSelectOnGraph.OptionsFilter.AllowFilter = false;
            this.tlcSelectOnGraph.Visible = true;
            this.tlcSelectOnGraph.VisibleIndex = 2;
            // 
            // tlcColor
            // 
            this.tlcColor.AppearanceHeader.Options.UseTextOptions = true;
            this.tlcColor.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.tlcColor.Caption = "Значение";
            this.tlcColor.ColumnEdit = this.riPictureEdit1;
            this.tlcColor.FieldName = "Value";
            this.tlcColor.Name = "tlcColor";
            this.tlcColor.OptionsColumn.AllowEdit = false;
            this.tlcColor.OptionsColumn.AllowMove = false;
            this.tlcColor.OptionsColumn.AllowSort = false;
            this.tlcColor.OptionsColumn.FixedWidth = true;
            this.tlcColor.OptionsFilter.AllowAutoFilter = false;
            this.tlcColor.OptionsFilter.AllowFilter = false;
            this.tlcColor.Visible = true;
            this.tlcColor.VisibleIndex = 1;
            this.tlcColor.Width = 52;
            // 
            // tlFavorites
            // 
            this.tlFavorites.FieldName = StringResolver.Decode("", 61651);
            this.tlFavorites.Name = "tlFavorites";
            this.tlFavorites.OptionsColumn.AllowMove = false;
            this.tlFavorites.OptionsColumn.AllowSize = false;
            this.tlFavorites.OptionsColumn.AllowSort = false;
            this.tlFavorites.OptionsColumn.FixedWidth = true;
            this.tlFavorites.OptionsFilter.AllowAutoFilter = false;
            this.tlFavorites.OptionsFilter.AllowFilter = false;
            this.tlFavorites.Visible = true;
            this.tlFavorites.VisibleIndex = 3;
            this.tlFavorites.Width = 20;
            // 
            // riFavorites
            // 
            this.riFavorites.AutoHeight = false;
            this.riFavorites.Caption = "";
            this.riFavorites.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
            this.riFavorites.Name = "riFavorites";
            this.riFavorites.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.riFavorites.PictureChecked = global::AutoGRAPHShell.UI.Properties.Resources.Star_16x16_img2178481;
            this.riFavorites.PictureGrayed = global::AutoGRAPHShell.UI.Properties.Resources.Star_16x16_img2178513;
            this.riFavorites.PictureUnchecked = global::AutoGRAPHShell.UI.Properties.Resources.Star_16x16_img2178491;
            this.riFavorites.CheckedChanged += new System.EventHandler(this.riFavorites_CheckedChanged);
            // 
            // barManager1
            // 
            this.barManager1.AllowShowToolbarsPopup = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.barToolBar});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.beiSourceChoice,
            this.beiSourceType,
            this.biShowMenu,
            this.biFavorites,
            this.biFlow,
            this.bcbEnableFlowMode});
            this.barManager1.MaxItemId = 42;
            this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.rileiSource,
            this.riCmbxSourceType});
            // 
            // barToolBar
            // 
            this.barToolBar.BarName = "Tools";
            this.barToolBar.DockCol = 0;
            this.barToolBar.DockRow = 0;
            this.barToolBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.barToolBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.beiSourceChoice),
            new DevExpress.XtraBars.LinkPersistInfo(this.beiSourceType),
            new DevExpress.XtraBars.LinkPersistInfo(this.biFavorites)});
            this.barToolBar.OptionsBar.AllowQuickCustomization = false;
            this.barToolBar.OptionsBar.DisableCustomization = true;
            this.barToolBar.OptionsBar.DrawDragBorder = false;
            this.barToolBar.OptionsBar.UseWholeRow = true;
            this.barToolBar.Text = "Tools";
            this.barToolBar.Visible = false;
            // 
            // beiSourceChoice
            // 
            this.beiSourceChoice.Caption = "Источник";
            this.beiSourceChoice.Edit = this.rileiSource;
            this.beiSourceChoice.EditWidth = 200;
            this.beiSourceChoice.Id = 15;
            this.beiSourceChoice.Name = "beiSourceChoice";
            this.beiSourceChoice.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.beiSourceChoice.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.beiSourceChoice.EditValueChanged += new System.EventHandler(this.beiSourceChoice_EditValueChanged);
            // 
            // rileiSource
            // 
            this.rileiSource.AutoHeight = false;
            this.rileiSource.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.rileiSource.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value", "Value")});
            this.rileiSource.DisplayMember = "Value";
            this.rileiSource.Name = "rileiSource";
            this.rileiSource.NullText = "";
            this.rileiSource.PopupFormMinSize = new System.Drawing.Size(20, 20);
            this.rileiSource.ShowFooter = false;
            this.rileiSource.ShowHeader = false;
            this.rileiSource.ValueMember = "Key";
            this.rileiSource.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.rileiSource_QueryPopUp);
            // 
            // beiSourceType
            // 
            this.beiSourceType.Caption = "Тип";
            this.beiSourceType.Edit = this.riCmbxSourceType;
            this.beiSourceType.EditWidth = 64;
            this.beiSourceType.Id = 18;
            this.beiSourceType.Name = "beiSourceType";
            this.beiSourceType.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.beiSourceType.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.beiSourceType.EditValueChanged += new System.EventHandler(this.beiSourceChoice_EditValueChanged);
            // 
            // riCmbxSourceType
            // 
            this.riCmbxSourceType.AutoHeight = false;
            this.riCmbxSourceType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.riCmbxSourceType.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value", "Type")});
            this.riCmbxSourceType.DisplayMember = "Value";
            this.riCmbxSourceType.Name = "riCmbxSourceType";
            this.riCmbxSourceType.NullText = "";
            this.riCmbxSourceType.PopupFormMinSize = new System.Drawing.Size(20, 20);
            this.riCmbxSourceType.ShowFooter = false;
            this.riCmbxSourceType.ShowHeader = false;
            this.riCmbxSourceType.ValueMember = "Key";
            this.riCmbxSourceType.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.riCmbxSourceType_QueryPopUp);
            // 
            // biFavorites
            // 
            this.biFavorites.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.biFavorites.Id = 37;
            this.biFavorites.ImageOptions.Image = global::AutoGRAPHShell.UI.Properties.Resources.Star_16x16_img2178481;
            this.biFavorites.Name = "biFavorites";
            this.biFavorites.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.biFavorites_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new System.Drawing.Size(491, 31);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 150);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new System.Drawing.Size(491, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 31);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 119);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(491, 31);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 119);
            // 
            // biShowMenu
            // 
            this.biShowMenu.Caption = "Trips Selector";
            this.biShowMenu.Id = 36;
            this.biShowMenu.Name = "biShowMenu";
            this.biShowMenu.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biShowMenu_ItemClick);
            // 
            // biFlow
            // 
            this.biFlow.Caption = "Режим";
            this.biFlow.Id = 40;
            this.biFlow.Name = "biFlow";
            this.biFlow.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.biFlow_ItemClick);
            // 
            // bcbEnableFlowMode
            // 
            this.bcbEnableFlowMode.Caption = "worker.RunWorkerAsync ( )";
            this.bcbEnableFlowMode.Id = 41;
            this.bcbEnableFlowMode.Name = "bcbEnableFlowMode";
            this.bcbEnableFlowMode.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bcbEnableFlowMode_ItemClick);
            // 
            // pContextMenu
            // 
            this.pContextMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.biShowMenu),
            new DevExpress.XtraBars.LinkPersistInfo(this.biFlow),
            new DevExpress.XtraBars.LinkPersistInfo(this.bcbEnableFlowMode)});
            this.pContextMenu.Manager = this.barManager1;
            this.pContextMenu.Name = "pContextMenu";
            this.pContextMenu.Popup += new System.EventHandler(this.pContextMenu_Popup);
            // 
            // favoritesPanel
            // 
            this.favoritesPanel.AllowCustomization = false;
            this.favoritesPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.favoritesPanel.Location = new System.Drawing.Point(0, 31);
            this.favoritesPanel.Name = "favoritesPanel";
            this.favoritesPanel.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(174, 316, 250, 350);
            this.favoritesPanel.Root = this.layoutRootGroup;
            this.favoritesPanel.Size = new System.Drawing.Size(491, 119);
            this.favoritesPanel.TabIndex = 6;
            this.favoritesPanel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.favoritesPanel_MouseUp);
            // 
            // layoutRootGroup
            // 
            this.layoutRootGroup.AllowCustomizeChildren = false;
            this.layoutRootGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutRootGroup.GroupBordersVisible = false;
            this.layoutRootGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.favoritesRootGroup});
            this.layoutRootGroup.Location = new System.Drawing.Point(0, 0);
            this.layoutRootGroup.Name = "layoutRootGroup";
            this.layoutRootGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutRootGroup.Size = new System.Drawing.Size(491, 119);
            this.layoutRootGroup.TextVisible = false;
            // 
            // favoritesRootGroup
            // 
            this.favoritesRootGroup.AllowCustomizeChildren = false;
            this.favoritesRootGroup.GroupBordersVisible = false;
            this.favoritesRootGroup.LayoutMode = DevExpress.XtraLayout.Utils.LayoutMode.Flow;
            this.favoritesRootGroup.Location = new System.Drawing.Point(0, 0);
            this.favoritesRootGroup.Name = "favoritesRootGroup";
            this.favoritesRootGroup.Size = new System.Drawing.Size(491, 119);
            this.favoritesRootGroup.Text = "favoritesRootGroup";
            this.favoritesRootGroup.TextVisible = false;
            // 
            // worker
            // 
            this.worker.WorkerReportsProgress = true;
            this.worker.WorkerSupportsCancellation = true;
            this.worker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.worker_DoWork);
            this.worker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.worker_ProgressChanged);
            this.worker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.worker_RunWorkerCompleted);
            // 
            // ValuesIndicatorPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.tlParams);
            this.Controls.Add(this.favoritesPanel);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "ValuesIndicatorPanel";
            this.Size = new System.Drawing.Size(491, 150);
            this.Text = "Значения";
            this.SetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.ValuesIndicatorPanel_SetControlSettings);
            this.GetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.ValuesIndicatorPanel_GetControlSettings);
            this.Load += new System.EventHandler(this.ValuesIndicatorPanel_Load);
            ((System.ComponentModel.ISupportInitialize)(this.riPictureEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tlParams)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riFavorites)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rileiSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riCmbxSourceType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pContextMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.favoritesPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutRootGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.favoritesRootGroup)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

		/// <summary>
		/// Matches parameter rows only, by full name including the value-type suffix.
		/// </summary>
		private bool isCurrNode(IndicatorTreeListNode item)
		{
			if (!item.isGroup)
			{
				return item.name == currName;
			}
			return false;
		}

		/// <summary>
		/// Matches group rows only.
		/// </summary>
		private bool isCurrGroupName(IndicatorTreeListNode item)
		{
			if (item.isGroup)
			{
				return item.groupName == currGroupName;
			}
			return false;
		}

		/// <summary>
		/// Matches any row by caption, as the last fallback.
		/// </summary>
		private bool isPrmDescription(IndicatorTreeListNode item)
		{
			return item.Description == currPrmDescription;
		}
	}
}
