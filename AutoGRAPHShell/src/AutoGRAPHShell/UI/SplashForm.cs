/*
 * Shows a borderless splash window drawn entirely from one off-screen bitmap. PaintSplash sizes
 * the form and composes that bitmap from a background image, one of nine numbered resource images
 * chosen at random, and a right-aligned block of text lines. The Load handler makes the window
 * layered and pushes the bitmap to it. Later ProgressValue writes draw a bar into the same bitmap
 * and push it again. Clicking or pressing Escape clears AppState.SplashScreen and closes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.UI.Classes;
using GlobalSettings = AutoGRAPHShell.Classes.GlobalSettings;

namespace AutoGRAPHShell.UI {
    public class SplashForm : Form {
        private const int SCROLL = 9;
        private Bitmap preimg;
        private const int SPLASHSIZ = 188;
        private Dictionary<string, Rectangle> _activeLabels;
        private IContainer components;
        private readonly Font textFont = new Font("Arial", 9.5f, FontStyle.Regular, GraphicsUnit.Point);
        private readonly Point point = new Point(0, 367);
        /// <summary>
        /// Only Y is used: the background is drawn 20 px lower than the bitmap's top, and the
        /// bitmap is 20 px taller than the background.
        /// </summary>
        private readonly Point point2 = new Point(0, -20);
        private readonly Rectangle progressRec = new Rectangle(188, 408, 100, 10);
        /// <summary>
        /// Fill area sits 2 px inside the outline rectangle, so the filled bar stays within the
        /// outline drawn in PaintSplash.
        /// </summary>
        private readonly Rectangle progressDrawRec = new Rectangle(190, 410, 97, 7);
        private readonly ResourceManager rm = new ResourceManager("AutoGRAPHShell.UI.Properties.Resources", typeof(AutoGRAPHShell.UI.Properties.Resources).Assembly);
        private readonly string ver = string.Empty;
        /// <summary>
        /// Keys are the text lines drawn by PaintSplash, and the values receive each line's
        /// measured bounds. The three dictionaries differ only in their first line.
        /// </summary>
        private readonly Dictionary<string, Rectangle> _textLabels = new Dictionary<string, Rectangle>() { { "[MONOTONOUS WORD,TROUBLE]", Rectangle.Empty }, { Assembly.GetExecutingAssembly().GetName().Version.ToString() + " TG1.1" + (Environment.Is64BitProcess ? "(x64)" : "(x86)") + " [Apr26 2021]", Rectangle.Empty } };
        private readonly Dictionary<string, Rectangle> _textLabels2 = new Dictionary<string, Rectangle>() { { "------------------------", Rectangle.Empty }, { Assembly.GetExecutingAssembly().GetName().Version.ToString() + " TG1.1" + (Environment.Is64BitProcess ? "(x64)" : "(x86)") + " [Apr26 2021]", Rectangle.Empty } };
        private readonly Dictionary<string, Rectangle> _textLabels3 = new Dictionary<string, Rectangle>() { { "Under Maintenance", Rectangle.Empty }, { Assembly.GetExecutingAssembly().GetName().Version.ToString() + " TG1.1" + (Environment.Is64BitProcess ? "(x64)" : "(x86)") + " [Apr26 2021]", Rectangle.Empty } };

        internal int ProgressValue {
            set {
                // Nothing is drawn until PaintSplash has created the bitmap.
                if (preimg == null)
                    return;
                var g = Graphics.FromImage(preimg);
                try {
                    // The width scales linearly: value 50 with progressMaximum 100 fills 48.5 of
                    // the 97 px. The bar is redrawn from the left each time, so a lower value does
                    // not erase earlier fill.
                    g.FillRectangle(Brushes.Silver, progressDrawRec.X, progressDrawRec.Y,
                    (float)(value * progressDrawRec.Width) / (float)progressMaximum, progressDrawRec.Height);
                } finally {
                    if (g != null)
                        g.Dispose();
                }
                LayeredWindowInterop.SetLayeredBitmap(this, preimg, 255);
            }
        }

        internal int progressMaximum;

        public SplashForm() {
            InitializeComponent();
            if (!DesignMode) {
                ver = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
        }

        internal void PaintSplash(bool IsNoImageState1, bool IsNoImageState2) {
            var ImgSplash = Image.FromStream(new MemoryStream(EncryptHandler.Decrypt((byte[])rm.GetObject("ImageSplash"))));
            var random = new Random();
            // Next(9) returns 0 to 8, so the resource suffix is 1 to 9.
            int SeLImage = random.Next(9) + 1;
            var ImgRandom = Image.FromStream(new MemoryStream(EncryptHandler.Decrypt((byte[])rm.GetObject("ImageRandom" + SeLImage.ToString()))));
            int width = ImgSplash.Width;
            // Subtracting the negative offset adds 20, so a 400 px tall background gives a 420 px
            // form.
            int height = ImgSplash.Height - point2.Y;

            if (this.Width != width || this.Height != height) {
                SetBounds(this.Left, this.Top, width, height);
            }
            preimg = new Bitmap(width, height);
            var g = Graphics.FromImage(preimg);
            try {
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.PixelOffsetMode = PixelOffsetMode.HighSpeed;
                g.DrawImageUnscaledAndClipped(ImgSplash, new Rectangle(0, -point2.Y, ImgSplash.Width, ImgSplash.Height));
                // Centres the random image horizontally with its bottom edge at y = 300.
                g.DrawImageUnscaledAndClipped(ImgRandom, new Rectangle((this.Width - ImgRandom.Width) / 2, 300 - ImgRandom.Height, ImgRandom.Width, ImgRandom.Height));

                // State1 takes priority. State2 applies only when State1 is false, and otherwise
                // the dashed-line set is used.
                _activeLabels = IsNoImageState1 ? _textLabels : IsNoImageState2 ? _textLabels3 : _textLabels2;
                var pt = point;
                var sf = new StringFormat(StringFormat.GenericDefault);
                sf.Alignment |= StringAlignment.Far;
                lock (_activeLabels) {
                    // The pairs are copied first because the loop writes new rectangles back into
                    // the same dictionary it walks.
                    foreach (var pair in _activeLabels.ToArray()) {
                        var text = pair.Key.Trim();
                        if (string.IsNullOrEmpty(text)) {
                            // A blank line only adds a 6 px gap and keeps no bounds.
                            pt.Offset(0, 6);
                        } else {
                            var tsize = g.MeasureString(text, textFont);
                            _activeLabels[pair.Key] = new Rectangle(pt.X - (int)tsize.Width, pt.Y, (int)tsize.Width, (int)tsize.Height);
                            // With Far alignment in a 254 px wide box starting at pt.X, each line
                            // ends at the same right edge.
                            g.DrawString(text, textFont, Brushes.White, new Rectangle(pt.X, pt.Y, 254, (int)tsize.Height), sf);

                            pt.Offset(0, (int)tsize.Height);
                        }
                    }
                }
                // The progress outline appears only when no import folder is set.
                if (GlobalSettings.importFolder == null) {
                    g.DrawRectangle(Pens.Silver, progressRec);
                }
            } finally {
                if (g != null)
                    g.Dispose();
            }
        }

        private void SplashForm_Load(object sender, EventArgs e) {
            if (DesignMode) return;
            var cp = CreateParams;
            const int WS_EX_LAYERED = 0x00080000;
            // Index -20 selects the extended window style. The layered flag is OR-ed onto the
            // existing styles, and SetLayeredBitmap needs it.
            LayeredWindowInterop.SetWindowLong(this.Handle, (-20), cp.ExStyle | WS_EX_LAYERED);
            // If PaintSplash has not run yet, the window stays layered but empty until a
            // ProgressValue write pushes the bitmap.
            if (preimg != null) {
                LayeredWindowInterop.SetLayeredBitmap(this, preimg, 255);
            }
        }

        internal void CloseSplash() {
            // The shared reference is cleared before Close, so it is gone even if Close throws,
            // which is silently ignored.
            AppState.SplashScreen = null;
            try {
                Close();
            } catch {
            }
        }

        private void SplashForm_Click(object sender, EventArgs e) {
            CloseSplash();
        }

        private void SplashForm_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Escape) {
                CloseSplash();
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // SplashForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(320, 240);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SplashForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(SplashForm_Load);
            this.Click += new System.EventHandler(SplashForm_Click);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(SplashForm_KeyDown);
            this.ResumeLayout(false);

        }
    }
}
