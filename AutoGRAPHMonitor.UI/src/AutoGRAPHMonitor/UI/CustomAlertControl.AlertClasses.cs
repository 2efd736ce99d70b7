/*
 * Gives DevExpress alert popups an optional custom background fill and status image.
 * CustomAlertControl makes every alert window a CustomAlertForm, and that form draws through
 * CustomAlertPainter. The painter takes its colors and image from the form's info, but only when
 * that info is a CustomAlertInfo. Alerts shown with any other info type keep the stock look.
 */
using DevExpress.XtraBars.Alerter;
using System.ComponentModel;
using System.Drawing;

namespace AutoGRAPHMonitor.UI
{
    public class CustomAlertControl : AlertControl
    {
        public CustomAlertControl() : base()
        { }

        public CustomAlertControl(IContainer container) : base(container)
        { }

        /// <summary>
        /// The base control calls this for each alert it shows, so returning CustomAlertForm here
        /// is what sends drawing to CustomAlertPainter.
        /// </summary>
        protected override AlertForm CreateAlertForm(Point location, AlertControl control, AlertInfo info)
        {
            return new CustomAlertForm(location, control, info);
        }
    }

    public class CustomAlertForm : AlertForm
    {
        /// <summary>
        /// Builds a form at (0,0), bound to a new AlertControl and to an info whose caption and
        /// text are empty.
        /// </summary>
        public CustomAlertForm() : base(new Point(0, 0), new AlertControl(), new AlertInfo("", ""))
        {
        }

        public CustomAlertForm(Point location, IAlertControl control, AlertInfo info) : base(location, control, info)
        {
        }

        protected override AlertPainter CreatePainter()
        {
            return new CustomAlertPainter(this);
        }
    }

    public class CustomAlertPainter : AlertPainter
    {
        public CustomAlertPainter(AlertFormCore form) : base(form)
        {
        }

        /// <summary>
        /// The stock content is painted first, and the custom fill and image are then drawn over
        /// it.
        /// </summary>
        protected override void DrawContent(DevExpress.Utils.Drawing.GraphicsCache cache, DevExpress.Skins.Skin skin)
        {
            base.DrawContent(cache, skin);
            if (!(Owner.Info is CustomAlertInfo))
                return;
            CustomAlertInfo info = (CustomAlertInfo)Owner.Info;
            // Color.Empty is what an unset Color holds, so alerts that never set BackColor keep
            // the stock appearance.
            if (info.BackColor == Color.Empty)
                return;
            Rectangle bounds = new Rectangle(Owner.ClientRectangle.Location, Owner.ClientRectangle.Size);
            // Shrinks the area by 2 pixels on each side, so a 300x100 client area at (0,0) becomes
            // 296x96 at (2,2).
            bounds.Inflate(-2, -2);
            // Uses a solid fill when BackColor2 is unset, and otherwise a vertical gradient from
            // BackColor at the top to BackColor2 at the bottom.
            Brush brush = (info.BackColor2 == Color.Empty) ?
                (Brush)new System.Drawing.SolidBrush(info.BackColor) :
                (Brush)new System.Drawing.Drawing2D.LinearGradientBrush(bounds, info.BackColor, info.BackColor2, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
            cache.Graphics.FillRectangle(brush, bounds);

            if(info.StatusImage != null)
            {
                // Only excludes other code that locks this same Image instance while the image is
                // drawn.
                lock(info.StatusImage)
                {
                    // X is measured from the bounds width, not its right edge. For a 296-wide area
                    // and a 16-pixel image, x = 296 - 16 - 37 = 243 and y = 2 + 2 = 4.
                    cache.Graphics.DrawImageUnscaled(info.StatusImage, bounds.Width - info.StatusImage.Width - 37, bounds.Top + 2);
                }
            }

            brush.Dispose();
        }
    }

    /// <summary>
    /// Both colors default to Color.Empty and the image to null, and the painter reads these as not
    /// set.
    /// </summary>
    public class CustomAlertInfo : AlertInfo
    {
        private Color backColor;
        public Color BackColor
        {
            get
            {
                return backColor;
            }
            set
            {
                backColor = value;
            }
        }
        private Color backColor2;
        public Color BackColor2
        {
            get
            {
                return backColor2;
            }
            set
            {
                backColor2 = value;
            }
        }
        private Image statusImage;
        public Image StatusImage
        {
            get
            {
                return statusImage;
            }
            set
            {
                statusImage = value;
            }
        }

        public CustomAlertInfo(string caption, string text) : base(caption, text) { }

        public CustomAlertInfo(string caption, string text, string hotTrackedText) : base(caption, text, hotTrackedText) { }

        public CustomAlertInfo(string caption, string text, Image image) : base(caption, text, "", image) { }

        public CustomAlertInfo(string caption, string text, string hotTrackedText, Image image) : base(caption, text, hotTrackedText, image) { }

        public CustomAlertInfo(string caption, string text, string hotTrackedText, Image image, object tag) : base(caption, text, hotTrackedText, image, tag) { }

    }
}
