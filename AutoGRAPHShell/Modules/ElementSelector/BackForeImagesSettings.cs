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

        /// <summary>No page: the selector has no sheet that shows them (its images sheet can't load).</summary>
        public string[] Descriptions => new string[0];
    }
}
