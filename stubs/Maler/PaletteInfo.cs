// Stand-in for the maker's Maler library (vector maps): how the vector map draws one kind of map object.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Maler
{
    public class PaletteInfo
    {
        public int objectTypeInt;
        public string objectType;
        public string objectString;
        public string objectStringEngl;
        public string objectTypeGroup;
        public string objectTypeGroupEngl;
        public Bitmap objectImage;
        public int objectColor;
        public int objectTwoColor;
        public int objectWidth;
        public int objectTwoWidth;
        public int objectFontColor;
        public int objectLayerPriority;
        public bool objectlfWeight;
        public bool objectlfItalic;
        public bool objectlfUnderline;
        public int objectlfTypeFont;
        public int objectTextSize;
        public DashStyle objectTypeLine;
        public DashStyle objectTwoTypeLine;
        public bool objectYesNo;
        public int objectZoomType;
        public bool objectVisibly;
    }
}
