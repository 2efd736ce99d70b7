/*
 * Hosts a DevExpress TreeList that lists chart parameters, alone or grouped under a device, with
 * check marks that decide which graphs are visible. RefreshCharts pulls chart info from
 * ShellService.Viewer and rebuilds the name-keyed lookup. When the group or device changes, or on
 * reset, it also rebuilds the visibility entries and refills the tree. Search terms and the
 * selected-name set then decide which nodes stay visible. Check changes from a single row, a group
 * row or UncheckAll update VisibilityInfo.check, recompute the group header state and raise
 * CheckedItemsChanged with the affected names. ShellService must be assigned before RefreshCharts
 * runs.
 */
using AGInterfaces;
using AGInterfaces.Extenders;
using AGInterfaces.UI.ModuleProviders;
using AutoGRAPHCharts.UI.Properties;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using MsgPack.Serialization;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using ImageCollection = DevExpress.Utils.ImageCollection;

namespace AutoGRAPHCharts.UI
{
	/// <summary>
	/// Панель параметров.
	/// </summary>
	public partial class ParamsTreeList : UserControl
	{
		#region Реализация событий

		/// <summary>
		/// Событие по изменению состояния параметров отображения.
		/// </summary>
		internal event CheckChangedHandler CheckedItemsChanged;

		/// <summary>
		/// Онаружение изменения состояния параметров.
		/// </summary>
		/// <param name="names">Наименования параметров графика, состояние видимости которых изменилось.</param>
		/// <param name="check">Новое состояние видимости.</param>
		internal delegate void CheckChangedHandler(string[] names, bool check);

		#endregion

		/// <summary>
		/// Интерфейс автографа.
		/// </summary>
		internal IAutoGRAPHShell ShellService;

		/// <summary>
		/// Признак скрытия столбца флажков.
		/// </summary>
		private bool checkColumnHidden;

		/// <summary>
		/// Использование градиентной заливки при отрисовке цветов состояний.
		/// </summary>
		internal bool UseGradient = true;

		/// <summary>
		/// Фильтр отображаемых параметров по типу графика.
		/// </summary>
		internal ViewOptions viewOptions = ViewOptions.NotAnalog | ViewOptions.Analog;

		/// <summary>
		/// Список состояний видимости параметров
		/// </summary>
		private readonly List<VisibilityInfo> visibilityInfos = new List<VisibilityInfo>() { };
		/// <summary>
		/// Объект для хранения состояния отображения групп параметров (устройств) для последующего восстановления. 
		/// </summary>
		internal VisibilitySettingStore VisibilityStore
		{
			get
			{
				return visibilityStore;
			}
		}
		private readonly VisibilitySettingStore visibilityStore = new VisibilitySettingStore(500);

		/// <summary>
		/// Словарь параметров, отображаемых на графике - сгруппирован по наименованию.
		/// </summary>
		private readonly Dictionary<string, DevPrmChartInfo> chartInfoByName = new Dictionary<string, DevPrmChartInfo>();
		/// <summary>
		/// Множество наименований выбранных параметров.
		/// </summary>
		private readonly HashSet<string> selectedNames = new HashSet<string>();

		/// <summary>
		/// Текущее состояние информации о графиках для отображения в панели.
		/// </summary>
		private DevPrmsGroupChartInfo[] currentCharts;

		/// <summary>
		/// Публичный GUID, соответствующий группе ТУ/ТС или устройству, с которым текущий список параметров связан.
		/// </summary>
		internal Guid CurrentGroupId
		{
			get
			{
				return currentGroupId;
			}
			set
			{
				// RefreshCharts compares the viewer's current group against this value, so
				// assigning it decides whether the next refresh rebuilds the tree.
				currentGroupId = value;
			}
		}
		private Guid currentGroupId;

		/// <summary>
		/// Булево значение флага, определяющего возможность отображения флажков в узлах.
		/// </summary>
		internal bool ShowCheckBoxes
		{
			get
			{
				return showCheckBoxes;
			}
			set
			{
				// Only OnLoad copies this into the tree's ShowCheckBoxes option, and OnLoad runs
				// once, so a change after loading does not reach the tree's own check boxes.
				// OnFocusedNodeChanged still reads the live value.
				showCheckBoxes = value;
			}
		}
		private bool showCheckBoxes;

		/// <summary>
		/// Максимальное количество цветов, отображаемых для одного графика.
		/// </summary>
		private const int NumberOfColorsPerGraph = 100;

		/// <summary>
		/// Сериализатор массива информации о графиках.
		/// </summary>
		private static readonly MessagePackSerializer<DevPrmsGroupChartInfo[]> chartsSerializer = MessagePackSerializer.Get<DevPrmsGroupChartInfo[]>();

		/// <summary>
		/// Массив символов, являющихся разделителями строк поиска.
		/// </summary>
		private static readonly char[] searchSeparators = new char[] { ' ', '\t' };
		/// <summary>
		/// Массив строк, представляющих критерии поиска.
		/// </summary>
		private string[] searchTerms = new string[0];

		/// <summary>
		/// Конструктор.
		/// </summary>
		public ParamsTreeList()
		{
			InitializeComponent();

			// The palette feeds row colours, selection colours and the dark-background icon
			// choice, so any drawing needs it. InitPalette can be called again to rebuild it from
			// the current look and feel.
			if (!DesignMode)
				InitPalette();
		}

