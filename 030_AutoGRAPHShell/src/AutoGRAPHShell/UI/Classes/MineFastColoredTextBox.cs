/*
 * Text editor control that shows a hover tooltip with the title of the entry in members whose name
 * equals the word under the mouse, and can pop up a red error tooltip. OnMouseMove stores the last
 * mouse point, which OnToolTip turns back into a text position.
 */
namespace AutoGRAPHShell.UI.Classes
{
    using AGInterfaces;
    using FastColoredTextBoxNS;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    public class MineFastColoredTextBox : FastColoredTextBox
    {
        private readonly Place emptyPlace = new Place(-1, -1);
        private Place prevPlace;
        private Point prevPoint;   //last mouse position
        /// <summary>
        /// Must be assigned before a tooltip fires, since FirstOrDefault on a null sequence throws
        /// ArgumentNullException.
        /// </summary>
        public IEnumerable<AGBaseMember> members;

        protected override void OnMouseMove(MouseEventArgs e)
        {
            this.prevPoint = e.Location;
            this.Cursor = Cursors.IBeam;
            this.prevPlace = this.PointToPlace(this.prevPoint);

            var p = this.PlaceToPoint(this.prevPlace);
            // If the nearest character is more than two character cells away, for example
            // CharWidth 8 and a gap of 20 pixels past the line end, the pointer is not over text
            // and the place becomes (-1, -1).
            if (Math.Abs(p.X - this.prevPoint.X) > this.CharWidth * 2 ||
                Math.Abs(p.Y - this.prevPoint.Y) > this.CharHeight * 2)
            {
                this.prevPlace = this.emptyPlace;
            }

            base.OnMouseMove(e);
        }

        protected override void OnToolTip()
        {
            if (this.ToolTip == null)
                return;

            Place place = this.PointToPlace(this.prevPoint);

            Point p = this.PlaceToPoint(place);
            // Same two-cell test as in OnMouseMove: no tooltip when the pointer is off the text.
            if (Math.Abs(p.X - this.prevPoint.X) > this.CharWidth * 2) return;
            if (Math.Abs(p.Y - this.prevPoint.Y) > this.CharHeight * 2) return;

            var range = new Range(this, place, place);
            // Widens the empty range at the place over the adjacent word characters to get the
            // hovered identifier.
            var word = range.GetFragment(@"\w").Text;

            var toolTipNeededEventArgs = new ToolTipNeededEventArgs(place, word);
            var member = this.members.FirstOrDefault(e => e.name == word);
            if (member != null)
                toolTipNeededEventArgs.ToolTipText = member.title;

            if (!string.IsNullOrEmpty(toolTipNeededEventArgs.ToolTipText))
            {
                this.ToolTip.ToolTipTitle = toolTipNeededEventArgs.ToolTipTitle;
                this.ToolTip.SetToolTip(this, toolTipNeededEventArgs.ToolTipText);
                this.ToolTip.ToolTipIcon = toolTipNeededEventArgs.ToolTipIcon;

                //show
                this.ToolTip.Show(toolTipNeededEventArgs.ToolTipText, this,
                    new Point(this.prevPoint.X, this.prevPoint.Y + this.CharHeight));
            }
        }

        protected internal void ShowError(string title, string error)
        {
            // OnToolTip does not reset these colors, so they stay on the shared ToolTip.
            this.ToolTip.BackColor = Color.Red;
            this.ToolTip.ForeColor = Color.Blue;
            this.ToolTip.ToolTipTitle = title;
            this.ToolTip.ToolTipIcon = ToolTipIcon.Error;

            this.ToolTip.Show(error, this, 0, 0);
        }
    }
}
