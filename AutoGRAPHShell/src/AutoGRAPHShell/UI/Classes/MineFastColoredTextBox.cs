/*
 * Extends FastColoredTextBox so that hovering over a word made of letters and dots shows, as a
 * tooltip, the title of the entry in members with that exact name, and so that errors can pop up
 * in a red tooltip at the top-left corner.
 */
namespace AutoGRAPHShell.UI.Classes
{
	using System;
	using System.Drawing;
	using System.Linq;
	using System.Windows.Forms;
	using FastColoredTextBoxNS;
	using AGInterfaces;

	public class MineFastColoredTextBox : FastColoredTextBox
	{
		private Point lastMouseCoord;

		private Place hoveredPlace;

		private readonly Place nonPlace = new Place(-1, -1);

		protected override void OnToolTip()
		{
			if (ToolTip == null)
			{
				return;
			}

			// The mouse point is mapped to the nearest text position and back, so the checks below
			// drop points more than two character cells from real text.
			Place place = this.PointToPlace(lastMouseCoord);
			Point p = this.PlaceToPoint(place);
			//if place is not near mouse location, return
			if (Math.Abs(p.Y - lastMouseCoord.Y) > this.CharHeight * 2)
			{
				return;
			}

			if (Math.Abs(p.X - lastMouseCoord.X) > this.CharWidth * 2)
			{
				return;
			}
			//get fragment under mouse
			Range r = new Range(this, place, place);
			// The fragment grows both ways over letters and dots, so a dotted name such as
			// obj.Name is taken whole.
			string hoveredWord = r.GetFragment(@"[A-Za-z\.]").Text;
			var e = new ToolTipNeededEventArgs(place, hoveredWord);

			// Case-sensitive exact match; with duplicate names the first one wins.
			AGBaseMember tmp = members.FirstOrDefault(member => member.name == hoveredWord);
			if (tmp != null)
			{
				e.ToolTipText = tmp.title;
			}

			//show tooltip
			if (!string.IsNullOrEmpty(e.ToolTipText))
			{
				ToolTip.ToolTipTitle = e.ToolTipTitle;
				ToolTip.ToolTipIcon = e.ToolTipIcon;
				ToolTip.SetToolTip(this, e.ToolTipText);
				// Shown one text line below the cursor so it doesn't cover the hovered word.
				ToolTip.Show(e.ToolTipText, this, new Point(lastMouseCoord.X, lastMouseCoord.Y + CharHeight));
			}
		}

		public System.Collections.Generic.IEnumerable<AGBaseMember> members;

		protected internal void ShowError(string title, string error)
		{
			// These colors stay on the shared ToolTip afterwards, since the hover path sets only
			// the title and icon.
			ToolTip.BackColor = Color.Red;
			ToolTip.ForeColor = Color.Blue;
			ToolTip.ToolTipIcon = ToolTipIcon.Error;
			ToolTip.ToolTipTitle = title;
			ToolTip.Show(error, this, new Point(0, 0));
		}
	}
}