		/// <summary>
		/// Инициализация стилей.
		/// </summary>
		internal void InitPalette()
		{
			palette = new ChartSkinColors(treeList.LookAndFeel, Color.Empty);
		}

		/// <summary>
		/// Свернуть/развернуть всё
		/// </summary>
		internal void ToggleExpandAll()
		{
			// Only top-level nodes are inspected: if any one of them is expanded the whole tree
			// collapses, otherwise everything expands.
			if (treeList.Nodes.Any(x => x.Expanded))
				treeList.CollapseAll();
			else
				treeList.ExpandAll();
		}

		/// <summary>
		/// Получение массива выбранных параметров.
		/// </summary>
		internal string[] GetSelectedNames()
		{
			return selectedNames.ToArray();
		}

		/// <summary>
		/// Задание выбранных параметров.
		/// </summary>
		internal void SetSelectedNames(string[] names)
		{
			// The set is replaced, not extended, and repeated names collapse into one entry.
			// Visibility only changes on the next search or check-column refresh.
			selectedNames.Clear();
			for (int i = 0; i < names.Length; i++)
			{
				string name = names[i];
				selectedNames.Add(name);
			}
		}

		/// <summary>
		/// Задание строки поиска.
		/// </summary>
		internal void SetSearchText(string text)
		{
			// The text is trimmed, Ё and ё are folded to Е and е, and it is split on spaces and
			// tabs with empty pieces dropped. For example, "  ёж\tавто " gives ["еж", "авто"], and
			// blank text gives zero terms, which disables search filtering.
			searchTerms = text.Trim().Replace('Ё', 'Е').Replace('ё', 'е').Split(searchSeparators, StringSplitOptions.RemoveEmptyEntries);
			UpdateTreeListBasedOnText();
		}

		/// <summary>
		/// Скрытие или отображение столбца флажков.
		/// </summary>
		/// <param name="hidden">Скрыть ли столбец флажков.</param>
		internal void SetCheckColumnHidden(bool hidden, TreeListNodes nodes = null)
		{
			checkColumnHidden = hidden;
			// The flag is stored first because the refresh below and the group check handlers both
			// read it.
			columnCHECK.Visible = !checkColumnHidden;
			UpdateTreeListBasedOnText();
		}

		/// <summary>
		/// Рекурсивная функция отображения узлов с отмеченными флажками.
		/// </summary>
		/// <param name="toShow">Состояние для задания отображения флажка.</param>
		/// <param name="nodes">Дочерние узлы.</param>
		/// <returns>Присутствует ли в рассмотренном разделе хотя бы один видимый элемент.</returns>
		private bool ShowChecked(bool toShow, TreeListNodes nodes)
		{
			bool hasCheckedNodes = false;
			foreach (TreeListNode node in nodes)
			{
				if (node.HasChildren)
				{
					// A group stays visible when any descendant is visible. Otherwise it shows
					// only when toShow is set and no search terms are active, so an active search
					// hides groups with no matching children.
					if (ShowChecked(toShow, node.Nodes))
						node.Visible = true;
					else
						node.Visible = toShow && searchTerms.Length == 0;
				}
				else
				{
					VisibilityInfo curVisInfo = node.Tag as VisibilityInfo;
					// A leaf without VisibilityInfo counts as matching. Its name lookup becomes
					// Contains(null), which finds nothing, so its visibility follows toShow alone.
					bool searchMatched = curVisInfo != null ? curVisInfo.desc.ComplexTextSearching(searchTerms) : true;
					// Selected parameters that match the search are shown even when toShow is
					// false, which keeps selected rows visible in the filtered view.
					if (selectedNames.Contains(curVisInfo != null ? curVisInfo.name : null) && searchMatched)
						node.Visible = true;
					else
						node.Visible = toShow && searchMatched;
				}
				if (node.Visible)
					hasCheckedNodes = true;
			}
			return hasCheckedNodes;
		}

		/// <summary>
		/// Получение информации из дерева о графике по указанному имени с связанными позициями индекса (если нужно тренды)
		/// </summary>
		/// <param name="name">Имя параметра.</param>
		/// <param name="abscissType">Тип абсциссы текущей кривой.</param>
		/// <param name="needTrendInfo">Необходим ли массив трендов.</param>
		/// <returns>Информация о графике.</returns>
		internal Tuple<DevPrmChartInfo, GraphArrays> GetChartWithGraph(string name, AbscissType abscissType, bool needTrendInfo = true)
		{
			// Returns null for an unknown name. The trend arrays are fetched from the viewer only
			// when needTrendInfo is set; otherwise Item2 is null.
			return chartInfoByName.ContainsKey(name) ? (new Tuple<DevPrmChartInfo, GraphArrays>(chartInfoByName[name], needTrendInfo ? ShellService.Viewer.GetCurrentTripGraph(name, abscissType) : null)) : null;
		}

		/// <summary>
		/// Совершение сборки словаря параметров для последующей отрисовки графиков.
		/// </summary>
		private void MakeDictionaryOfAllParametersForBuildingGraphs()
		{
			chartInfoByName.Clear();

			// The dictionary is rebuilt from scratch on every chart refresh, so it always mirrors
			// currentCharts and is empty when currentCharts is null.
			foreach (var test in GetAllXsFromDevGroupChartInfoRecursively(currentCharts))
				chartInfoByName.Add(test.Key, test.Value);
		}

