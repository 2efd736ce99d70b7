/*
 * A borderless, centered splash window that shows a bitmap as a per-pixel layered window and
 * repaints it as start-up progress is reported. On load it marks the window as layered and pushes
 * the bitmap, if one is set, to the screen. Setting Progress paints a fill into that same bitmap
 * and pushes it again, so maxProgress has to be set first. A click or the Escape key closes the
 * window through CloseSplash, which also clears the AppStartup.SplashWindow reference.
 */
#pragma warning disable IDE1006

namespace AutoGRAPHShell.UI
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Reflection;
    using System.Resources;
    using System.Windows.Forms;
    

    public class SplashForm : Form
    {
        private const int TextPadding = 9;
        private Bitmap splashBitmap;
        private const int ProgressFrameLeft = 188;
        
        private Dictionary<string, Rectangle> textRegions;
        /// <summary>
        /// Denominator for Progress, which scales each value against it to get the fill width.
        /// </summary>
        internal int maxProgress;
        private IContainer components;

        private readonly Font textFont = new Font("Segoe UI", 9.5f, FontStyle.Regular, GraphicsUnit.Point);

        private readonly Point versionLocation = new Point(0, 400 - 33);
        private readonly Point titleOffset = new Point(0, 0 - 20);
        /// <summary>
        /// The bar sits 2 pixels inside the frame on the left and top, so the fill stays within its
        /// outline.
        /// </summary>
        private readonly Rectangle progressFrame = new Rectangle(188, 408, 100, 10);
        private readonly Rectangle progressBar = new Rectangle(190, 410, 97, 7);
        
        private readonly ResourceManager resources = new ResourceManager("AutoGRAPHShell.UI.Properties.Resources", typeof(Properties.Resources).Assembly);
        private readonly string versionText = string.Empty;

        private readonly Dictionary<string, Rectangle> primaryTextRegions = new Dictionary<string, Rectangle>()
        {
            { "Segoe UI", Rectangle.Empty },
            { Assembly.GetExecutingAssembly().GetName().Version.ToString() + "r6" + (Environment.Is64BitProcess ? "x64" : "x86") + "32", Rectangle.Empty }
        };

        private readonly Dictionary<string, Rectangle> secondaryTextRegions = new Dictionary<string, Rectangle>()
        {
            { "Segoe UI", Rectangle.Empty },
            { Assembly.GetExecutingAssembly().GetName().Version.ToString() + "r6" + (Environment.Is64BitProcess ? "x64" : "x86") + "32", Rectangle.Empty }
        };

        private readonly Dictionary<string, Rectangle> tertiaryTextRegions = new Dictionary<string, Rectangle>()
        {
            { "U2FsdGVkX1/lH58bWyzOSLbVeJF2q8GQMNVtKPqcgVM=", Rectangle.Empty },
            { Assembly.GetExecutingAssembly().GetName().Version.ToString() + "r6" + (Environment.Is64BitProcess ? "x64" : "x86") + "32", Rectangle.Empty }
        };

        public SplashForm()
        {
            InitializeComponent();

            if (this.DesignMode) return;

            versionText = Assembly.GetExecutingAssembly().GetName().Version.ToString();

        }

        private void SplashForm_Load(object e, EventArgs f)
        {
            if (this.DesignMode)
            {
                return;
            }

            // Adds the WS_EX_LAYERED bit (0x80000) and writes it at index -20 (GWL_EXSTYLE), which
            // the layered-bitmap call below needs.
            int exStyle = CreateParams.ExStyle | 524288;
            LayeredWindowInterop.SetWindowLong(Handle, -20, exStyle);

            if (splashBitmap != null)
            {
                // An alpha of byte.MaxValue draws the bitmap at full opacity, leaving transparency
                // to the bitmap's own per-pixel alpha.
                LayeredWindowInterop.SetLayeredBitmap((Form)this, splashBitmap, byte.MaxValue);
            }
        }

        internal void CloseSplash()
        {
            // The static reference is cleared before Close, so it is gone even when Close throws
            // and the exception is swallowed.
            AppStartup.SplashWindow = null;
            try
            {
                Close();
            }
            catch
            {
            }
        }

        internal int Progress
        {
            set
            {
                if (splashBitmap != null)
                {
                    Graphics graphics = Graphics.FromImage((Image)splashBitmap);
                    try
                    {
                        // The fill always starts at the left edge and is never cleared, so a lower
                        // value leaves the earlier, wider fill in place; for example, value 5 with
                        // maxProgress 10 fills 5 * 97 / 10 = 48.5 pixels.
                        graphics.FillRectangle(Brushes.Silver, (float)progressBar.X, (float)progressBar.Y, (float)(value * progressBar.Width) / (float)maxProgress, (float)progressBar.Height);
                    }
                    finally
                    {
                        if (graphics != null)
                            ((IDisposable)graphics).Dispose();
                    }
                    // Drawing into the bitmap alone does not change the window, so it is pushed to
                    // the layered window again.
                    LayeredWindowInterop.SetLayeredBitmap((Form)this, splashBitmap, byte.MaxValue);
                }
            }
        }

        private void SplashForm_KeyDown(object e, KeyEventArgs f)
        {
            if (f.KeyCode == Keys.Escape)
                CloseSplash();
        }

        private void SplashForm_Click(object e, EventArgs f)
        {
            CloseSplash();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets up a borderless window with no control box that is hidden from the taskbar, and
        /// wires the load, click and key handlers.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(320, 240);
            ControlBox = false;
            FormBorderStyle = FormBorderStyle.None;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SplashForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Load += new EventHandler(SplashForm_Load);
            Click += new EventHandler(SplashForm_Click);
            KeyDown += new KeyEventHandler(SplashForm_KeyDown);
            ResumeLayout(false);
        }
    }
}
