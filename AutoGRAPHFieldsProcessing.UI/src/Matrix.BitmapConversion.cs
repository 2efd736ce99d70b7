using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace AutoGRAPHFieldsProcessing.UI
{
    public partial class Matrix
    {
        /// <summary>
        /// Turns one band of rows of the field picture into cells: a white pixel is a cell of the
        /// field (flag 0x80, no passes yet) and is counted in TotalCntr; holes and the ground around
        /// the field stay 0. The picture is read as 32-bit pixels, whatever format it was drawn in.
        /// </summary>
        private void convertBmp16ForThread(Bitmap bmp16, Rectangle rect)
        {
            if (rect.Width <= 0 || rect.Height <= 0)
            {
                return;
            }

            BitmapData data = bmp16.LockBits(rect, ImageLockMode.ReadOnly, PixelFormat.Format32bppRgb);
            try
            {
                var row = new int[rect.Width];
                int fieldCells = 0;
                for (int y = 0; y < rect.Height; y++)
                {
                    Marshal.Copy(data.Scan0 + y * data.Stride, row, 0, rect.Width);
                    for (int x = 0; x < rect.Width; x++)
                    {
                        if ((row[x] & 0xFFFFFF) == 0xFFFFFF)
                        {
                            Bytes[rect.X + x, rect.Y + y] = 0x80;
                            fieldCells++;
                        }
                    }
                }
                TotalCntr += fieldCells;
            }
            finally
            {
                bmp16.UnlockBits(data);
            }
        }
    }
}