		/// <summary>
		/// Переформирование словаря параметров для последующей отрисовки графиков.
		/// </summary>
		private static Dictionary<string, DevPrmChartInfo> GetAllXsFromDevGroupChartInfoRecursively(DevPrmsGroupChartInfo[] devGroupChartInfoList)
		{
			Dictionary<string, DevPrmChartInfo> allParametersForRenderingGraphs = new Dictionary<string, DevPrmChartInfo>() { };
			if (devGroupChartInfoList == null)
				return allParametersForRenderingGraphs;

			// ThroughIndex numbers parameters in tree order across standalone items and group
			// children alike. For example, [A, group{B, C}, D] gives A=0, B=1, C=2, D=3.
			int nodeOrderCounter = 0;
			int it = 0;
			while (it < devGroupChartInfoList.Length)
			{
				// DevPrmChartInfo derives from the group type, so a standalone parameter appears
				// directly in the array and is recognised by this cast. Every other entry is
				// treated as a group and its children are flattened.
				DevPrmChartInfo chartInfo = devGroupChartInfoList[it] as DevPrmChartInfo;
				if (chartInfo != null)
				{
					chartInfo.ThroughIndex = nodeOrderCounter++;
					// Dictionary.Add throws when the same parameter name appears twice anywhere in
					// the input, including across different groups.
					allParametersForRenderingGraphs.Add(chartInfo.name, chartInfo);
					it++;
					continue;
				}

				DevPrmsGroupChartInfo chartInfoGroup = devGroupChartInfoList[it];
				DevPrmChartInfo[] internalList = chartInfoGroup.devPrmInfoArray;
				int i = 0;
				while (i < internalList.Length)
				{
					DevPrmChartInfo currentInternalElement = internalList[i];
					currentInternalElement.ThroughIndex = nodeOrderCounter++;
					allParametersForRenderingGraphs.Add(currentInternalElement.name, currentInternalElement);
					i++;
				};
				it++;
			};
			return allParametersForRenderingGraphs;
		}

		/// <summary>
		/// Получение наименований отмеченных флажками параметров.
		/// </summary>
		/// <returns>Наименования отмеченных параметров.</returns>
		internal string[] GetCheckedNames()
		{
			string[] visibleElementsCopy = { };
			TreeListNodes nodeList = treeList.Nodes;
			Func<string, bool> selectByName = name => !string.IsNullOrEmpty(name);
			Func<TreeListNode, bool> nonEmptyNode = x => x.Checked && x.Tag != null;
			Func<TreeListNode, IEnumerable<TreeListNode>> currentNodeExpenderGetAllCheckedElements = x =>
			{
				TreeListNodes childNodes = x.Nodes;
				return childNodes.Where(childElement => childElement.Checked);
			};

			// Checked children of top-level nodes are merged by reference with checked top-level
			// nodes that carry a Tag. Union removes a node counted twice, and each node is then
			// mapped to its columnKEY cell value.
			IEnumerable<TreeListNode> elementsWithNoChildren = nodeList.SelectMany(currentNodeExpenderGetAllCheckedElements);
			TreeListNodes nodesWithChildren = treeList.Nodes;
			IEnumerable<string> elementsWithChildren = elementsWithNoChildren
				.Union(nodesWithChildren.Where(nonEmptyNode))
				.Select(GetParameterNameFromRenderingTree);
			// Nodes whose key cell is null or empty are dropped, so only named parameters are
			// reported.
			visibleElementsCopy = elementsWithChildren.Where(selectByName).ToArray();

			return visibleElementsCopy;
		}

		/// <summary>
		/// Получение наименования параметра из узла дерева.
		/// </summary>
		private string GetParameterNameFromRenderingTree(TreeListNode node)
		{
			return node.GetValue(columnKEY) as string;
		}

		/// <summary>
		/// Обновление информации о графиках и перезаполнение панели при их изменении.
		/// </summary>
		/// <param name="reset">Выполнить обновление без проверки изменений.</param>
		/// <returns>Была ли обновлена информация о графиках.</returns>
		internal bool RefreshCharts(bool reset)
		{
			DevPrmsGroupChartInfo[] localDevPrmsGroupChartInfo = ShellService.Viewer.GetCharts();
			// With reset, the change check is skipped and the tree is rebuilt even when the viewer
			// returned the same data.
			bool ignoreContentHashCheck = reset;
			if (ignoreContentHashCheck || !IsEqual(currentCharts, localDevPrmsGroupChartInfo))
			{
				currentCharts = localDevPrmsGroupChartInfo;
				MakeDictionaryOfAllParametersForBuildingGraphs();
				// Null chart data leaves the lookup empty and disables the tree. currentGroupId
				// keeps its old value, and true is still returned.
				if (currentCharts == null)
				{
					treeList.Enabled = false;
					return true;
				}
				Guid newGuid = ShellService.Viewer.GetCurrentTSGroupOrDevice();
				// Visibility entries and tree rows are rebuilt only when the viewer reports a
				// different group or device, or on reset. A data change within the same group
				// refreshes the lookup dictionary only.
				if (newGuid != currentGroupId || reset)
				{
					ToggleChartMarkers(currentCharts);
					currentGroupId = newGuid;
				}
				treeList.Enabled = true;
				return true;
			};
			return false;
		}

