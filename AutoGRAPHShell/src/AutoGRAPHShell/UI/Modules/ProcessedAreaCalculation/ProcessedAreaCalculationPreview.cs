using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;

namespace AutoGRAPHShell.UI.Modules.ProcessedAreaCalculation
{
    /// <summary>
    /// The preview of the units sheet: the implement seen from behind, each unit a strip at its
    /// offset from the centre line with its width, the focused unit in the trace colour. The picture
    /// is drawn once into a bitmap (DrawTrace) and copied to the screen on each paint (Repaint).
    /// </summary>
    public class ProcessedAreaCalculationPreview : Panel
    {
        private Bitmap trace;

        public ProcessedAreaCalculationPreview()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        public void DrawTrace(AGInterfaces.UI.IAutoGRAPHShell shell, IList<Unit> units, int focusedIndex, uint traceColour)
        {
            Size size = ClientSize;
            if (size.Width <= 0 || size.Height <= 0)
                return;
            Bitmap bitmap = new Bitmap(size.Width, size.Height);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(BackColor);
                double left = 0.0, right = 0.0;
                foreach (Unit unit in units ?? new List<Unit>())
                {
                    left = Math.Min(left, unit.Offset - unit.Width / 2.0);
                    right = Math.Max(right, unit.Offset + unit.Width / 2.0);
                }
                double span = Math.Max(right - left, 1.0);
                float scale = (float)((size.Width - 20) / span);
                float centre = 10 + (float)(-left * scale);
                using (Pen axis = new Pen(Color.Gray) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dash })
                    g.DrawLine(axis, centre, 0, centre, size.Height);
                Color focused = Color.FromArgb(unchecked((int)traceColour));
                int count = units?.Count ?? 0;
                float rowHeight = count == 0 ? 0 : Math.Max(4f, (size.Height - 20f) / count);
                for (int i = 0; i < count; i++)
                {
                    Unit unit = units[i];
                    float x = centre + (float)((unit.Offset - unit.Width / 2.0) * scale);
                    RectangleF strip = new RectangleF(x, 10 + i * rowHeight, Math.Max(1f, (float)(unit.Width * scale)), Math.Max(2f, rowHeight - 2));
                    using (Brush brush = new SolidBrush(i == focusedIndex ? focused : Color.LightGray))
                        g.FillRectangle(brush, strip);
                    g.DrawRectangle(Pens.Black, strip.X, strip.Y, strip.Width, strip.Height);
                }
            }
            Bitmap previous = trace;
            trace = bitmap;
            previous?.Dispose();
            Repaint(ClientRectangle);
        }

        public void Repaint(Rectangle clip)
        {
            if (trace == null || !IsHandleCreated)
                return;
            using (Graphics g = CreateGraphics())
                g.DrawImage(trace, clip, clip, GraphicsUnit.Pixel);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                trace?.Dispose();
            base.Dispose(disposing);
        }
    }
}
