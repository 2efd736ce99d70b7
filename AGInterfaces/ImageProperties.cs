using System;
using System.Drawing;

namespace AGInterfaces
{
    /// <summary>
    /// How an image of an element is drawn: its name, whether it turns with the course, its
    /// opacity and hue.
    /// </summary>
    [Serializable]
    public class ImageProperties
    {
        public readonly string imageName;
        public readonly bool turn;
        public readonly int opaque;
        public readonly Color hue;
        /// <summary>The loaded image, where the one who lists the images has it (the element selectors); kept out of serialization.</summary>
        [NonSerialized]
        public readonly Image image;

        public ImageProperties(Image image, string imageName, bool turn, int opaque, Color hue) : this(imageName, turn, opaque, hue)
        {
            this.image = image;
        }

        public ImageProperties(string imageName, bool turn, int opaque, Color hue)
        {
            this.imageName = imageName;
            this.turn = turn;
            this.opaque = opaque;
            this.hue = hue;
        }
    }
}
