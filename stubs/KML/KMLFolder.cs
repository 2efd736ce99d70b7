// Stand-in for the maker's KML library: a folder of a KML document holding objects and other folders.
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace KML
{
    [Serializable]
    public class KMLFolder : KMLBaseObject
    {
        public List<KMLBaseObject> Items { get; set; } = new List<KMLBaseObject>();

        public KMLFolder()
        {
        }

        public KMLFolder(Guid id, string name)
            : base(id, name)
        {
        }

        public override XElement ToXElement()
        {
            var element = Header("Folder");
            foreach (var item in Items)
                element.Add(item.ToXElement());
            return element;
        }
    }
}
