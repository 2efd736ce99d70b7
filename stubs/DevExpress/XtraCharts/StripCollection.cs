// Stand-in for DevExpress XtraCharts (StripCollection): strips of an axis.
using System;

namespace DevExpress.XtraCharts
{
    public class StripCollection : System.Collections.Generic.List<Strip>
    {
        public Strip GetStripByName(string name)
        {
            return Find(s => s.Name == name);
        }
    }
}
