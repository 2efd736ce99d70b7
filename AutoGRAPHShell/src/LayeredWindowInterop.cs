using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

internal static class LayeredWindowInterop
{
    public const int TransparentExStyle = 32;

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

    /// <summary>
    /// How to blend the source image into the destination
    /// </summary>
    public struct BlendFunction
    {
        /// <summary>
        /// The only blend operation supported is AC_SRC_OVER
        /// </summary>
        public byte BlendOp;
        /// <summary>
        /// Required
        /// </summary>
        public byte BlendFlags;
        /// <summary>
        /// Transparency of image, 0-255
        /// </summary>
        public byte SourceConstantAlpha;
        /// <summary>
        /// Signals that the image has alpha information in the PNG
        /// </summary>
        public byte AlphaFormat;
    }

    [DllImport("user32.dll", EntryPoint = "UpdateLayeredWindow", SetLastError = true)]
    public static extern bool UpdateLayeredWindow(
        IntPtr hwnd, IntPtr hdcDst, ref NativePoint pptDst, ref NativeSize psize, IntPtr hdcSrc,
        ref NativePoint pptSrc, Int32 crKey, ref BlendFunction pblend, Int32 dwFlags);

    [DllImport("user32.dll", EntryPoint = "SetWindowLong")]
    public static extern long SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

    [DllImport("user32.dll", EntryPoint = "GetDC", SetLastError = true)]
    public static extern IntPtr GetDC(IntPtr hWnd);

    [DllImport("user32.dll", EntryPoint = "ReleaseDC")]
    public static extern Int32 ReleaseDC(IntPtr hWnd, IntPtr hDC);

    [DllImport("gdi32.dll", EntryPoint = "CreateCompatibleDC", SetLastError = true)]
    public static extern IntPtr CreateCompatibleDC(IntPtr hDc);

    [DllImport("gdi32.dll", EntryPoint = "DeleteDC", SetLastError = true)]
    public static extern bool DeleteDC(IntPtr hDc);

    [DllImport("gdi32.dll", EntryPoint = "SelectObject")]
    public static extern IntPtr SelectObject(IntPtr hDc, IntPtr hObject);

    [DllImport("gdi32.dll", EntryPoint = "DeleteObject", SetLastError = true)]
    public static extern bool DeleteObject(IntPtr hObject);

    [DllImport("gdi32.dll", EntryPoint = "AddFontResourceExA")]
    public static extern int AddFontResourceExA(string fileName, long flags, IntPtr reserved);

    /// <summary>
    /// Draws the bitmap onto the layered form
    /// </summary>
    /// <param name="form">
    /// The form.
    /// </param>
    /// <param name="bitmap">
    /// The bitmap.
    /// </param>
    /// <param name="opacity">
    /// The opacity.
    /// </param>
    internal static void SetLayeredBitmap(this System.Windows.Forms.Form form, Bitmap bitmap, byte opacity = 255)
    {
        IntPtr oldBits = IntPtr.Zero;
        var screenPtr = GetDC(IntPtr.Zero);
        IntPtr memBits = CreateCompatibleDC(screenPtr);
        IntPtr hBitmap = IntPtr.Zero;

        try
        {
            // Get the bitmap specified
            hBitmap = bitmap.GetHbitmap(Color.FromArgb(0));
            oldBits = SelectObject(memBits, hBitmap);

            // Point of window top-left
            NativePoint topLoc = new NativePoint { X = form.Left, Y = form.Top };
            // Size of window (width, height of bitmap)
            NativeSize layeredSize = new NativeSize { Width = bitmap.Width, Height = bitmap.Height };
            NativePoint srcLoc = new NativePoint { X = 0, Y = 0 };

            // Setup blending
            BlendFunction blendFunc = new BlendFunction
                                          {
                                              BlendOp = 0,
                                              BlendFlags = 0,
                                              SourceConstantAlpha = opacity,
                                              AlphaFormat = 1
                                          };

            // Update the position, size, and appearance of form
            if (!UpdateLayeredWindow(form.Handle, screenPtr, ref topLoc, ref layeredSize, memBits, ref srcLoc, 0, ref blendFunc, 2))
            {
                UpdateLayeredWindow(form.Handle, screenPtr, ref topLoc, ref layeredSize, memBits, ref srcLoc, 0, ref blendFunc, 1);
            }
        }
        finally
        {
            // Clean-up
            if (screenPtr != IntPtr.Zero)
                ReleaseDC(IntPtr.Zero, screenPtr);

            if (hBitmap != IntPtr.Zero)
            {
                SelectObject(memBits, oldBits);
                DeleteObject(hBitmap);
            }

            DeleteDC(memBits);
        }
    }
}
