using System;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.ElementSelector
{
    /// <summary>
    /// Group-common settings of an element selector: the images drawn under (background) and over
    /// (foreground) an element's main image.
    /// </summary>
    [Serializable]
    public class BackForeImagesSettings : IAutoGRAPHSettings
    {
        public ElementImageProps[] backgroundImages;
        public ElementImageProps[] foregroundImages;

        public string[] Descriptions => new[] { "Element selector|Images|the images drawn under and over the element's image" };
    }
}
