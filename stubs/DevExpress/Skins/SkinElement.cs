// Stand-in for DevExpress (SkinElement): a named part of a skin.
using System;

namespace DevExpress.Skins
{
    public class SkinElement
    {
        public string ElementName { get; }
        public SkinColor Color { get; } = new SkinColor();

        /// <summary>The element's images (null when it has none).</summary>
        public SkinImage Image { get; set; }

        public SkinElement(string name)
        {
            ElementName = name;
        }
    }
}
