/*
 * Declares user32 and gdi32 entry points with matching native structs, and uses them in a Form
 * extension that paints a bitmap with per-pixel alpha onto a layered window. SetLayeredBitmap
 * selects the bitmap into a memory DC compatible with the screen and calls UpdateLayeredWindow
 * with the form's position and the bitmap's size. In its finally block it restores and frees the
 * GDI handles it obtained.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

static class LayeredWindowInterop
{
    public const int ExtendedStyleFlag = 32;

    [DllImport("user32.dll", EntryPoint = "UpdateLayeredWindow", SetLastError = true)]
    public static extern bool UpdateLayeredWindow(IntPtr hwnd, IntPtr hdcDst, ref NativePoint pptDst, ref NativeSize psize, IntPtr hdcSrc, ref NativePoint pptSrc, int crKey, ref BlendFunction pblend, int dwFlags);

    [DllImport("user32.dll", EntryPoint = "SetWindowLong")]
    public static extern long SetWindowLong(IntPtr hwnd, int nIndex, int dwNewLong);

    [DllImport("user32.dll", EntryPoint = "GetDC", SetLastError = true)]
    public static extern IntPtr GetDC(IntPtr hwnd);

    [DllImport("user32.dll", EntryPoint = "ReleaseDC")]
    public static extern int ReleaseDC(IntPtr hwnd, IntPtr hdc);

    [DllImport("gdi32.dll", EntryPoint = "CreateCompatibleDC", SetLastError = true)]
    public static extern IntPtr CreateCompatibleDC(IntPtr hdc);

    [DllImport("gdi32.dll", EntryPoint = "DeleteDC", SetLastError = true)]
    public static extern bool DeleteDC(IntPtr hdc);

    [DllImport("gdi32.dll", EntryPoint = "SelectObject")]
    public static extern IntPtr SelectObject(IntPtr hdc, IntPtr hgdiobj);

    [DllImport("gdi32.dll", EntryPoint = "DeleteObject", SetLastError = true)]
    public static extern bool DeleteObject(IntPtr hgdiobj);

    [DllImport("gdi32.dll", EntryPoint = "AddFontResourceExA")]
    public static extern int AddFontResourceExA(string lpszFilename, long dwFl, IntPtr pdv);

    /// <summary>
    /// UpdateLayeredWindow only succeeds for a window that has the layered extended style. The
    /// opacity scales the whole image on top of its per-pixel alpha, so 255 leaves the bitmap's own
    /// alpha unchanged.
    /// </summary>
    internal static void SetLayeredBitmap(this Form form, Bitmap bitmap, byte opacity = 255)
    {
        IntPtr memoryDc = IntPtr.Zero;
        IntPtr hBitmap = IntPtr.Zero;
        IntPtr oldBitmap;
        IntPtr screenDc = GetDC(IntPtr.Zero);
        memoryDc = CreateCompatibleDC(screenDc);
        hBitmap = IntPtr.Zero;
        oldBitmap = IntPtr.Zero;
        try
        {
            hBitmap = bitmap.GetHbitmap(Color.FromArgb(0));
            oldBitmap = SelectObject(memoryDc, hBitmap);
            NativeSize size = default(NativeSize);
            size.Width = bitmap.Width;
            size.Height = bitmap.Height;
            NativePoint sourcePoint = default(NativePoint);
            NativePoint windowPoint = default(NativePoint);
            // Passing the form's current Left and Top keeps the window where it is while its size
            // becomes the bitmap's size.
            windowPoint.X = form.Left;
            windowPoint.Y = form.Top;
            BlendFunction blend = default(BlendFunction);
            blend.BlendOp = 0;
            blend.BlendFlags = 0;
            // AlphaFormat 1 makes the blend use the source bitmap's per-pixel alpha.
            blend.AlphaFormat = 1;
            blend.SourceConstantAlpha = opacity;
            if (!UpdateLayeredWindow(form.Handle, screenDc, ref windowPoint, ref size, memoryDc, ref sourcePoint, 0, ref blend, 2))
            {
                // If the first call fails, it is repeated once with a different flags value, and
                // the result of that second call is ignored.
                UpdateLayeredWindow(form.Handle, screenDc, ref windowPoint, ref size, memoryDc, ref sourcePoint, 0, ref blend, 1);
            }
        }
        finally
        {
            if (screenDc != IntPtr.Zero)
            {
                ReleaseDC(IntPtr.Zero, screenDc);
            }
            if (hBitmap != IntPtr.Zero)
            {
                // The previous bitmap is selected back before DeleteObject because GDI does not
                // delete an object that is still selected into a DC.
                SelectObject(memoryDc, oldBitmap);
                DeleteObject(hBitmap);
            }
            DeleteDC(memoryDc);
        }
    }

    /// <summary>
    /// These structs keep C#'s default sequential layout, so their field order must match the
    /// native POINT, SIZE and BLENDFUNCTION layouts.
    /// </summary>
    public struct NativePoint
    {
        public int X;
        public int Y;
    }

    public struct NativeSize
    {
        public int Width;
        public int Height;
    }

    public struct BlendFunction
    {
        public byte BlendOp;
        public byte BlendFlags;
        public byte SourceConstantAlpha;
        public byte AlphaFormat;
    }
}
