// Stand-in for DevExpress.XtraEditors.SimpleButtonImageOptions: the picture of a simple button (the WinForms button's
// Image) and its place against the text.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class SimpleButtonImageOptions
    {
        /// <summary>Size the vector picture is drawn at (kept; the stand-in draws no vector pictures).</summary>
        public Size SvgImageSize { get; set; }

        /// <summary>Picture list and index the picture is taken from (kept; the button shows Image).</summary>
        public object ImageList { get; set; }
        public int ImageIndex { get; set; } = -1;

        private readonly Button button;
        private ImageAlignToText imageToTextAlignment;

        public SimpleButtonImageOptions(Button button)
        {
            this.button = button;
        }

        public Image Image
        {
            get { return button.Image; }
            set { button.Image = value; }
        }

        private DevExpress.Utils.Svg.SvgImage svgImage;
        private ImageLocation location;

        /// <summary>A vector picture (kept; the stand-in draws no vector pictures).</summary>
        public DevExpress.Utils.Svg.SvgImage SvgImage
        {
            get { return svgImage; }
            set { svgImage = value; }
        }

        /// <summary>Where the picture sits on the button.</summary>
        public ImageLocation Location
        {
            get { return location; }
            set
            {
                location = value;
                button.ImageAlign = value == ImageLocation.MiddleLeft ? ContentAlignment.MiddleLeft
                    : value == ImageLocation.MiddleRight ? ContentAlignment.MiddleRight
                    : ContentAlignment.MiddleCenter;
            }
        }

        public ImageAlignToText ImageToTextAlignment
        {
            get { return imageToTextAlignment; }
            set
            {
                imageToTextAlignment = value;
                button.TextImageRelation = value >= ImageAlignToText.LeftTop && value <= ImageAlignToText.LeftBottom ? TextImageRelation.ImageBeforeText
                    : value >= ImageAlignToText.RightTop && value <= ImageAlignToText.RightBottom ? TextImageRelation.TextBeforeImage
                    : value >= ImageAlignToText.TopLeft && value <= ImageAlignToText.TopRight ? TextImageRelation.ImageAboveText
                    : value >= ImageAlignToText.BottomLeft ? TextImageRelation.TextAboveImage
                    : TextImageRelation.Overlay;
            }
        }
    }
}