		/// <summary>
		/// Выполняется ли сравнение текущих списков графиков
		/// </summary>
		private static bool IsEqual(DevPrmsGroupChartInfo[] array1, DevPrmsGroupChartInfo[] array2)
		{
			// Two null arrays count as equal, a single null or differing lengths count as
			// different, and only same-length arrays are compared element by element.
			if (array1 == null && array2 == null)
				return true;

			if (array1 == null || array2 == null)
				return false;

			if (array1.Length != array2.Length)
				return false;

			return IsEqualRecursively(array1, array2);
		}

		/// <summary>
		/// Проверка параметров на необходимость показа их в дереве параметров
		/// </summary>
		private bool ShowAceptableParameters(DevPrmsGroupChartInfo groupInfo)
		{
			if (groupInfo is DevPrmChartInfo)
			{
				DevPrmChartInfo devInfo = (DevPrmChartInfo)groupInfo;

				// Analog types pass when the Analog flag is set; all other types pass when
				// NotAnalog is set. For example, with only NotAnalog set, Digital returns true and
				// Analog returns false.
				if (viewOptions.HasFlag(ViewOptions.Analog) && isAceptableGraphType(devInfo.chartType))
					return true;
				if (viewOptions.HasFlag(ViewOptions.NotAnalog))
					return !isAceptableGraphType(devInfo.chartType);

				return false;
			}

			// A group is kept when at least one child passes the filter. A group with a null child
			// array is dropped.
			return groupInfo.devPrmInfoArray != null && groupInfo.devPrmInfoArray.Any(ShowAceptableParameters);
		}

		/// <summary>
		/// Проверка типа параметра на "аналоговость" (используется для фильтрации параметров для отрисовки на графиках)
		/// </summary>
		private static bool isAceptableGraphType(ChartType chartType)
		{
			// Only these three chart types count as analog for the view filter. Every other type,
			// including unknown ones, counts as non-analog.
			switch (chartType)
			{
				case ChartType.Analog:
				case ChartType.AnalogFromInteger:
				case ChartType.InputToHandlerChannel:
					return true;
				default:
					break;
			}

			return false;
		}

		/// <summary>
		/// Заполнение панели со списком графиков.
		/// </summary>
		private void ToggleChartMarkers(IEnumerable<DevPrmsGroupChartInfo> chartInfoForCategory)
		{
			// The list is cleared and refilled first, the store receives the fresh list through
			// Merge, and only then is the tree refilled from it.
			visibilityInfos.Clear();
			FillVisibilityInfos(chartInfoForCategory);
			visibilityStore.Merge(visibilityInfos);
			FillTreeListCollection();
		}

		/// <summary>
		/// Формирование списка состояний видимости параметров по информации о графиках.
		/// </summary>
		private void FillVisibilityInfos(IEnumerable<DevPrmsGroupChartInfo> chartInfoForCategory)
		{
			// Reads ColorsAutocorrection from the first entry of the user's graphics settings.
			// When it is set, each graph colour is blended toward the row text colour by the
			// palette's MixRatio.
			bool someMask = (ShellService.GetMySettings(SettingsType.Graphics, ElementType.User, default(Guid), InheritType.None)[0] as ModIndSettings).ColorsAutocorrection;
			var goodList = chartInfoForCategory.Where(ShowAceptableParameters);

			foreach (var currentParameterInfo in goodList)
			{
				if (!(currentParameterInfo is DevPrmChartInfo))
				{
					DevPrmChartInfo[] childInfoList = currentParameterInfo.devPrmInfoArray;
					// Only the first accepted child of a group is created with the bold flag and
					// carries the group description in strGroupInfo. Later children get false and
					// no group text.
					bool needBold = true;
					var goodChilds = childInfoList.Where(ShowAceptableParameters);
					foreach (var childCurrentInfo in goodChilds)
					{
						VisibilityInfo item = new VisibilityInfo(childCurrentInfo.description, childCurrentInfo.name, needBold);
						// Group children keep the raw DevPrmChartInfo as Data, while standalone
						// parameters below store the snapshot in both Data and Tag.
						item.Data = childCurrentInfo;
						Color currentColor = someMask ? palette.RowForeColor.mixedColor(Color.FromArgb(childCurrentInfo.graphColor), palette.MixRatio) : Color.FromArgb(childCurrentInfo.graphColor);
						// Primary and secondary colours are set to the same value here.
						item.Tag = new ChartInfoSnapshot(childCurrentInfo, currentColor, currentColor);
						if (needBold)
						{
							item.strGroupInfo = currentParameterInfo.description;
							needBold = false;
						};
						visibilityInfos.Add(item);
					}
					continue;
				}

				DevPrmChartInfo info = (DevPrmChartInfo)currentParameterInfo;
				Color color = someMask ? palette.RowForeColor.mixedColor(Color.FromArgb(info.graphColor), palette.MixRatio) : Color.FromArgb(info.graphColor);
				ChartInfoSnapshot snapshot = new ChartInfoSnapshot(info, color, color);
				VisibilityInfo currentVisibilityInfo = new VisibilityInfo(snapshot.description, snapshot.name, true);
				currentVisibilityInfo.Tag = snapshot;
				currentVisibilityInfo.Data = snapshot;

				visibilityInfos.Add(currentVisibilityInfo);
			}
		}

