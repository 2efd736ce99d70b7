// Stand-in for DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs: the cell a grid is about to draw.
using System;
using DevExpress.Utils;

namespace DevExpress.XtraGrid.Views.Base
{
    public class RowCellCustomDrawEventArgs : CustomDrawEventArgs
    {
        public RowCellCustomDrawEventArgs() { }

        public RowCellCustomDrawEventArgs(int rowHandle, AppearanceObject appearance)
        {
            RowHandle = rowHandle;
            Appearance = appearance;
        }

        /// <summary>The row of the cell.</summary>
        public int RowHandle { get; }

        /// <summary>Colours the cell is drawn with; a handler may change them.</summary>
        public override AppearanceObject Appearance { get; } = new AppearanceObject();

        public RowCellCustomDrawEventArgs(int rowHandle, DevExpress.XtraGrid.Columns.GridColumn column, System.Drawing.Graphics graphics, System.Drawing.Rectangle bounds, string displayText)
            : this(rowHandle, new AppearanceObject())
        {
            Column = column;
            Graphics = graphics;
            Bounds = bounds;
            DisplayText = displayText;
        }

        public DevExpress.XtraGrid.Columns.GridColumn Column { get; }

        public new System.Drawing.Graphics Graphics { get; }

        /// <summary>The cell's rectangle in the grid.</summary>
        public override System.Drawing.Rectangle Bounds { get; }

        /// <summary>The text the cell shows; a handler may change it.</summary>
        public string DisplayText { get; set; }
        /// <summary>The value of the cell.</summary>
        public object CellValue { get; set; }

        /// <summary>The cell's view info (a Grid.ViewInfo.GridCellInfo).</summary>
        public object Cell { get; set; }

        public new bool Handled { get; set; }

        /// <summary>Drawing helpers over the cell's graphics (fonts are made without them).</summary>
        public override DevExpress.Utils.Drawing.GraphicsCache Cache => cache ?? (cache = new DevExpress.Utils.Drawing.GraphicsCache(Graphics));

        private DevExpress.Utils.Drawing.GraphicsCache cache;

        /// <summary>Draws the cell as the view would: its background and its text.</summary>
        public void DefaultDraw()
        {
            if (Graphics == null)
                return;
            using (var back = new System.Drawing.SolidBrush(Appearance.BackColor.IsEmpty ? System.Drawing.SystemColors.Window : Appearance.BackColor))
                Graphics.FillRectangle(back, Bounds);
            System.Windows.Forms.TextRenderer.DrawText(Graphics, DisplayText ?? string.Empty, Appearance.Font ?? System.Drawing.SystemFonts.DefaultFont, Bounds,
                Appearance.ForeColor.IsEmpty ? System.Drawing.SystemColors.WindowText : Appearance.ForeColor, System.Windows.Forms.TextFormatFlags.VerticalCenter);
        }

        /// <summary>A cell to be drawn with the cache's graphics (none: only its text is asked for).</summary>
        public RowCellCustomDrawEventArgs(DevExpress.Utils.Drawing.GraphicsCache cache, System.Drawing.Rectangle bounds, AppearanceObject appearance, int rowHandle,
            DevExpress.XtraGrid.Columns.GridColumn column, object cellValue, string displayText)
        {
            this.cache = cache;
            Graphics = cache?.Graphics;
            Bounds = bounds;
            Appearance = appearance ?? new AppearanceObject();
            RowHandle = rowHandle;
            Column = column;
            CellValue = cellValue;
            DisplayText = displayText;
        }
    }
}
