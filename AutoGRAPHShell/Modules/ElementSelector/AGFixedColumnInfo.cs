using System;

namespace AGInterfaces
{
    /// <summary>
    /// A column of an element selector fixed to one device parameter, named by its name or by its
    /// alias (a scheme parameter), with its width. AGStatusColumnInfo adds how the column shows it.
    /// </summary>
    [Serializable]
    public class AGFixedColumnInfo
    {
        public string alias;
        public string name;
        public int width;
        /// <summary>The kind of value the column shows (trips and stages grids).</summary>
        public AddValueType addValueType;
        /// <summary>The row of a band's rows the column takes, and how many rows it spans (trips and stages grids).</summary>
        public int rowIndex;
        public int rowCount = 1;
    }
}