		/// <summary>
		/// Отрисовка иконок у родительских элементов в зависимости от типа выбранного графика
		/// </summary>
		private void OnGetStateImage(object sender, GetStateImageEventArgs e)
		{
			VisibilityInfo node = e.Node.Tag as VisibilityInfo;

			// Rows without VisibilityInfo, that is group rows, get image 2. Parameter rows pick an
			// image from the chart type of their Tag.
			if (node == null)
				e.NodeImageIndex = 2;
			else
				switch ((node.Tag as DevPrmChartInfo).chartType)
				{
					case ChartType.Analog:
					case ChartType.AnalogFromInteger:
					case ChartType.InputToHandlerChannel:
						e.NodeImageIndex = 0;
						break;

					case ChartType.BitSet:
					case ChartType.Digital:
						// Non-analog types use images 3, 4 and 5 on a dark skin background and 6,
						// 7 and 8 on a light one. Unlisted types get -1, which shows no image.
						e.NodeImageIndex = palette.IsDarkBackground ? 3 : 6;
						break;

					case ChartType.Discrete:
						e.NodeImageIndex = palette.IsDarkBackground ? 4 : 7;
						break;

					case ChartType.OnStatuses:
						e.NodeImageIndex = palette.IsDarkBackground ? 5 : 8;
						break;

					default:
						e.NodeImageIndex = -1;
						break;
				}
		}

		/// <summary>
		/// Обработчик отрисовки ячейки графа.
		/// </summary>
		private void OnCustomDrawCell(object sender, CustomDrawNodeCellEventArgs e)
		{
			VisibilityInfo info = e.Node.Tag as VisibilityInfo;
			if (info == null)
				return;

			var _item = info.Tag as ChartInfoSnapshot;
			if (_item == null)
				return;

			// The style column shows a horizontal line for non-analog types and one coloured bar
			// per status colour for analog types. Drawing stays inside the cell bounds.
			if (e.Column == columnSTYLE)
			{
				switch (_item.chartType)
				{
					case ChartType.BitSet:
					case ChartType.Discrete:
					case ChartType.OnStatuses:
					case ChartType.Digital:
						var bounds = e.Bounds;
						using (Pen linePen = new Pen(_item.PrimaryColor, _item.lineThickness))
						e.Graphics.DrawLine(
							linePen,
							bounds.Left, bounds.Top + ((e.Bounds.Height - _item.lineThickness) / 2),
							bounds.Right, bounds.Top + ((e.Bounds.Height - _item.lineThickness) / 2));
						break;

					case ChartType.Analog:
					case ChartType.AnalogFromInteger:
					case ChartType.InputToHandlerChannel:
						// Analog parameters without status info get nothing drawn by this handler.
						if (_item.onStatusesInfo == null || !_item.onStatusesInfo.Any())
							return;

						int headOfWidthToIgnore = 3;
						IEnumerable<int> statusColors = from dsPrmStatusInfo in _item.onStatusesInfo
														select dsPrmStatusInfo.color;
						int numberOfDeviceStatuses = statusColors.Distinct().Count();
						var colorArray = (from colorName in statusColors.Distinct()
										  orderby colorName
										  select colorName).Select(color => Color.FromArgb(color)).ToArray();
						bounds = e.Bounds;
						// The width minus the 3-pixel margin is split evenly between the distinct
						// colours, capped at 100, using integer division. For example, a 50-pixel
						// cell with 4 colours gives 47/4 = 11-pixel bars at offsets 0, 11, 22 and
						// 33.
						var singleRectangleWidth = (bounds.Width - headOfWidthToIgnore) / (Math.Min(NumberOfColorsPerGraph, numberOfDeviceStatuses));
						int currentX = 0;
						int currentColorIndex = 0;
						var colors = colorArray;

						// Colours are drawn in ascending ARGB order, and the loop stops after 100
						// bars, matching the width cap above.
						for (int i = 0; i < colors.Length; i++)
						{
							if (currentColorIndex >= NumberOfColorsPerGraph)
								break;

							Color currentColor = colors[i];

							// Bars are inset 3 pixels from the top and 3 plus 1 from the bottom. A
							// 20-pixel row therefore gives bars 13 pixels high.
							var rect = new Rectangle(e.Bounds.Left + currentX, e.Bounds.Top + headOfWidthToIgnore, singleRectangleWidth, e.Bounds.Height - headOfWidthToIgnore * 2 - 1);
							// With UseGradient the fill fades vertically from the colour to a
							// darker shade of it; otherwise a flat darker brush is used. The brush
							// is disposed after each bar.
							using (System.Drawing.Brush brush = !UseGradient ? new SolidBrush(currentColor.darker(0.8, 160)) : (Brush)new LinearGradientBrush(rect.Location, new Point(rect.Location.X, rect.Location.Y + rect.Height), currentColor, currentColor.darker(0.5)))
								e.Graphics.FillRectangle(brush, rect);

							using (Pen borderPen = new Pen(currentColor.darker(0.7)))
								e.Graphics.DrawRectangle(borderPen, rect);
							currentX += singleRectangleWidth;
							currentColorIndex++;
						}
						break;
					default:
						return;
				}
				return;
			}

			if (e.Column == columnNAME)
			{
				// Only checked rows are recoloured: the selected one gets the highlight colour,
				// the rest get the selection colour.
				if (e.Node.Checked)
					e.Appearance.ForeColor = e.Node.Selected ? palette.HighlightColor : palette.SelectionColor;
			}
		}

		/// <summary>
		/// Проверка выделения строчек как обычных, а не флажков.
		/// </summary>
		private void OnFocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
		{
			// In row-selection mode, without check boxes, focusing a parameter row reports that
			// single name with the row's current Checked value.
			if (ShowCheckBoxes)
				return;

			TreeListNode node = e.Node;

			if (node == null)
				return;

			VisibilityInfo info = e.Node.Tag as VisibilityInfo;
			if (info == null)
				return;

			if (CheckedItemsChanged == null)
				return;

			CheckedItemsChanged(new string[] { info.name }, e.Node.Checked);
		}

