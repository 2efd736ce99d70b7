/*
 * Extension methods that decide whether an element's image should be shown by testing a named
 * parameter value against a threshold, then add the image to a list. Other methods fit images into
 * rectangles or fixed sizes while keeping their aspect ratio, shrink images by averaging blocks of
 * pixels, and remove duplicate color settings. ShrinkImage relies on GetAverageColor for each
 * output pixel and falls back to Resize when the image size is not a multiple of the factor. The
 * methods share no state.
 */
using AGInterfaces;
using AGInterfaces.Extenders;
using AutoGRAPHShell.UI.Extenders;
using DevExpress.Utils;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using AutoGRAPHShell.UI;

namespace AutoGRAPHShell.UI.Extenders
{
    /// <summary>
    /// Методы расширения для изображений
    /// </summary>
    public static class ImageExtenders
    {
        /// <summary>
        /// Добавление параметров изображения в коллекцию
        /// </summary>
        /// <param name="images">Коллекция параметров изображений</param>
        /// <param name="imageProps">Параметры элемента (?)</param>
        /// <param name="finalParams">Параметры карточки устройства</param>
        /// <param name="addAlways">1, если изображение добавляется вне зависимости от комбинации допусков</param>
        /// <param name="collection">Коллекция изображений из новой схемы</param>
        public static void addImageProperties(this List<ImageProperties> images, ElementImageProps imageProps, System.Collections.Generic.SortedDictionary<string, object> finalParams, bool addAlways, AGInterfaces.Extenders.Images collection)
        {
            // When addAlways is false and a parameter is named, the image is added only if that
            // parameter has a value that passes the comparison. An empty parameter name adds the
            // image unconditionally.
            if (!addAlways)
            {
                if (!string.IsNullOrWhiteSpace(imageProps.parameter))
                {
                    // Without card parameters the condition cannot be checked, so the image is
                    // skipped.
                    if (finalParams == null) return;
                    object parValue;
                    // The key is the parameter name plus "_" plus the enum member name. The Raw
                    // value is tried first and the Display value is used only if Raw is absent.
                    // For example, "speed" looks up "speed_Raw" and then "speed_Display".
                    if ((!finalParams.TryGetValue(imageProps.parameter + "_" + AddValueType.Raw.ToString(), out parValue))
                        &&
                        (!finalParams.TryGetValue(imageProps.parameter + "_" + AddValueType.Display.ToString(), out parValue)))
                        return;
                    // Dates and images have no numeric meaning for the comparison, so such values
                    // never add the image.
                    if (parValue is System.DateTime || parValue is System.Drawing.Image)
                        return;
                    // The comparison function is picked by using oper as an index into the compare
                    // table. The parameter value is converted to double and compared with the
                    // threshold imageProps.value.
                    if (!CompareOperations.compare[(int)imageProps.oper](ArrayOperations.convertValueToDouble(parValue), imageProps.value))
                        return;
                }
            }
            // If the named image is missing from the collection, the entry stored under the
            // empty-string name is used instead.
            System.Drawing.Image image = collection[imageProps.image];
            if (image == null)
                image = collection[string.Empty];
            // Only MainImageProps carries a hue. Every other element gets Color.FromArgb(0), the
            // all-zero ARGB color.
            images.Add(new AGInterfaces.UI.ImageProperties(image, imageProps.image, imageProps.turn,
                imageProps.opaque, System.Drawing.Color.FromArgb(imageProps is MainImageProps ? ((MainImageProps)imageProps).hue : 0)));
        }

