// Stand-in for the FastColoredTextBox code editor: a multi-line TextBox that maps points to
// (char, line) places and shows tooltips for the word under the mouse.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FastColoredTextBoxNS
{
    public class FastColoredTextBox : TextBox
    {
        private readonly Timer toolTipTimer = new Timer { Interval = 500 };

        public FastColoredTextBox()
        {
            Multiline = true;
            ScrollBars = ScrollBars.Both;
            WordWrap = false;
            AcceptsTab = true;
            ToolTip = new ToolTip();
            toolTipTimer.Tick += (s, e) => { toolTipTimer.Stop(); OnToolTip(); };
        }

        public ToolTip ToolTip { get; set; }

        public Color CaretColor { get; set; } = Color.Black;

        public Color SelectionColor { get; set; } = Color.Blue;

        public int CharHeight => Font.Height;

        public int CharWidth => TextRenderer.MeasureText("M", Font).Width;

        /// <summary>Line texts, as the editor numbers them.</summary>
        internal string[] LinesOfText => Text.Replace("\r\n", "\n").Split('\n');

        public Place PointToPlace(Point point)
        {
            int index = GetCharIndexFromPosition(point);
            return IndexToPlace(index);
        }

        public Point PlaceToPoint(Place place)
        {
            return GetPositionFromCharIndex(PlaceToIndex(place));
        }

        internal Place IndexToPlace(int index)
        {
            int line = GetLineFromCharIndex(index);
            return new Place(index - GetFirstCharIndexFromLine(line), line);
        }

        internal int PlaceToIndex(Place place)
        {
            if (place.iLine < 0)
                return 0;
            int first = GetFirstCharIndexFromLine(place.iLine);
            return first < 0 ? TextLength : first + place.iChar;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (ToolTip != null)
            {
                toolTipTimer.Stop();
                toolTipTimer.Start();
            }
        }

        /// <summary>Called when the mouse rests over the text; a derived editor fills the tooltip.</summary>
        protected virtual void OnToolTip()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                toolTipTimer.Dispose();
                ToolTip?.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
