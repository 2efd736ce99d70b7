using AGInterfaces;
using AGInterfaces.Extenders;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Linq;

namespace AutoGRAPHCharts.UI
{
	/// <summary>
	/// Фильтр параметров по типу графика.
	/// </summary>
	[Flags]
	internal enum ViewOptions
	{
		None = 0,
		Analog = 1,
		NotAnalog = 2
	}

	public partial class ParamsTreeList
	{
		/// <summary>
		/// Перезаполнение дерева по списку состояний видимости: параметр, начинающий группу (с
		/// описанием группы), открывает строку группы, следующие параметры без своей копии данных
		/// идут в неё, самостоятельные параметры верхнего уровня - в корень.
		/// </summary>
		private void FillTreeListCollection()
		{
			treeList.BeginUnboundLoad();
			treeList.ClearNodes();
			TreeListNode groupNode = null;
			foreach (VisibilityInfo info in visibilityInfos)
			{
				bool standalone = info.Data is ChartInfoSnapshot;
				if (standalone)
					groupNode = null;
				else if (info.strGroupInfo != null)
					groupNode = treeList.AppendNode(new object[] { info.strGroupInfo, null, null, null }, null);

				TreeListNode node = treeList.AppendNode(new object[] { info.desc, null, selectedNames.Contains(info.name), info.name }, standalone ? null : groupNode);
				node.Tag = info;
				node.Checked = info.check;
			}
			foreach (TreeListNode node in treeList.Nodes)
				if (node.HasChildren)
					UpdateHeaderChecked(node);
			treeList.ExpandAll();
			UpdateTreeListBasedOnText();
			treeList.EndUnboundLoad();
		}

		/// <summary>
		/// Показ узлов по строке поиска и по режиму фильтра (при скрытом столбце флажков видны
		/// только выбранные параметры); при поиске всё раскрывается.
		/// </summary>
		private void UpdateTreeListBasedOnText()
		{
			ShowChecked(!checkColumnHidden, treeList.Nodes);
			if (searchTerms.Length != 0)
				treeList.ExpandAll();
		}

		/// <summary>
		/// Поэлементное сравнение списков одинаковой длины: совпадают тип, имя, описание и вид
		/// каждого графика, а у групп - их параметры.
		/// </summary>
		private static bool IsEqualRecursively(DevPrmsGroupChartInfo[] array1, DevPrmsGroupChartInfo[] array2)
		{
			for (int i = 0; i < array1.Length; i++)
			{
				DevPrmsGroupChartInfo first = array1[i];
				DevPrmsGroupChartInfo second = array2[i];
				if (first == null || second == null)
				{
					if (first != second)
						return false;
					continue;
				}
				if (first.GetType() != second.GetType() || first.name != second.name || first.description != second.description)
					return false;
				DevPrmChartInfo firstChart = first as DevPrmChartInfo;
				DevPrmChartInfo secondChart = second as DevPrmChartInfo;
				if (firstChart != null &&
					(firstChart.chartType != secondChart.chartType || firstChart.graphColor != secondChart.graphColor ||
					 firstChart.lineThickness != secondChart.lineThickness || firstChart.unit != secondChart.unit ||
					 firstChart.ordinate != secondChart.ordinate || firstChart.min != secondChart.min || firstChart.max != secondChart.max))
					return false;
				DevPrmChartInfo[] firstChildren = first.devPrmInfoArray;
				DevPrmChartInfo[] secondChildren = second.devPrmInfoArray;
				if (firstChildren == null || secondChildren == null)
				{
					if (firstChildren != secondChildren)
						return false;
					continue;
				}
				if (firstChildren.Length != secondChildren.Length || !IsEqualRecursively(firstChildren, secondChildren))
					return false;
			}
			return true;
		}

		/// <summary>
		/// Флажок столбца выбора: параметр фокусной строки добавляется в выбранные или убирается
		/// из них.
		/// </summary>
		private void OnCheckEditCheckedChanged(object sender, EventArgs e)
		{
			VisibilityInfo info = treeList.FocusedNode?.Tag as VisibilityInfo;
			if (info == null)
				return;
			if (((CheckEdit)sender).Checked)
				selectedNames.Add(info.name);
			else
				selectedNames.Remove(info.name);
		}
	}
}