		/// <summary>
		/// Выполняется проверка выделения текущей строчки.
		/// </summary>
		private void OnShowingEditor(object sender, CancelEventArgs e)
		{
			TreeList tl = (TreeList)sender;
			// Only the check column is guarded. Its editor is cancelled on rows without
			// VisibilityInfo, so group rows cannot be toggled through that cell.
			if (tl.FocusedColumn != columnCHECK)
				return;

			if (!(tl.FocusedNode.Tag is VisibilityInfo))
				e.Cancel = true;
		}

		#region Элементы UI

		private ChartSkinColors palette;
		private IContainer components;
		private TreeList treeList;
		public TreeListColumn columnNAME;
		public TreeListColumn columnSTYLE;
		private TreeListColumn columnKEY;
		private ImageCollection imageCollection;
		private TreeListColumn columnCHECK;
		private RepositoryItemCheckEdit repositoryItemCheckEdit;

		/// <summary>
		/// Обработчик изменения ссотояния любого флага.
		/// </summary>
		private void OnSingleItemCheckedChanged(object sender, CheckNodeEventArgs e)
		{
			// This runs before the tree applies the check. Leaf rows take the requested state, and
			// group rows end with a state computed from their children.
			bool check = e.State == CheckState.Checked;
			VisibilityInfo info = e.Node.Tag as VisibilityInfo;

			if (info != null)
			{
				// The tree node and the VisibilityInfo are updated together, then the parent
				// header is recomputed before listeners are notified.
				info.check = e.Node.Checked = check;
				UpdateHeaderChecked(e.Node.ParentNode);

				if (CheckedItemsChanged != null)
					CheckedItemsChanged(new string[] { info.name }, check);
			}
			else
			{
				// While the check column is hidden, a group click toggles only its selected
				// children. Otherwise every child receives the requested state.
				if (checkColumnHidden)
					ManualConfirmCheckedState(e.Node);
				else
					SwitchAllToConfirmedState(e.Node, check);

				UpdateHeaderChecked(e.Node);
				// Overwriting e.State makes the tree keep the state recomputed from the children,
				// for example Indeterminate, instead of the clicked value.
				e.State = e.Node.CheckState;
			}
		}

		/// <summary>
		/// Обата состояния всех ве флаги в false.
		/// </summary>
		public void UncheckAll()
		{
			// Only top-level nodes are visited. A standalone parameter is unchecked individually,
			// and a group is handled through its direct children.
			foreach (TreeListNode node in treeList.Nodes)
			{
				VisibilityInfo info = node.Tag as VisibilityInfo;
				if (info != null)
				{
					// While the check column is hidden, only selected parameters are unchecked.
					// Otherwise all of them are.
					if (!checkColumnHidden || selectedNames.Contains(info.name))
					{
						info.check = false;
						node.CheckState = CheckState.Unchecked;
						if (CheckedItemsChanged != null)
							CheckedItemsChanged(new string[] { info.name }, false);
					}
				}
				else
				{
					if (checkColumnHidden)
					{
						SwitchAllToUnconfirmedState(node);
					}
					else
					{
						SwitchAllToConfirmedState(node, false);
					}
					UpdateHeaderChecked(node);
				}
			}
		}

		/// <summary>
		/// Выполняет проставление указанного состояния флажка всем дочерним узлам указанного узла.
		/// </summary>
		private void SwitchAllToConfirmedState(TreeListNode node, bool check)
		{
			// Only direct children with VisibilityInfo change. One event carries all their names,
			// and it is raised even when the list is empty.
			List<string> checkedValues = new List<string>() { };
			foreach (TreeListNode childNode in node.Nodes)
			{
				VisibilityInfo info = childNode.Tag as VisibilityInfo;
				if (info != null)
				{
					info.check = childNode.Checked = check;
					checkedValues.Add(info.name);
				}
			}
			if (CheckedItemsChanged != null)
				CheckedItemsChanged(checkedValues.ToArray(), check);
		}

		/// <summary>
		/// Переключение состояния флажков выбранных дочерних узлов указанного узла.
		/// </summary>
		private void ManualConfirmCheckedState(TreeListNode node)
		{
			List<TreeListNode> checkedNodes = new List<TreeListNode>() { };
			foreach (TreeListNode childNode in node.Nodes)
			{
				VisibilityInfo info = childNode.Tag as VisibilityInfo;
				if (info != null && selectedNames.Contains(info.name))
				{
					checkedNodes.Add(childNode);
				}
			}
			// A group with no selected children is left as it is and raises no event.
			if (!checkedNodes.Any())
				return;
			List<string> changedNodes = new List<string>() { };
			// The toggle depends on the whole set of selected children. If all of them are checked
			// they are all unchecked; otherwise all become checked. For example, 2 of 3 checked
			// gives 3 checked.
			bool allChecked = checkedNodes.All(x => x.Checked);
			foreach (TreeListNode childNode in checkedNodes)
			{
				VisibilityInfo info = childNode.Tag as VisibilityInfo;
				if (info != null)
				{
					info.check = childNode.Checked = !allChecked;
					changedNodes.Add(info.name);
				}
			}
			if (CheckedItemsChanged != null)
				CheckedItemsChanged(changedNodes.ToArray(), !allChecked);
		}

