/*
 * Keeps fixed band layouts for the stages grid, cached in BandInfoCache by element GUID and then
 * by report key, and keeps band captions and header drags in order. GetFixedBands climbs the
 * device tree through parent GUIDs until it finds a cached layout, and falls back to device-type
 * defaults at the root. SetFixedBands stores a layout, and the prune methods drop entries for
 * elements or report keys. After a drop, the drag handlers rebuild band captions with
 * BuildBandCaption, and they reject drops that land wholly inside the left-fixed bands.
 */
using System;
using System.Data;
using AGInterfaces;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.XtraGrid.Views.Base;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.BandedGrid.ViewInfo;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using System.Xml.Linq;
using System.Linq;
using DevExpress.Utils;
using DevExpress.Utils.Serializing;
using AutoGRAPHShell.Modules.StagesViewer;
using AutoGRAPHShell.Modules.TripsSelector;
using AutoGRAPHShell.UI.Modules.TripsSelector;
using AutoGRAPHShell.UI.StartForm;
using ServerProtocol;

namespace AutoGRAPHShell.UI.Modules.StagesViewer
{
	public partial class StagesViewerControl : UserControl
	{
		/// <summary>
		/// Depth-first: the band's own columns come first, then each child band's columns in turn,
		/// so the order follows the band nesting.
		/// </summary>
		private static List<BandedGridColumn> CollectColumns(GridBand band)
		{
			List<BandedGridColumn> retVal = band.Columns.Cast<BandedGridColumn>().ToList();
			foreach (GridBand childBand in band.Children)
			{
				retVal.AddRange(CollectColumns(childBand));
			}
			return retVal;
		}

		private List<AGFixedBandInfo> GetFixedBands(Guid guid, string reportKey)
		{
			if (BandInfoCache.TryGetValue(guid, out var oneStageFixedPresets))
			{
				// A cached element with no report key yields a new empty list and does not fall
				// through to parents or defaults.
				if (String.IsNullOrEmpty(reportKey)) return new List<AGFixedBandInfo>();

				if (oneStageFixedPresets.TryGetValue(reportKey, out var ret)) return ret;
				// The empty key serves as the element-wide preset when no report-specific entry
				// exists; if neither exists, the lookup climbs to the parent.
				if (oneStageFixedPresets.TryGetValue("", out ret)) return ret;
			}

			var retVal = Shell.GetElementNodes(ElementType.et_Device, Guid.Empty, true)?.FirstOrDefault(_=>_.GUID==guid);
			// If the element is not found or has no parent, defaults come from the selected report
			// item's alias, else its name, else an empty string.
			if (retVal == null || retVal.Parent == null)
			{
				var reportItem = (SwitchTreeListNode)NodeEditItem.EditValue;
				string devicetype = reportItem == null ? string.Empty : (String.IsNullOrEmpty(reportItem.alias) ? reportItem.name : reportItem.alias);
				return GrpDevComSettings.defFixedColumns(devicetype);
			}

			// Each call moves one level up, so the recursion ends at a cached entry or at a
			// parentless node.
			return GetFixedBands(retVal.Parent.GUID, reportKey);
		}

		private void SetFixedBands(Guid guid, string reportKey,List<AGFixedBandInfo> fixedColumns)
		{
			// An empty report key is never stored, which matches GetFixedBands returning an empty
			// list for it.
			if (String.IsNullOrEmpty(reportKey)) return;

			if (BandInfoCache.ContainsKey(guid))
			{
				if (BandInfoCache[guid].ContainsKey(reportKey))
				{
					BandInfoCache[guid][reportKey] = fixedColumns;
				}
				else
				{
					BandInfoCache[guid].Add(reportKey, fixedColumns);
				}
			}
			else
			{
				var newDict = new Dictionary<string, List<AGFixedBandInfo>>();
				newDict.Add(reportKey, fixedColumns);
				BandInfoCache.Add(guid, newDict);
			}
		}

		internal void PruneMissingElements()
		{
			var tva = Shell.GetElementNodes(ElementType.et_Device, Guid.Empty, true);
			if (BandInfoCache != null)
			{
				foreach (var guid in BandInfoCache.Keys.ToList())
				{
					// GUIDs still present among the device nodes are kept, and every other cached
					// GUID is removed.
					if (!tva.All(_ => _.GUID != guid)) continue;

					BandInfoCache.Remove(guid);
				}
			}
		}

