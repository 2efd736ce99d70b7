// Stand-in for the maker's KML library: one named value of an object's extended data.
using System;

namespace KML
{
    /// <summary>A named value kept in a KML object's ExtendedData (a Data element).</summary>
    [Serializable]
    public class KMLMetaItem
    {
        public KMLMetaItem(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }

        public string Value { get; }
    }
}
