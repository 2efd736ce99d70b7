// Stand-in for DevExpress.XtraEditors.PictureEdit: shows an image (value: an Image or the bytes of one),
// drawn by itself according to Properties.SizeMode.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class PictureEdit : BaseEdit
    {
        public IStyleController StyleController { get; set; }

        private Image shown;

        public PictureEdit()
        {
            Size = new Size(100, 96);
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemPictureEdit();
        }

        public new RepositoryItemPictureEdit Properties => (RepositoryItemPictureEdit)base.Properties;

        public Image Image
        {
            get { return shown; }
            set { EditValue = value; }
        }

        protected override void RefreshDisplay()
        {
            var bytes = EditValue as byte[];
            if (bytes != null)
            {
                try
                {
                    shown = Image.FromStream(new MemoryStream(bytes));
                }
                catch (ArgumentException)
                {
                    shown = null;
                }
            }
            else
                shown = EditValue as Image;
            base.RefreshDisplay();
        }

        protected override string GetDisplayText()
        {
            return string.Empty;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (shown == null)
                return;
            e.Graphics.DrawImage(shown, ImageBounds(shown.Size, ClientRectangle, Properties.SizeMode));
        }

        private static Rectangle ImageBounds(Size image, Rectangle area, PictureSizeMode mode)
        {
            switch (mode)
            {
                case PictureSizeMode.Stretch:
                    return area;
                case PictureSizeMode.StretchHorizontal:
                    return new Rectangle(area.X, area.Y, area.Width, image.Height);
                case PictureSizeMode.StretchVertical:
                    return new Rectangle(area.X, area.Y, image.Width, area.Height);
                case PictureSizeMode.Zoom:
                case PictureSizeMode.Squeeze:
                    float scale = Math.Min((float)area.Width / Math.Max(1, image.Width), (float)area.Height / Math.Max(1, image.Height));
                    if (mode == PictureSizeMode.Squeeze)
                        scale = Math.Min(1f, scale);
                    var size = new Size((int)(image.Width * scale), (int)(image.Height * scale));
                    return new Rectangle(area.X + (area.Width - size.Width) / 2, area.Y + (area.Height - size.Height) / 2, size.Width, size.Height);
                default:
                    return new Rectangle(area.Location, image);
            }
        }
    }
}
