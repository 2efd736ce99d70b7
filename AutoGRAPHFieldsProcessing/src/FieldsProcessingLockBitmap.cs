/*
 * Copies a bitmap's raw bytes into a managed array so callers can read and change them, then
 * writes them back. LockBits must run before any pixel access, and UnlockBits must run after it to
 * copy Pixels back and release the lock. Each pixel method addresses one byte at y*Stride+x, so x
 * is a byte offset within the row. It matches the pixel column only for formats with one byte per
 * pixel.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using AGInterfaces;


namespace AutoGRAPHFieldsProcessing
{
    public class FieldsProcessingLockBitmap
    {

        private readonly Bitmap _source;

        private IntPtr _ptrFirstPixel = IntPtr.Zero;

        private BitmapData _bitmapData;

        public byte[] Pixels { get; set; }

        public int Width { get; private set; }

        public int Height { get; private set; }

        public int Stride { get; private set; }

        public FieldsProcessingLockBitmap(Bitmap source)
        {
            this._source = source;
        }

        public void LockBits()
        {
            try
            {
                this.Width = this._source.Width;
                this.Height = this._source.Height;
                Rectangle rect = new Rectangle(0, 0, this.Width, this.Height);
                this._bitmapData = this._source.LockBits(rect, ImageLockMode.ReadWrite, this._source.PixelFormat);
                this.Stride = this._bitmapData.Stride;
                // Stride includes row padding, so the buffer holds every row in full; for example,
                // stride 12 and height 3 give 36 bytes.
                int num = this.Stride * this.Height;
                this.Pixels = new byte[num];
                this._ptrFirstPixel = this._bitmapData.Scan0;
                Marshal.Copy(this._ptrFirstPixel, this.Pixels, 0, num);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void UnlockBits()
        {
            try
            {
                // Edits made through the pixel methods reach the bitmap only here, and the number
                // of bytes copied back follows the current length of Pixels.
                Marshal.Copy(this.Pixels, 0, this._ptrFirstPixel, this.Pixels.Length);
                this._source.UnlockBits(this._bitmapData);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public byte GetPixel(int x, int y)
        {
            // With Stride 12, x 3 and y 2, the index is 2*12+3 = 27.
            int num = y * this.Stride + x;
            return this.Pixels[num];
        }

        public void SetPixel(int x, int y, byte pixel)
        {
            int num = y * this.Stride + x;
            this.Pixels[num] = pixel;
        }

        public void UpdatePixel(int x, int y, byte pixel)
        {
            int num = y * this.Stride + x;
            // Bits are ORed in and never cleared, so 0x0F followed by 0xF0 leaves 0xFF.
            this.Pixels[num] |= pixel;
        }
    }
}
