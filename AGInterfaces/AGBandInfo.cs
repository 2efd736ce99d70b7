using System;
using System.Collections.Generic;

namespace AGInterfaces
{
    /// <summary>
    /// Band of a grid of parameters: its caption, width, the columns in it and the bands below.
    /// </summary>
    public class AGBandInfo
    {
        public string name;
        public string caption;
        public float width;
        public AGBandInfo[] children;
        public List<AGColumnInfo> columns = new List<AGColumnInfo>();
        public int rowCount;
    }
}
