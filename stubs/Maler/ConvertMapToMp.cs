// Stand-in for the maker's Maler library (vector maps): how one GIS layer file is converted into the vector map:
// its figure kind, the map object kind it becomes and the column its labels come from (-1: none).
using System;

namespace Maler
{
    public class ConvertMapToMp
    {
        public string Name;
        public TypeGeoObject TypeFigure;
        public int TypeObject;
        public int IndexLabel = -1;

        public ConvertMapToMp(string name, TypeGeoObject typeFigure, int typeObject)
        {
            Name = name;
            TypeFigure = typeFigure;
            TypeObject = typeObject;
        }

        /// <summary>Whether the entry is for the layer file of that name (case ignored).</summary>
        public bool EqualsName(string name)
        {
            return string.Equals(Name, name, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>The entry as a line of the settings file (ConvertMapToMpAll.LoadFromTxt reads it back).</summary>
        public override string ToString()
        {
            return Name + "\t" + TypeFigure + "\t" + TypeObject + "\t" + IndexLabel;
        }
    }
}
