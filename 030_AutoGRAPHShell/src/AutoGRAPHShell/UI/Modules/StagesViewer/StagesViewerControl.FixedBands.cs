/*
 * Converts the banded grid's current layout into serializable band and column profile objects, and
 * keeps a per-device-type cache of named column profiles. GetFixedBands reads that cache, falling
 * back to the main profile, then to the parent device type and finally to built-in defaults, while
 * SetFixedBands writes to it. Several methods prune cache entries when device types leave the tree
 * or profiles must be reset. Mouse and drag handlers highlight the clicked column in the open
 * columns editor, refresh band captions after a drop and block drops inside the left-fixed area.
 */
using AutoGRAPHShell.Modules.StagesViewer;
using AutoGRAPHShell.UI.Modules.TripsSelector;
using AGInterfaces;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.BandedGrid.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI.Modules.StagesViewer {
	public partial class StagesViewerControl : UserControl {

		/// <summary>
		/// Builds the profile tree depth-first, so nested bands and their columns keep the grid's
		/// hierarchy.
		/// </summary>
		AGFixedBandInfo ConvertBand(GridBand band) {
			var info = new AGFixedBandInfo();
			// An empty caption is not copied, so the profile keeps its own default caption.
			if (band.Caption != "")
				info.caption = band.Caption;
			// The description is copied from the band's stored profile into a new object rather
			// than sharing the instance held by the band.
			if (band.Tag is AGFixedBandInfo && (band.Tag as AGFixedBandInfo).description != null)
				info.description = new StoreMultiCaption((band.Tag as AGFixedBandInfo).description);
			foreach (GridBand subband in band.Children)
				info.children.Add(ConvertBand(subband));
			foreach (BandedGridColumn column in band.Columns)
				info.columns.Add(ConvertColumn(column));
			return info;
		}

		/// <summary>
		/// Копирование настрое отображаемых параметров
		/// </summary>
		/// <param name="column">Столбец таблицы</param>
		/// <returns>Содопированная информация о столбцах таблицы</returns>
		AGFixedColumnInfo ConvertColumn(BandedGridColumn column) {
			AGFixedColumnInfo info = new AGFixedColumnInfo();
			// The add-value type comes from the stored column profile first and from the parameter
			// info only when no profile is attached.
			TagObject tag = column.Tag as TagObject;
			if (tag != null && tag.agFixedColumnInfo != null)
				info.addValueType = tag.agFixedColumnInfo.addValueType;
			else if (tag != null && tag.devPrmInfo != null)
				info.addValueType = tag.devPrmInfo.addValueType;
			if (tag != null && tag.devPrmInfo != null) {
				info.alias = tag.devPrmInfo.alias;
				info.name = tag.devPrmInfo.name;
			}
			else {
				// Columns without parameter info are identified from the caption: a caption that
				// starts with "[" holds an alias in brackets, and any other caption is taken as
				// the name.
				if (column.Caption.StartsWith("["))
				{
					string str = column.Caption;
                    // Index 0 is skipped, and when several suffixes match, the last matching index
                    // sets the add-value type.
                    for (int i = 1; i < arr_columnNameAdd.Count(); i++)
                    {

                        if (str.EndsWith(arr_columnNameAdd[i]))
                        {
							info.addValueType = (AddValueType)i;
						}
						
                    }
					// The text from the first "]" onward is dropped, so "[speed] max" gives the
					// alias "speed"; without a "]" everything after the "[" is kept.
					str = str.Remove(0, 1);
					if (str.IndexOf("]") != -1)
						str = str.Remove(str.IndexOf("]"));
					info.alias = str;
				}
				else
					info.name = column.Caption;
			}
			info.width = column.Width;
			info.rowCount = column.RowCount;
			info.rowIndex = column.RowIndex;
			return info;
		}

		/// <summary>
		/// Returns the band's own columns first, then those of each child band, recursively.
		/// </summary>
		static List<BandedGridColumn> CollectAllColumns(GridBand band) {
			List<BandedGridColumn> result = band.Columns.Cast<BandedGridColumn>().ToList();
			foreach (GridBand child in band.Children)
				result.AddRange(CollectAllColumns(child));
			return result;
		}

		List<AGFixedBandInfo> GetFixedBands(Guid deviceTypeNode, string name) {
			if (BandInfoCache.ContainsKey(deviceTypeNode))
			{
				var dict = BandInfoCache[deviceTypeNode];
				// An empty profile name gives an empty layout only when this device type has
				// cached profiles; otherwise the lookup continues up the tree.
				if (string.IsNullOrEmpty(name))
					return new List<AGFixedBandInfo>();
				if (dict.ContainsKey(name)) 
				{ 
					return dict[name]; 
				}
				if (dict.ContainsKey("Основное"))
				{//если нет нужного профиля, то пробуем получить Основное. Потому, что Основное должно быть всегда.
					return dict["Основное"]; 
				}
			}

			// With no cached match, the lookup moves to the parent device type and recurses until
			// a cached profile is found or the root is reached.
			var nodes = Shell.GetElementNodes(ElementType.DeviceType, default(Guid), true);
			var node = (nodes != null ? nodes.FirstOrDefault(item => item.GUID == deviceTypeNode) : null);
			if (node == null || node.Parent == null)
			{
				// At the root, or for an unknown device type, the defaults are built from the
				// selected preset's alias, or its name when the alias is empty.
				var element = (SwitchTreeListNode)PresetsEditItem.EditValue;
				return GrpDevComSettings.defFixedColumns(element == null ? string.Empty : (
					string.IsNullOrEmpty(element.alias) ? element.name : element.alias));
			}
			return GetFixedBands(node.Parent.GUID, name);

		}
		/// <summary>
		/// Заполняем хранилище выбранных столбцов
		/// </summary>
		/// <param name="deviceTypeNode">Guid модуля или группы</param>
		/// <param name="name">Имя элемента списка column profile</param>
		/// <param name="info">Информация по профилю, котр. необходимо сохранить</param>
		void SetFixedBands(Guid deviceTypeNode, string name, List<AGFixedBandInfo> info) {
			// Profiles without a name are never stored, which matches GetFixedBands returning an
			// empty list for such names.
			if (string.IsNullOrEmpty(name))
				return;
			if (BandInfoCache.ContainsKey(deviceTypeNode)) {
				Dictionary<String, List<AGFixedBandInfo>> dict = BandInfoCache[deviceTypeNode];
				if (dict.ContainsKey(name))
					dict[name] = info;
				else
					dict.Add(name, info);
			}
			else {
				Dictionary<String, List<AGFixedBandInfo>> dict = new Dictionary<string, List<AGFixedBandInfo>>();
				BandInfoCache.Add(deviceTypeNode, dict);
				dict.Add(name, info);
			}
		}

		/// <summary>
		/// Removes stored column profiles of device types that are no longer in the tree
		/// </summary>
		internal void RemoveMissingElements() {
			var devTypes = Shell.GetElementNodes(ElementType.DeviceType, default(Guid), true);
			if (BandInfoCache == null)
				return;
			foreach (Guid key in BandInfoCache.Keys.ToList()) {
				// The key stays when any device type in the tree has that GUID; only keys of types
				// missing from the tree are removed.
				if (!devTypes.All(item => item.GUID != key))
					continue;
				BandInfoCache.Remove(key);
			}
		}

		/// <summary>
		/// Clears the cached profiles of every descendant of the group but not of the group itself.
		/// </summary>
		void RemoveElementTree(GroupOrElementInfo group) {
			if (group.Children == null)
				return;
			foreach (GroupOrElementInfo child in group.Children) {
				BandInfoCache.Remove(child.GUID);
				RemoveElementTree(child);
			}
		}

		/// <summary>
		/// Keeps only the custom profile of this device type and drops every other named profile.
		/// </summary>
		void RemoveUnnamedEntries(Guid deviceTypeNode) {
			if (!BandInfoCache.ContainsKey(deviceTypeNode))
				return;
			Dictionary<String, List<AGFixedBandInfo>> dict = BandInfoCache[deviceTypeNode];
			foreach (KeyValuePair<string, List<AGFixedBandInfo>> item in dict.ToList()) {
				if (item.Key == GrpDevComSettings.customProfile)
					continue;
				dict.Remove(item.Key);
			}
		}

		/// <summary>
		/// This only runs while the columns editor is open; any click outside a column header
		/// clears its highlight.
		/// </summary>
		void OnGridMouseDown(object sender, MouseEventArgs e) {
			if (columnsEditForm == null)
				return;
			AdvBandedGridView view = gridControl.GetViewAt(e.Location) as AdvBandedGridView;
			if (view == null) {
				columnsEditForm.HighlightColumn(null);
				return;
			}
			var hitInfo = view.CalcHitInfo(e.Location);
			if (hitInfo == null) {
				columnsEditForm.HighlightColumn(null);
				return;
			}

			switch (hitInfo.HitTest) {
				case BandedGridHitTest.Column:
					columnsEditForm.HighlightColumn(hitInfo.Column);
					break;
				default:
					columnsEditForm.HighlightColumn(null);
					break;
			}
		}

	#region TASK 14491.1 RMP

		/// <summary>
		/// подсветка выбранного столбца основной таблицы
		/// </summary>
		/// <param name="column">Сылка на объект столбца основной таблицы</param>
		/// <param name="ResetAppearence">снимать подсветку или подсвечивать</param>
		public void HighlightColumn(BandedGridColumn column, bool ResetAppearence) {
			if (column != null) {
				// Resetting restores the view's header text colour; otherwise the header gets a
				// semi-transparent red (alpha 50).
				column.AppearanceHeader.ForeColor = ResetAppearence ? bandedGridView.Appearance.HeaderPanel.ForeColor :
												  Color.FromArgb(50, Color.Red);
			}
		}

	#endregion TASK 14491.1 RMP

		void OnBandDragDrop(object sender, DragObjectDropEventArgs e) {
			// After a band is moved, captions are rebuilt from their new contents, except for
			// bands set to use an individual caption.
			foreach (GridBand xband in bandedGridView.Bands) {
				AGFixedBandInfo info = xband.Tag as AGFixedBandInfo;
				if (info == null || info.description != null && info.description.UseIndividualCaption)
					continue;
				xband.Caption = BuildBandCaption(xband,
					info.description != null && info.description.UseDefaultSubCaption);
			}
			UpdateColumnLayout();
		}

		void OnBandDragOver(object sender, DragObjectOverEventArgs e) {
			// Sums the widths of the left-fixed bands; with widths of 100 and 80 the limit is 180,
			// so a drop at X 150 with width 20 ends at 170 and is rejected.
			int length = 0;
			foreach (GridBand ban in bandedGridView.Bands) {
				if (ban.Fixed != DevExpress.XtraGrid.Columns.FixedStyle.Left)
					continue;
				length += ban.Width;
			}
			if (e.DropInfo.Bounds.X + e.DropInfo.Bounds.Width <= length)
				e.DropInfo.Valid = false;
		}
	}
}