		/// <summary>
		/// Снятие флажков с выбранных дочерних узлов указанного узла.
		/// </summary>
		private void SwitchAllToUnconfirmedState(TreeListNode node)
		{
			List<TreeListNode> checkedNodes = new List<TreeListNode>() { };
			foreach (TreeListNode childNode in node.Nodes)
			{
				VisibilityInfo info = childNode.Tag as VisibilityInfo;
				if (info != null && selectedNames.Contains(info.name))
				{
					checkedNodes.Add(childNode);
				}
			}
			// No event is raised when the group has no selected children.
			if (!checkedNodes.Any())
				return;
			List<string> changedNodes = new List<string>() { };
			foreach (TreeListNode childNode in checkedNodes)
			{
				VisibilityInfo info = childNode.Tag as VisibilityInfo;
				if (info != null)
				{
					info.check = childNode.Checked = false;
					changedNodes.Add(info.name);
				}
			}
			if (CheckedItemsChanged != null)
				CheckedItemsChanged(changedNodes.ToArray(), false);
		}

		/// <summary>
		/// Обновление отображения заголовка группы с учётом состояний входящих в него элементов.
		/// </summary>
		private static void UpdateHeaderChecked(TreeListNode node)
		{
			if (node == null)
				return;

			// With all children checked the header is Checked, with none it is Unchecked, and any
			// mix gives Indeterminate. A node with no children counts as all checked.
			if (node.Nodes.All(x => x.Checked))
			{
				node.CheckState = CheckState.Checked;
				return;
			}
			if (node.Nodes.All(x => !x.Checked))
			{
				node.CheckState = CheckState.Unchecked;
				return;
			}
			node.CheckState = CheckState.Indeterminate;
		}

		#endregion Элементы UI

		/// <summary>
		/// Отработка события Load.
		/// </summary>
		private void OnLoad(object sender, EventArgs e)
		{
			if (DesignMode)
				return;

			// The handler removes itself so this setup runs once, even if Load fires again.
			Load -= OnLoad;

			// Replaces the designer's default of showing check boxes with the configured
			// ShowCheckBoxes value.
			treeList.OptionsView.ShowCheckBoxes = ShowCheckBoxes;
			if (CheckedItemsChanged != null)
				CheckedItemsChanged(GetCheckedNames(), true);
		}

		/// <summary>
		/// Освобождение ресурсов.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The container owns the image collection created in InitializeComponent, so disposing
			// it releases that collection too.
			if (disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}

