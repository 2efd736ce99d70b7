// Stand-in for DevExpress XtraCharts (ConstantLineCollection): constant lines of an axis.
using System;

namespace DevExpress.XtraCharts
{
    public class ConstantLineCollection : System.Collections.Generic.List<ConstantLine>
    {
        public ConstantLine GetConstantLineByName(string name)
        {
            return Find(l => l.Name == name);
        }
    }
}
