/*
 * Replaces the tooltip of a rights cell in either of the panel's two tree lists with a richer one.
 * The handler finds the cell under the tooltip, reads the granted rights behind its value, and
 * adds one row per right, with an icon strip and an object name. The panel's designer components
 * are released on dispose.
 */
using AGInterfaces.UI;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Frames;
using DevExpress.XtraCharts.Native;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.ViewInfo;
using ServerProtocol;
using ServerProtocol.Universal;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;
using TKCommon;
using AGInterfaces;
using DevExpress.Data.Mask;
using AutoGRAPHShell.UI.SchemeUserRightsManager;
using ServerProtocol.Structure;

namespace AutoGRAPHShell.UI.SchemeUserRightsManager
{
	public partial class UsersSchemesRightsPanel : UserSchemeRightsPanelBase
	{
		private void ShowCellToolTip(object sender, ToolTipControllerShowEventArgs e)
		{
			ToolTipController toolTipController = sender as ToolTipController;
			if (toolTipController == null)
				return;

			TreeListCellToolTipInfo tooltipObject = toolTipController.ActiveObject as TreeListCellToolTipInfo;
			TreeListColumn column;
			TreeList tree;
			TreeListNode node;
			if (tooltipObject != null)
			{
				column = tooltipObject.Column;
				if (column.Tag == null)
					return;

				tree = column.TreeList;
				node = tooltipObject.Node;
			}
			else
			{
				// When the active object is not cell tooltip info, the centre of the tooltip
				// bounds is hit-tested, first in primaryTreeList and then in rightsTreeList.
				var el = e.ObjectBounds.Center();
				var hiTest = primaryTreeList.CalcHitInfo(primaryTreeList.PointToClient(el));
				if (hiTest.Column == null)
					hiTest = rightsTreeList.CalcHitInfo(rightsTreeList.PointToClient(el));
				if (hiTest.Column == null)
					return;
				column = hiTest.Column;
				if (column.Tag == null)
					return;

				tree = column.TreeList;
				node = hiTest.Node;
			}

			var list = GetCellRights(tree, node, column);

			SuperToolTip st = new SuperToolTip();
			// The existing tooltip stays as the first item, and a separator follows only when
			// there are rights to list.
			st.Items.Add(e.ToolTip);

			if (list.Any())
				st.Items.Add(new ToolTipSeparatorItem());
			foreach (var right in list)
			{
				// Any state other than Acceptance is drawn as No.
				var rightState = right.State == RightState.Acceptance ? RightStateAdvanced.Yes : RightStateAdvanced.No;
				Image image1 = null, image2 = null, image3 = null;
				image1 = imageCollection_Rights.GetImage(GetImageIndex(right.Right, rightState));
				image2 = GetRightSourceImage(right);
				if (right.TreeObject != null)
					image3 = imageCollection_Ugo.GetImage(GetObjectImageIndex(right.TreeObject));
				var r = new ToolTipWithImage();
				r.Image = CombineRightImages(image1, image2, image3);
				// Rights with no tree object are labelled str_AnotherOrganization.
				r.Text = right.TreeObject?.Name ?? str_AnotherOrganization;
				r.ImageToTextDistance = 2;
				st.Items.Add(r);
			}

			e.SuperTip = st;
		}

		// Make an image containing the right, its source and the object side by side
		private Bitmap CombineRightImages(Image rightImage, Image objectImage, Image schemeImage)
		{
			var canvasSize = rightImage.Size;
			// The width leaves 1 pixel after the right icon and 10 before the third slot. For
			// example, 16 + 16 + 16 + 11 gives 59 pixels, and the third slot is reserved even when
			// no object icon is passed. The height follows only the right image.
			var result = new Bitmap(canvasSize.Width + objectImage.Size.Width + imageCollection_Ugo.ImageSize.Width + 11, rightImage.Height);

			var g1 = Graphics.FromImage(result);
			try
			{
				int pinX = rightImage.Width + 1;
				int locationX = 0;

				g1.DrawImage(rightImage, 0, 0);
				locationX = pinX + objectImage.Width + 10;
				g1.DrawImage(objectImage, pinX, 0);
				if (schemeImage != null)
					g1.DrawImage(schemeImage, locationX, 0);
			}
			finally
			{
				g1?.Dispose();
			}

			return result;
		}

		// Get a rights list to be shown in the tooltip
		private List<RightStateEntry> GetCellRights(TreeList tree, TreeListNode node, TreeListColumn column)
		{
			var cellValue = (IRightEntry)tree.GetRowCellValue(node, column);
			// A null cell value gives an empty list, so the tooltip keeps just its original item.
			if (cellValue == null)
				return new List<RightStateEntry>();
			var rightsInfo = cellValue.GetAllRightsInfo().ToList();

			// Both unassigned-entry filters run before the granted filter below.
			RemoveUnassignedEntries(rightsInfo);
			RemoveTrailingUnassignedEntries(rightsInfo);

			// Keep only the granted rights
			var ind = rightsInfo.Count - 1;
			// The list is walked from the end, so RemoveAt never shifts an index that has not yet
			// been checked.
			while (ind >= 0)
			{
				if (!rightsInfo[ind].IsGranted)
					rightsInfo.RemoveAt(ind);
				ind--;
			}

			return rightsInfo;
		}

		protected override void Dispose(bool disposing)
		{
			// Components are released only on an explicit dispose, not from a finalizer.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