        /// <summary>    
        /// Вывод изображения на графический результат в соответствии со способом выравнивания
        /// </summary>
        /// <param name="g">Графический результат</param>
        /// <param name="alignment">Выравнивание</param>
        /// <param name="Bounds">Область изображения</param>
        /// <param name="image">Изображение</param>
        public static void DrawImageWithAlign(this Graphics g, HorzAlignment alignment, Rectangle Bounds, Image image)
        {
            // An image that fits in both dimensions is drawn at its natural size and centered
            // vertically.
            if (image.Width <= Bounds.Width && image.Height <= Bounds.Height)
            {
                // This uses integer division. Example: Bounds.Top 10, Bounds.Height 40 and an
                // image 20 high give top = 10 + 10 = 20.
                int top = Bounds.Top + (Bounds.Height - image.Height) / 2;
                Rectangle area;
                if (alignment == HorzAlignment.Near) area = new Rectangle(Bounds.Left, top, image.Width, image.Height);
                else if (alignment == HorzAlignment.Far) area = new Rectangle(Bounds.Right - image.Width - 2, top, image.Width, image.Height);
                else area = new Rectangle(Bounds.Left + (Bounds.Width - image.Width - 2) / 2, top, image.Width, image.Height);
                g.DrawImageUnscaledAndClipped(image, area);
                return;
            }
            int width, height;
            // Cross-multiplication compares the aspect ratios without dividing. Example: a 50x100
            // image in 100x40 bounds gives 2000 < 10000, so the image is relatively taller and is
            // fitted to the height: width = round(40*50/100) = 20, height = 40.
            if (image.Width * Bounds.Height < Bounds.Width * image.Height)
            {
                width = (int)Math.Round((double)(Bounds.Height * image.Width) / (double)image.Height, MidpointRounding.AwayFromZero);
                height = Bounds.Height;
            }
            else
            {
                // The image is relatively wider or has the same ratio, so it fills the full width
                // and its height is scaled proportionally.
                width = Bounds.Width;
                height = (int)Math.Round((double)(Bounds.Width * image.Height) / (double)image.Width, MidpointRounding.AwayFromZero);
            }
            int scaledTop = Bounds.Top + (Bounds.Height - height) / 2;
            Rectangle scaledArea;
            if (alignment == HorzAlignment.Near) scaledArea = new Rectangle(Bounds.Left, scaledTop, width, height);
            else if (alignment == HorzAlignment.Far) scaledArea = new Rectangle(Bounds.Right - width - 2, scaledTop, width, height);
            else scaledArea = new Rectangle(Bounds.Left + (Bounds.Width - width - 2) / 2, scaledTop, width, height);
            // Unlike the branch above, DrawImage stretches the image to scaledArea.
            g.DrawImage(image, scaledArea);
        }

        /// <summary>    
        /// Получение изображения
        /// </summary>
        /// <param name="imgs">Коллекция изображений</param>
        /// <param name="name">Имя изображения</param>
        /// <param name="img">Изображение</param>
        /// <returns>1, если извлечение успешно</returns>
        public static bool TryGetValue(this DevExpress.Utils.Images imgs, string name, out Image img)
        {
            // Checking Keys first lets a missing name return false with a null image instead of
            // going through the indexer.
            if (!imgs.Keys.Contains(name))
            {
                img = null;
                return false;
            }
            img = imgs[name];
            return true;
        }

        /// <summary>    
        /// Масштабирование изображения
        /// </summary>
        /// <param name="bmp">Изображение</param>
        /// <param name="width">Требуемая ширина</param>
        /// <param name="height">Требуемая высота</param>
        /// <returns>Масштабированное изображение</returns>
        public static Image Resize(this Image bmp, int width, int height)
        {
            // The result is always width x height. A larger image is scaled down and centered, a
            // smaller one is centered unscaled, and an image of exactly that size is returned as
            // the same instance.
            if (bmp.Width > width || bmp.Height > height)
            {
                Bitmap img = new Bitmap(width, height);
                int scaledWidth, scaledHeight;
                // Example: a 200x100 image into 50x50 gives 200*50 = 10000 >= 50*100 = 5000, so
                // the width limits the size. scaledHeight = round(50*100/200) = 25, and the image
                // is drawn at (0, 12) with size 50x25.
                if (bmp.Width * height >= width * bmp.Height)
                {
                    scaledHeight = (int)Math.Round((double)(width * bmp.Height) / (double)bmp.Width, MidpointRounding.AwayFromZero);
                    scaledWidth = width;
                }
                else
                {
                    scaledWidth = (int)Math.Round((double)(height * bmp.Width) / (double)bmp.Height, MidpointRounding.AwayFromZero);
                    scaledHeight = height;
                }
                Graphics graphics = Graphics.FromImage(img);
                // Half-pixel offset and bicubic interpolation give smoother edges when
                // downscaling.
                graphics.PixelOffsetMode = PixelOffsetMode.Half;
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graphics.DrawImage(bmp, (width - scaledWidth) / 2, (height - scaledHeight) / 2, scaledWidth, scaledHeight);
                bmp = img;
            }
            else if (bmp.Width < width || bmp.Height < height)
            {
                Bitmap paddedImage = new Bitmap(width, height);
                Graphics paddedGraphics = Graphics.FromImage(paddedImage);
                paddedGraphics.DrawImageUnscaledAndClipped(bmp, new Rectangle((width - bmp.Width) / 2, (height - bmp.Height) / 2, bmp.Width, bmp.Height));
                bmp = paddedImage;
            }
            // Callers may get back the very object they passed in when no change was needed.
            return bmp;
        }

