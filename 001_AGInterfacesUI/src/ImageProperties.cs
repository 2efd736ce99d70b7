using System.Drawing;

namespace AGInterfaces.UI;

public sealed class ImageProperties : global::AGInterfaces.ImageProperties
{
    /// <summary>
    /// Loaded image kept beside its description; it is set only in the constructor.
    /// </summary>
    public readonly Image image;

    public ImageProperties(Image image, string imageName, bool turn, int opaque, Color hue) : base(imageName, turn, opaque, hue) => this.image = image;
}