		/// <summary>
		/// Инициализация элементов управления.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ParamsTreeList));
			this.treeList = new TreeList();
			this.columnNAME = new TreeListColumn();
			this.columnSTYLE = new TreeListColumn();
			this.columnCHECK = new TreeListColumn();
			this.repositoryItemCheckEdit = new RepositoryItemCheckEdit();
			this.columnKEY = new TreeListColumn();
			this.imageCollection = new ImageCollection(this.components);
			((ISupportInitialize)(this.treeList)).BeginInit();
			((ISupportInitialize)(this.repositoryItemCheckEdit)).BeginInit();
			((ISupportInitialize)(this.imageCollection)).BeginInit();
			this.SuspendLayout();
			// 
			// treeList
			// 
			this.treeList.BorderStyle = BorderStyles.NoBorder;
			this.treeList.Columns.AddRange(new TreeListColumn[] {
				this.columnNAME,
				this.columnSTYLE,
				this.columnCHECK,
				this.columnKEY});
			this.treeList.DataSource = null;
			this.treeList.Dock = DockStyle.Fill;
			this.treeList.Location = new Point(0, 0);
			this.treeList.Name = "treeList";
			this.treeList.OptionsCustomization.AllowBandMoving = false;
			this.treeList.OptionsCustomization.AllowBandResizing = false;
			this.treeList.OptionsCustomization.AllowColumnMoving = false;
			this.treeList.OptionsCustomization.AllowColumnResizing = false;
			this.treeList.OptionsCustomization.AllowQuickHideColumns = false;
			this.treeList.OptionsCustomization.ShowBandsInCustomizationForm = false;
			this.treeList.OptionsMenu.EnableColumnMenu = false;
			this.treeList.OptionsMenu.EnableFooterMenu = false;
			this.treeList.OptionsMenu.ShowAutoFilterRowItem = false;
			this.treeList.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.treeList.OptionsView.FocusRectStyle = DrawFocusRectStyle.None;
			this.treeList.OptionsView.ShowCheckBoxes = true;
			this.treeList.OptionsView.ShowHorzLines = false;
			this.treeList.OptionsView.ShowIndicator = false;
			this.treeList.OptionsView.ShowRoot = false;
			this.treeList.OptionsView.ShowVertLines = false;
			this.treeList.RepositoryItems.AddRange(new RepositoryItem[] {
				this.repositoryItemCheckEdit});
			this.treeList.Size = new Size(346, 544);
			this.treeList.StateImageList = this.imageCollection;
			this.treeList.TabIndex = 1;
			this.treeList.GetStateImage += new GetStateImageEventHandler(this.OnGetStateImage);
			this.treeList.BeforeCheckNode += new CheckNodeEventHandler(this.OnSingleItemCheckedChanged);
			this.treeList.FocusedNodeChanged += new FocusedNodeChangedEventHandler(this.OnFocusedNodeChanged);
			this.treeList.CustomDrawNodeCell += new CustomDrawNodeCellEventHandler(this.OnCustomDrawCell);
			this.treeList.ShowingEditor += new CancelEventHandler(this.OnShowingEditor);
			// 
			// columnNAME
			// 
			this.columnNAME.Caption = "Name";
			this.columnNAME.FieldName = "Name";
			this.columnNAME.MinWidth = 49;
			this.columnNAME.Name = "columnNAME";
			this.columnNAME.OptionsColumn.AllowEdit = false;
			this.columnNAME.OptionsColumn.AllowMove = false;
			this.columnNAME.OptionsColumn.AllowSize = false;
			this.columnNAME.Visible = true;
			this.columnNAME.VisibleIndex = 0;
			this.columnNAME.Width = 211;
			// 
			// columnSTYLE
			// 
			this.columnSTYLE.Caption = "Style";
			this.columnSTYLE.FieldName = "Style";
			this.columnSTYLE.Name = "columnSTYLE";
			this.columnSTYLE.OptionsColumn.AllowEdit = false;
			this.columnSTYLE.OptionsColumn.AllowFocus = false;
			this.columnSTYLE.OptionsColumn.AllowMove = false;
			this.columnSTYLE.OptionsColumn.AllowSize = false;
			this.columnSTYLE.OptionsColumn.AllowSort = false;
			this.columnSTYLE.OptionsColumn.FixedWidth = true;
			this.columnSTYLE.OptionsColumn.ReadOnly = true;
			this.columnSTYLE.Visible = true;
			this.columnSTYLE.VisibleIndex = 1;
			this.columnSTYLE.Width = 50;
			// 
			// columnCHECK
			// 
			this.columnCHECK.Caption = "";
			this.columnCHECK.ColumnEdit = this.repositoryItemCheckEdit;
			this.columnCHECK.FieldName = "columnCHECK";
			this.columnCHECK.Name = "columnCHECK";
			this.columnCHECK.OptionsColumn.AllowMove = false;
			this.columnCHECK.OptionsColumn.AllowSize = false;
			this.columnCHECK.OptionsColumn.AllowSort = false;
			this.columnCHECK.OptionsColumn.FixedWidth = true;
			this.columnCHECK.Visible = true;
			this.columnCHECK.VisibleIndex = 2;
			this.columnCHECK.Width = 20;
			// 
			// repositoryItemCheckEdit
			// 
			this.repositoryItemCheckEdit.AutoHeight = false;
			this.repositoryItemCheckEdit.Caption = "";
			this.repositoryItemCheckEdit.CheckStyle = CheckStyles.UserDefined;
			this.repositoryItemCheckEdit.ImageOptions.ImageChecked = Resources.Icon07;
			this.repositoryItemCheckEdit.ImageOptions.ImageGrayed = Resources.Icon13;
			this.repositoryItemCheckEdit.ImageOptions.ImageUnchecked = Resources.Icon08;
			this.repositoryItemCheckEdit.Name = "repositoryItemCheckEdit";
			this.repositoryItemCheckEdit.NullStyle = StyleIndeterminate.Grayed;
			this.repositoryItemCheckEdit.CheckedChanged += new EventHandler(this.OnCheckEditCheckedChanged);
			// 
			// columnKEY
			// 
			this.columnKEY.Name = "columnKEY";
			// 
			// imageCollection
			// 
			this.imageCollection.ImageStream = (ImageCollectionStreamer)(resources.GetObject("imageCollection.ImageStream"));
			this.imageCollection.InsertImage(Resources.Icon01, "Icon01", typeof(Resources), 0);
			this.imageCollection.Images.SetKeyName(0, "Icon01");
			this.imageCollection.InsertImage(Resources.Icon02, "Icon02", typeof(Resources), 1);
			this.imageCollection.Images.SetKeyName(1, "Icon02");
			this.imageCollection.InsertImage(Resources.Icon04, "Icon04", typeof(Resources), 2);
			this.imageCollection.Images.SetKeyName(2, "Icon04");
			this.imageCollection.InsertImage(Resources.Icon05, "Icon05", typeof(Resources), 3);
			this.imageCollection.Images.SetKeyName(3, "Icon05");
			this.imageCollection.InsertImage(Resources.Icon09, "Icon09", typeof(Resources), 4);
			this.imageCollection.Images.SetKeyName(4, "Icon09");
			this.imageCollection.InsertImage(Resources.Icon11, "Icon11", typeof(Resources), 5);
			this.imageCollection.Images.SetKeyName(5, "Icon11");
			this.imageCollection.InsertImage(Resources.Icon06, "Icon06", typeof(Resources), 6);
			this.imageCollection.Images.SetKeyName(6, "Icon06");
			this.imageCollection.InsertImage(Resources.Icon10, "Icon10", typeof(Resources), 7);
			this.imageCollection.Images.SetKeyName(7, "Icon10");
			this.imageCollection.InsertImage(Resources.Icon12, "Icon12", typeof(Resources), 8);
			this.imageCollection.Images.SetKeyName(8, "Icon12");
			// 
			// ParamsTreeList
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.treeList);
			this.Name = "ParamsTreeList";
			this.Size = new Size(346, 544);
			this.Load += new EventHandler(this.OnLoad);
			((ISupportInitialize)(this.treeList)).EndInit();
			((ISupportInitialize)(this.repositoryItemCheckEdit)).EndInit();
			((ISupportInitialize)(this.imageCollection)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