        /// <summary>
        /// Уменьшение изображения усреднением цвета блоков пикселей
        /// </summary>
        /// <param name="image">Изображение</param>
        /// <param name="factor">Степень уменьшения</param>
        /// <returns>Уменьшенное изображение</returns>
        internal static Image ShrinkImage(this Image image, int factor)
        {
            // A factor of 0 or a negative factor would make the block loop meaningless.
            if (factor < 1)
            {
                throw new ArgumentOutOfRangeException("factor", "Не меньше 1");
            }
            Size size = image.Size;
            int width = size.Width / factor;
            int height = size.Height / factor;
            // A factor larger than either dimension gives a zero-sized result, which is rejected
            // with the same error.
            if (width <= 0 || height <= 0)
            {
                throw new ArgumentOutOfRangeException("factor", "Не меньше 1");
            }
            // Leftover rows or columns would form partial blocks, so Resize is used with the
            // floored size instead. Example: 101x100 with factor 2 becomes a 50x50 Resize.
            if (size.Width % factor != 0 || size.Height % factor != 0)
            {
                return Resize(image, width, height);
            }
            // Copying into a Bitmap allows GetPixel on any Image type.
            Bitmap bitmap = new Bitmap(image);
            Bitmap result = new Bitmap(width, height);
            int pixelsPerBlock = factor * factor;
            // col and row advance by factor, so output pixel (x, y) averages the source block that
            // starts at (x*factor, y*factor).
            for (int x = 0, col = 0; x < width; x++, col += factor)
            {
                for (int y = 0, row = 0; y < height; y++, row += factor)
                {
                    result.SetPixel(x, y, GetAverageColor(bitmap, col, row, factor, pixelsPerBlock));
                }
            }
            return result;
        }

        /// <summary>
        /// Получить усреднённый цвет блока пикселей
        /// </summary>
        /// <param name="e">Точечное изображение</param>
        /// <param name="col">Столбец начала блока</param>
        /// <param name="row">Строка начала блока</param>
        /// <param name="size">Размер блока</param>
        /// <param name="num">Количество пикселей в блоке</param>
        /// <returns>Полученный цвет</returns>
        private static Color GetAverageColor(this Bitmap e, int col, int row, int size, int num)
        {
            // The channel sums stay small: at most 255 * num per channel. Integer division then
            // truncates. Example: a 2x2 block with red values 255, 255, 0, 0 averages to 510 / 4 =
            // 127.
            int red = 0;
            int green = 0;
            int blue = 0;
            int alpha = 0;
            for (int i = col; i < col + size; i++)
            {
                for (int j = row; j < row + size; j++)
                {
                    Color pixel = e.GetPixel(i, j);
                    red += pixel.R;
                    green += pixel.G;
                    blue += pixel.B;
                    alpha += pixel.A;
                }
            }
            alpha /= num;
            red /= num;
            green /= num;
            blue /= num;
            return Color.FromArgb(alpha, red, green, blue);
        }

        /// <summary>
        /// Получение уникальных параметров цвета из коллекции
        /// </summary>
        /// <param name="colorProps">Параметры цвета</param>
        /// <returns>Массив уникальных параметров цвета</returns>
        public static ColorProps[] getUniqueColorProps(this List<ColorProps> colorProps)
        {
            // A null list gives null, not an empty array.
            if (colorProps == null)
                return null;
            List<ColorProps> res = new List<ColorProps>(colorProps.Count);
            // Only the first ColorProps for each value is kept, checked against every item kept so
            // far. The survivors are then sorted by value in ascending order.
            foreach (ColorProps c in colorProps)
                if (res.All(e => c.value != e.value))
                    res.Add(c);
            return res.OrderBy(e => e.value).ToArray();
        }
    }
}
