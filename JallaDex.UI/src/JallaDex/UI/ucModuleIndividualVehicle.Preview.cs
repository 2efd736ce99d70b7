using System.Drawing;

namespace JallaDex.UI
{
    public partial class ucModuleIndividualVehicle
    {
        /// <summary>
        /// Redraws the cursor preview: the chosen vehicle symbol in the chosen colour at the chosen size factor, centred
        /// in the left half, and a name sample in the chosen text size beside it (past the largest symbol's half width).
        /// </summary>
        void ColorLineCursorJam()
        {
            if (this.graphics_test == null)
                return;
            this.graphics_test.Clear(Color.White);
            this.grImages.SetScale(this.prmSet.factorCursor);
            this.grImages.Canvas = this.graphics_test;
            this.grImages.Width = this.pte_PictureCursor.Width;
            this.grImages.Height = this.pte_PictureCursor.Height;
            this.grImages.SelectPaths(this.ice_SelectCursor.SelectedIndex);
            this.grImages.QuaternaryRenderer.Invoke(0d, this.iSmalHeight, this.iSmalHeight, this.cee_ColorTrain.Color);
            using (Font font = new Font(FontFamily.GenericSansSerif, System.Math.Max(1, this.prmSet.iTextSizeVehicle)))
                this.graphics_test.DrawString(this.strExample, font, Brushes.Black, this.iSmalHeight + this.iSmalWidth, this.iSmalHeight);
            this.pte_PictureCursor.Invalidate();
        }
    }
}