		/// <summary>
		/// Removes the cache entries of all descendants but not the entry of the item itself.
		/// </summary>
		private void RemoveElementsRecursive(GroupOrElementInfo item)
		{
			if (item.Children == null) return;

			foreach (var o in item.Children)
			{
				BandInfoCache.Remove(o.GUID);
				RemoveElementsRecursive(o);
			}
		}

		private void PruneBandEntries(Guid guid)
		{
			if (!BandInfoCache.ContainsKey(guid)) return;

			var thF = BandInfoCache[guid];

			// The loop iterates over a copy so that removing keys does not break enumeration; only
			// the empty-key preset survives.
			var kll = thF.ToList();
			foreach (var o in kll)
			{
				if (o.Key == "")
				{
					continue;
				}

				thF.Remove(o.Key);
			}
		}


		private void HandleMouseMove(object sender, MouseEventArgs e)
		{
			if (ColumnsEditor == null) return;

			var ec1=gridControl.GetViewAt(e.Location);
			var v = ec1 as AdvBandedGridView;
			// Only a column header hit in a banded view is highlighted, and any other position
			// clears the highlight.
			if (v != null && v.CalcHitInfo(e.Location) is BandedGridHitInfo bghi
			    && bghi.HitTest == BandedGridHitTest.Column)
			{
				ColumnsEditor.HighlightColumn(bghi.Column);
				return;
			}

			ColumnsEditor.HighlightColumn(null);
		}

		public void HighlightColumn(BandedGridColumn column, bool ResetAppearence)
		{
			if (column != null)
			{
				// When ResetAppearence is true the view's header colour is restored; otherwise the
				// header turns red at alpha 50.
				column.AppearanceHeader.ForeColor = ResetAppearence ? bandedGridView.Appearance.HeaderPanel.ForeColor : Color.FromArgb(50, Color.Red);
			} 
		}

		/// Changes the column caption according to band position (For parameter dragged-and-dropped to different band)
		private void OnBandDragDrop(object sender, DragObjectDropEventArgs e)
		{
			foreach (GridBand band in bandedGridView.Bands)
			{
				var info = band.Tag as AGFixedBandInfo;
				if (info == null) continue;
				AGFixedBandInfo desc = (AGFixedBandInfo)band.Tag;
				if (desc.description != null && desc.description.UseIndividualCaption)
				{
					continue;
				}

				GridBand grb = band;
				GridBand g1 = band;
				grb.Caption = BuildBandCaption(g1, desc.description != null && desc.description.UseDefaultSubCaption);
			}

			UpdateColumnImageSizes();
		}

		/// Prevents moving dragged parameter items, which are outside the scope. Shows who the user can't drop parameters if they will move them outside of the scope.
		private void OnBandDragOver(object sender, DragObjectOverEventArgs e)
		{
			int fixedPartWidth = 0;
			foreach (GridBand band in bandedGridView.Bands)
			{
				if (band.Fixed == FixedStyle.Left)
				{
					fixedPartWidth += band.Width;
				}
			}

			// For example, left-fixed bands of width 100 and 80 give 180, so a drop at X=50 with
			// width 120 ends at 170 and is rejected, while one ending at 200 is allowed.
			if (e.DropInfo.Bounds.X + e.DropInfo.Bounds.Width <= fixedPartWidth)
			{
				e.DropInfo.Valid = false;
				return;
			}
		}

		internal static String BuildBandCaption(GridBand band, bool useInvidivualCaptions)
		{
			String retVal = null;
			String useGroupCaption = null;

			var flc = CollectColumns(band);

			foreach (var bandedGridColumn in flc.Where(_=>((TagObject)_.Tag).devPrmInfo!=null))
			{
				var devPrmInfo = ((TagObject)bandedGridColumn.Tag).devPrmInfo;
				if (devPrmInfo == null) continue;

				// The first column with a parent group wins: the group caption becomes the caption
				// and the column's own caption becomes the sub-caption.
				var currentParentGroup = devPrmInfo.parentGroup;
				if (currentParentGroup == null)
				{
					// Ungrouped columns set both values only while no caption has been found yet,
					// so the first non-empty one is kept.
					if (String.IsNullOrEmpty(retVal))
						retVal = useGroupCaption = devPrmInfo.caption;
				}
				else
				{
					retVal = currentParentGroup.caption;
					useGroupCaption = devPrmInfo.caption;
					break;
				}
			}

			if (useInvidivualCaptions)
			{
				// When nothing was found, the fixed placeholder text is returned.
				return String.IsNullOrEmpty(useGroupCaption) ? @"<разные>" : useGroupCaption;
			}

			return String.IsNullOrEmpty(retVal) ? @"<разные>" : retVal;
		}
	}
}
