/*
 * Extension helpers for drawing and images. getCorrectedBounds fits a rectangle into a screen's
 * working area, first clamping its size and then shifting its position, with each step gated by
 * BoundsSpecified flags. GetRoundedRectangle builds a closed path with rounded corners. The last
 * three methods copy image collections, either between the DevExpress and AGInterfaces.Extenders
 * types or into a new DevExpress collection of cloned images.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace AGInterfaces.UI.Extenders
{
/// <summary>
/// Класс-расширитель для классов, работающих с графикой
/// </summary>
    public static class GraphicsExtenders
    {
        /// <summary>
        /// вычисление скоректированных границ прямоугольника, находящегося между границами экрана
        /// </summary>
        /// <param name="specified">флаги, обозначающие координаты, ширину и высоту прямоугольника</param>
        /// <returns></returns>
        public static Rectangle getCorrectedBounds(this Rectangle rect, BoundsSpecified specified)
        {
            // Passes the rectangle as its own owner, so Screen.GetWorkingArea picks the display
            // that holds the largest part of it.
            return rect.getCorrectedBounds(specified, rect);
        }

        /// <summary>
        /// вычисление скоректированных границ прямоугольника, находящегося между границами экрана, на котором находится ownerRect (0,0,0,0), если результат пустой, то вычисление происходит для экрана, на котором находится ownerRect
        /// </summary>
        /// <param name="specified">флаги, обозначающие координаты, ширину и высоту прямоугольника</param>
        /// <param name="ownerRect">прямоугольник, по которому вычисляются границы экрана или рабочего стола</param>
        /// <returns></returns>
        public static Rectangle getCorrectedBounds(this Rectangle rect, BoundsSpecified specified, Rectangle ownerRect)
        {
            //вначале размер
            Rectangle workingArea = Screen.GetWorkingArea(ownerRect);
            // Size is fixed before position because the right and bottom shifts below subtract the
            // width or height, which must by then be no larger than the working area; a negative
            // size becomes zero.
            if ((specified & BoundsSpecified.Width) != BoundsSpecified.None)
            {
                if (rect.Width < 0)
                {
                    rect.Width = 0;
                }
                else if (rect.Width > workingArea.Width)
                {
                    rect.Width = workingArea.Width;
                }
            }
            if ((specified & BoundsSpecified.Height) != BoundsSpecified.None)
            {
                if (rect.Height < 0)
                {
                    rect.Height = 0;
                }
                else if (rect.Height > workingArea.Height)
                {
                    rect.Height = workingArea.Height;
                }
            }

            //затем положение
            if ((specified & BoundsSpecified.X) != BoundsSpecified.None)
            {
                // Only one edge is corrected: a rectangle starting left of the area snaps to its
                // left edge, otherwise one overflowing on the right is moved back; with an area
                // from 0 to 1920, X 1800 and width 300, Right is 2100, so X becomes 1620.
                if (rect.Left < workingArea.Left)
                {
                    rect.X = workingArea.Left;
                }
                else if (rect.Right > workingArea.Right)
                {
                    rect.X = workingArea.Right - rect.Width;
                }
            }

            // Same rule vertically, comparing Top and Bottom with the working area.
            if ((specified & BoundsSpecified.Y) != BoundsSpecified.None)
            {
                if (rect.Top < workingArea.Top)
                {
                    rect.Y = workingArea.Top;
                }
                else if (rect.Bottom > workingArea.Bottom)
                {
                    rect.Y = workingArea.Bottom - rect.Height;
                }
            }

            return rect;
        }

        /// <summary>
        /// Создание прямоугольника с закругленными краями
        /// </summary>
        /// <param name="rect">координаты создаваемого прямоугольника</param>
        /// <param name="radius">радиус закругления</param>
        /// <returns>созданный объект класса GraphicsPath</returns>
        public static GraphicsPath GetRoundedRectangle(Rectangle rect, float radius)
        {
            GraphicsPath path = new GraphicsPath();
            // Negative radii and radii below 0.05 give a plain rectangle path with no arcs; the
            // caller owns the returned GraphicsPath either way and should dispose it.
            if (radius < 0 || Math.Abs(radius) < 0.05)
            {
                path.AddRectangle(rect);
                return path;
            }
            // The radius is capped at half the shorter side so opposite arcs cannot overlap; for a
            // 100 by 40 rectangle and radius 30 it becomes min(30, 50, 20) = 20, giving 40-wide
            // arc boxes.
            radius = (float)Math.Min(radius, Math.Min(rect.Width / 2.0, rect.Height / 2.0));

            float diameter = radius * 2.0F;
            RectangleF arcRect = new RectangleF(rect.Location, new SizeF(diameter, diameter));
            // Arcs run clockwise from the top-left corner, each sweeping 90 degrees; GraphicsPath
            // joins consecutive arcs of one figure with straight edges, and CloseFigure adds the
            // final left edge.
            path.AddArc(arcRect, 180, 90);

            // top-right arc
            arcRect.X = rect.Right - diameter;
            path.AddArc(arcRect, 270, 90);

            // bottom-right arc
            arcRect.Y = rect.Bottom - diameter;
            path.AddArc(arcRect, 0, 90);

            // bottom-left arc
            arcRect.X = rect.Left;
            path.AddArc(arcRect, 90, 90);

            // close path
            path.CloseFigure();

            return path;
        }

        /// <summary>
        /// Returns null for a null source; otherwise it adds each source Image object itself, with
        /// its key, in index order.
        /// </summary>
        public static DevExpress.Utils.ImageCollection ToDEImageCollection(
                        this AGInterfaces.Extenders.ImageCollection collection)
        {
            if (collection == null)
                return null;
            DevExpress.Utils.ImageCollection retVal = new DevExpress.Utils.ImageCollection();
            retVal.ImageSize = collection.ImageSize;
            for (int i = 0; i < collection.Images.Count; i++)
            {
                retVal.AddImage(collection.Images[i], collection.Images.KeyOf(i));
            }

            return retVal;
        }

        public static AGInterfaces.Extenders.ImageCollection  ToAGImageCollection(
                     this DevExpress.Utils.ImageCollection collection)
        {
            if (collection == null)
                return null;
            AGInterfaces.Extenders.ImageCollection retVal = new AGInterfaces.Extenders.ImageCollection();
            retVal.ImageSize = collection.ImageSize;
            for (int i = 0; i < collection.Images.Count; i++)
            {
                retVal.AddImage(collection.Images[i], collection.Images.Keys[i]);
            }
            return retVal;
        }

        /// <summary>
        /// Создание глубокой копии коллекции картинок
        /// </summary>
        /// <param name="images">Копируемая коллекция</param>
        public static DevExpress.Utils.ImageCollection createCopy(this DevExpress.Utils.ImageCollection images)
        {
            DevExpress.Utils.ImageCollection newImages = new DevExpress.Utils.ImageCollection();
            newImages.ImageSize = images.ImageSize;
            for (int i = 0; i < images.Images.Count; ++i)
            {
                Image img = images.Images[i];
                // Locking each image during Clone keeps other code that locks the same Image from
                // using it mid-copy; a null collection throws NullReferenceException when
                // ImageSize is read.
                lock (img)
                {
                    newImages.AddImage((Image)img.Clone(), images.Images.Keys[i]);
                }
            }
            return newImages;
        }
    }
}
