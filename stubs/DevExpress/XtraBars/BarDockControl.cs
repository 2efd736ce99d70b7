// Stand-in for DevExpress.XtraBars.BarDockControl: the strip along one side of a form where bars are docked.
// Its bars lie in rows (DockRow; a bar using the whole row has it alone), side by side in a row (DockCol, each at
// its Offset at least), and the control takes the size of its rows; along the left and right sides rows are columns.
// Each bar's DockRow and DockCol then tell the row (counted from 0) and place it lies in.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Controls;

namespace DevExpress.XtraBars
{
    public class BarDockControl : Panel
    {
        public BarManager Manager { get; set; }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            bool vertical = Dock == DockStyle.Left || Dock == DockStyle.Right;
            int across = 0, rowIndex = 0;
            foreach (var row in Controls.OfType<DockedBarControl>().Where(s => s.Bar != null && s.Bar.Visible).GroupBy(s => (s.Bar.DockRow, s.Bar.OptionsBar.UseWholeRow ? s.Bar.DockCol : int.MaxValue)).OrderBy(r => r.Key).ToList())
            {
                int along = 0, thickness = 0, colIndex = 0;
                foreach (var strip in row.OrderBy(s => s.Bar.DockCol).ToList())
                {
                    strip.Bar.DockRow = rowIndex; // a bar tells the row and place it lies in, as it is stored and shown again
                    strip.Bar.DockCol = colIndex++;
                    strip.LayoutStyle = vertical ? ToolStripLayoutStyle.VerticalStackWithOverflow : ToolStripLayoutStyle.HorizontalStackWithOverflow;
                    strip.AutoSize = !strip.Bar.OptionsBar.UseWholeRow;
                    if (!strip.AutoSize)
                        strip.Size = vertical ? new Size(strip.PreferredSize.Width, Height) : new Size(Width, strip.PreferredSize.Height);
                    along = Math.Max(along, strip.Bar.Offset);
                    strip.Location = vertical ? new Point(across, along) : new Point(along, across);
                    along += vertical ? strip.Height : strip.Width;
                    thickness = Math.Max(thickness, vertical ? strip.Width : strip.Height);
                }
                across += thickness;
                rowIndex++;
            }
            if (vertical)
                Width = across;
            else if (Dock == DockStyle.Top || Dock == DockStyle.Bottom)
                Height = across;
        }
    }
}
