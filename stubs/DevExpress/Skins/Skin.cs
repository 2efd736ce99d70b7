// Stand-in for DevExpress (Skin): named colours and elements of one skin; the stand-in knows one light skin.
using System.Collections.Generic;

namespace DevExpress.Skins
{
    public class Skin
    {
        private readonly Dictionary<string, SkinElement> elements = new Dictionary<string, SkinElement>();

        public string Name { get; }

        /// <summary>Colours by name; an unknown name gives Color.Empty.</summary>
        public SkinColors Colors { get; } = new SkinColors();

        /// <summary>SVG palettes of the skin by object state.</summary>
        public SvgPaletteCollection SvgPalettes { get; } = new SvgPaletteCollection();

        public Skin(string name)
        {
            Name = name;
        }

        /// <summary>The element with this name, made on first use.</summary>
        public SkinElement this[string elementName]
        {
            get
            {
                SkinElement element;
                if (!elements.TryGetValue(elementName, out element))
                    elements[elementName] = element = new SkinElement(elementName);
                return element;
            }
        }
    }
}
