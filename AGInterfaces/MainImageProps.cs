using System;

namespace AGInterfaces
{
    /// <summary>
    /// Main image of an element: the image props and the hue it is tinted with.
    /// </summary>
    [Serializable]
    public class MainImageProps : ElementImageProps
    {
        public int hue;

        public MainImageProps()
        {
        }

        public MainImageProps(string image)
        {
            this.image = image;
        }
    }
}
