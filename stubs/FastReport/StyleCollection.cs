// Stand-in for FastReport (reporting engine): the report's styles; saved and loaded as XML (name, fill colour, font, text colour).
using System.Collections.ObjectModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace FastReport
{
    public class StyleCollection : Collection<Style>
    {
        public string Name { get; set; }

        public int IndexOf(string name)
        {
            for (int i = 0; i < Count; i++)
                if (this[i].Name == name)
                    return i;
            return -1;
        }

        public bool Contains(string name) => IndexOf(name) >= 0;

        public void AddRange(Style[] styles)
        {
            foreach (var style in styles)
                Add(style);
        }

        public StyleCollection Clone()
        {
            var copy = new StyleCollection { Name = Name };
            foreach (var style in this)
                copy.Add(style.Clone());
            return copy;
        }

        public void Save(Stream stream)
        {
            var root = new XElement("Styles", new XAttribute("Name", Name ?? string.Empty),
                this.Select(s => new XElement("Style",
                    new XAttribute("Name", s.Name ?? string.Empty),
                    new XAttribute("Fill.Color", ((s.Fill as SolidFill)?.Color ?? Color.Transparent).ToArgb().ToString(CultureInfo.InvariantCulture)),
                    new XAttribute("Font", new FontConverter().ConvertToInvariantString(s.Font)),
                    new XAttribute("TextFill.Color", ((s.TextFill as SolidFill)?.Color ?? Color.Black).ToArgb().ToString(CultureInfo.InvariantCulture)))));
            root.Save(stream);
        }

        public void Load(Stream stream)
        {
            Clear();
            var root = XElement.Load(stream);
            Name = (string)root.Attribute("Name");
            foreach (var e in root.Elements("Style"))
            {
                Add(new Style
                {
                    Name = (string)e.Attribute("Name"),
                    Fill = new SolidFill(Color.FromArgb(int.Parse((string)e.Attribute("Fill.Color"), CultureInfo.InvariantCulture))),
                    Font = (Font)new FontConverter().ConvertFromInvariantString((string)e.Attribute("Font")),
                    TextFill = new SolidFill(Color.FromArgb(int.Parse((string)e.Attribute("TextFill.Color"), CultureInfo.InvariantCulture)))
                });
            }
        }
    }
}
