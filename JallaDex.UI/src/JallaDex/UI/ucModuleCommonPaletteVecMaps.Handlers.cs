using System;
using System.Drawing;

namespace JallaDex.UI
{
    // The editors' handlers the sheet hooks and no file holds, written like the ones beside them:
    // each writes its value to the focused row's palette and redraws that row's preview.
    public partial class ucModuleCommonPaletteVecMaps
    {
        private void spinPolygonWidth_EditValueChanged(object sender, EventArgs e)
        {
            classPaletteVectorMaps palette = GetFocusedPalette(viewPolygons);
            palette.oWidth = Convert.ToInt32(spinPolygonWidth.Value);
            DrawPolygonLine(palette);
        }

        private void spinPolygonTextSize_EditValueChanged(object sender, EventArgs e)
        {
            classPaletteVectorMaps palette = GetFocusedPalette(viewPolygons);
            palette.oTextSize = Convert.ToInt32(spinPolygonTextSize.Value);
            DrawPolygonText(palette);
        }

        private void comboPolygonLineStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            classPaletteVectorMaps palette = GetFocusedPalette(viewPolygons);
            palette.oTypeLine = dashStyles[comboPolygonLineStyle.SelectedIndex];
            DrawPolygonLine(palette);
        }

        private void colorPolyline_EditValueChanged(object sender, EventArgs e)
        {
            classPaletteVectorMaps palette = GetFocusedPalette(viewPolylines);
            palette.oColor = colorPolyline.Color.ToArgb();
            DrawPolylineLines(palette);
        }

        private void colorPolylineTwo_EditValueChanged(object sender, EventArgs e)
        {
            classPaletteVectorMaps palette = GetFocusedPalette(viewPolylines);
            palette.oTwoColor = colorPolylineTwo.Color.ToArgb();
            DrawPolylineLines(palette);
        }

        private void spinPolylineTwoWidth_EditValueChanged(object sender, EventArgs e)
        {
            classPaletteVectorMaps palette = GetFocusedPalette(viewPolylines);
            palette.oTwoWidth = Convert.ToInt32(spinPolylineTwoWidth.Value);
            DrawPolylineLines(palette);
        }

        private void checkPolylineItalic_CheckedChanged(object sender, EventArgs e)
        {
            classPaletteVectorMaps palette = GetFocusedPalette(viewPolylines);
            palette.olfItalic = checkPolylineItalic.Checked;
            DrawPolylineText(palette);
        }

        private void lookupPolylineFont_EditValueChanged(object sender, EventArgs e)
        {
            classPaletteVectorMaps palette = GetFocusedPalette(viewPolylines);
            palette.olfTypeFont = (int)lookupPolylineFont.EditValue;
            DrawPolylineText(palette);
        }

        private void checkPointBold_CheckedChanged(object sender, EventArgs e)
        {
            classPaletteVectorMaps palette = GetFocusedPalette(viewPoints);
            palette.olfWeight = checkPointBold.Checked;
            DrawPointText(palette);
        }

        private void checkPointUnderline_CheckedChanged(object sender, EventArgs e)
        {
            classPaletteVectorMaps palette = GetFocusedPalette(viewPoints);
            palette.olfUnderline = checkPointUnderline.Checked;
            DrawPointText(palette);
        }

        private void spinPointTextSize_ValueChanged(object sender, EventArgs e)
        {
            classPaletteVectorMaps palette = GetFocusedPalette(viewPoints);
            palette.oTextSize = Convert.ToInt32(spinPointTextSize.Value);
            DrawPointText(palette);
        }

        private void lookupPointFont_EditValueChanged(object sender, EventArgs e)
        {
            classPaletteVectorMaps palette = GetFocusedPalette(viewPoints);
            palette.olfTypeFont = (int)lookupPointFont.EditValue;
            DrawPointText(palette);
        }

        /// <summary>
        /// The area's preview: a sample area filled with its colour and bordered with its border
        /// colour, width and line style (drawn like the lines' preview).
        /// </summary>
        private void DrawPolygonLine(classPaletteVectorMaps palette)
        {
            polygonLineGraphics.Clear(Color.Transparent);
            RectangleF area = new RectangleF(picturePolygonLine.Width / 2f - sampleLineLength / 2f, picturePolygonLine.Height / 2f - sampleLineHeight / 2f, sampleLineLength, sampleLineHeight);
            textBrush.Color = Color.FromArgb(palette.oColor);
            polygonLineGraphics.FillRectangle(textBrush, area);
            linePen.Color = Color.FromArgb(palette.oTwoColor);
            linePen.Width = palette.oWidth;
            linePen.DashStyle = palette.oTypeLine;
            if (linePen.DashStyle == System.Drawing.Drawing2D.DashStyle.Custom)
                linePen.DashPattern = new float[2] { 6f, 6f };
            polygonLineGraphics.DrawRectangle(linePen, area.X, area.Y, area.Width, area.Height);
            picturePolygonLine.Invalidate();
        }
    }
}
