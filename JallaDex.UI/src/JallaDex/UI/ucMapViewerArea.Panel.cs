using System.Drawing;
using System.Drawing.Printing;
using AGInterfaces;

namespace JallaDex.UI
{
    // Members the panel calls on the viewer and no file holds, written from their calls.
    public partial class ucMapViewerArea
    {
        /// <summary>Another map or other layers came into the view: the map is drawn again.</summary>
        internal void UpdateDrawableLayersMap() => ReloadMap();
        internal void UpdateLayers() => RedrawMap();
        internal void UpdateView() => ReloadMap();

        /// <summary>No car is chosen any more.</summary>
        internal void ClearSelection() => Context.SelectedCar = null;

        /// <summary>The layers let go of the shell they worked for (the panel is reset).</summary>
        internal void ClearLayers()
        {
            foreach (global::ShellHost layer in mapLayers)
                layer.Shell = null;
        }

        /// <summary>The view's map gives a place for the view's centre (a map is shown).</summary>
        internal bool IsFindMap => MapViewport.GetCursorPoint() != null;

        /// <summary>The place at the view's centre; -777 in each value when no map is shown.</summary>
        internal Coordinates PositionFindMap()
        {
            GeoClasses.PointDouble centre = MapViewport.GetCursorPoint();
            return centre == null ? new Coordinates(-777, -777, -777) : new Coordinates(centre.Latitude, centre.Longitude, 0);
        }

        /// <summary>Shows a text (a found address) as a hint over the middle of the map.</summary>
        internal void PrintTextInfoAtLayerMap(string text, string title) => ShowToolTip(null, text, title, Width / 2f, Height / 2f);

        /// <summary>Prints the map picture as shown, fitted to the page (or shows the page first).</summary>
        internal void PrintMap(bool preview = false)
        {
            using (Bitmap picture = new Bitmap(System.Math.Max(1, Width), System.Math.Max(1, Height)))
            using (PrintDocument document = new PrintDocument())
            {
                DrawToBitmap(picture, new Rectangle(0, 0, picture.Width, picture.Height));
                document.PrintPage += (sender, e) => e.Graphics.DrawImage(picture, e.MarginBounds);
                if (!preview)
                    document.Print();
                else
                    using (System.Windows.Forms.PrintPreviewDialog dialog = new System.Windows.Forms.PrintPreviewDialog { Document = document })
                        dialog.ShowDialog(this);
            }
        }
    }
}
