using System.Drawing;

namespace AGInterfaces
{
    /// <summary>
    /// Result of an area calculation over one field: the image of the processed field and the
    /// points that bind it to the map.
    /// </summary>
    public class AreaInfo
    {
        public static readonly AreaInfo Empty = new AreaInfo();

        public Bitmap BmpImage { get; set; }

        public BindingPoint[] BindingPoints { get; set; }
    }
}
