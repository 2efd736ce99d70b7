using System.Drawing;

namespace AGInterfaces.UI;

public sealed class ImageProperties : global::AGInterfaces.ImageProperties
{
    /// <summary>An image loaded, kept beside its description (in the base's image).</summary>
    public ImageProperties(Image image, string imageName, bool turn, int opaque, Color hue) : base(image, imageName, turn, opaque, hue)
    {
    }
}
