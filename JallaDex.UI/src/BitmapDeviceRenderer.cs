/*
 * Draws a 32-bit ARGB Bitmap onto the Graphics that produced a device context. DrawBitmap takes
 * the lock, sizes a pinned pixel buffer and a matching bitmap header to the bitmap, then returns
 * the context to its Graphics and draws the bitmap there unscaled. Dispose or the finalizer frees
 * the pinned buffer.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

internal sealed class BitmapDeviceRenderer : IDisposable
{
    private int width;
    private int height;
    private int[] pixels;
    private GCHandle pixelsHandle;
    private BitmapDeviceRenderer.BitmapInfo bitmapInfo;
    private Rectangle bounds = new Rectangle(0, 0, 0, 0);
    private object syncRoot = new object();

    private void Resize(int newWidth, int newHeight)
    {
        // The old handle is freed first, so only one pinned buffer is held at a time.
        if (pixelsHandle.IsAllocated)
            pixelsHandle.Free();
        width = newWidth;
        height = newHeight;
        pixels = new int[width * height];
        // Pinning keeps the array's address fixed while the handle is held.
        pixelsHandle = GCHandle.Alloc((object) pixels, GCHandleType.Pinned);
        BitmapDeviceRenderer.BitmapInfo info = new BitmapDeviceRenderer.BitmapInfo();
        info.Header.BitCount = 32;
        info.Header.Planes = 1;
        // 40 is the byte size of BitmapHeader: four ints, two shorts, one more int and two doubles
        // sum to 40.
        info.Header.HeaderSize = 40;
        info.Header.Width = width;
        // A negative height marks the rows as stored top-down.
        info.Header.Height = -height;
        // Multiplication binds before the shift, so this is width*height*4 bytes; 100x50 gives
        // 20000.
        info.Header.ImageSize = width * height << 2;
        bitmapInfo = info;
        bounds = new Rectangle(0, 0, newWidth, newHeight);
    }

    ~BitmapDeviceRenderer()
    {
        Dispose();
    }

    public void Dispose()
    {
        // The IsAllocated check means repeated calls free the handle at most once.
        if (pixelsHandle.IsAllocated)
            pixelsHandle.Free();
        GC.SuppressFinalize(this);
    }

    internal void DrawBitmap(HandleRef handleRef, Bitmap bitmap)
    {
        if (bitmap == null)
            return;
        if (bitmap.Width == 0 || bitmap.Height == 0)
            return;
        // Bitmaps in any other pixel format are skipped without drawing.
        if (bitmap.PixelFormat != PixelFormat.Format32bppArgb)
            return;
        lock (syncRoot)
        {
            // The buffer is reallocated only when the size changes.
            if (bitmap.Width != width || bitmap.Height != height)
                Resize(bitmap.Width, bitmap.Height);
            // gdi32 is not under Mono (and GDI+ there locks no bitmap a Graphics still draws on): the
            // device context is given back to the Graphics it came from, which draws the picture.
            Graphics target = (Graphics)handleRef.Wrapper;
            target.ReleaseHdc(handleRef.Handle);
            target.DrawImageUnscaled(bitmap, 0, 0);
        }
    }

    [DllImport("gdi32", EntryPoint = "SetDIBitsToDevice")]
    private static extern int SetDIBitsToDevice(HandleRef hdc, int xDest, int yDest, int width, int height, int xSrc, int ySrc, int startScan, int scanLines, ref int bits, ref BitmapDeviceRenderer.BitmapInfo info, uint colorUse);

    private struct BitmapHeader
    {
        public int HeaderSize;
        public int Width;
        public int Height;
        public short Planes;
        public short BitCount;
        public int Compression;
        public int ImageSize;
        public double Reserved1;
        public double Reserved2;
    }

    private struct BitmapInfo
    {
        public BitmapDeviceRenderer.BitmapHeader Header;
        public int Colors;
    }
}
