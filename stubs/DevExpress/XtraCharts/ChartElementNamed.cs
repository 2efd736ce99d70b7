// Stand-in for DevExpress XtraCharts (ChartElementNamed): chart element with a name.
using System;

namespace DevExpress.XtraCharts
{
    public abstract class ChartElementNamed : ChartElement
    {
        public string Name { get; set; }

        protected ChartElementNamed()
        {
        }

        protected ChartElementNamed(string name)
        {
            Name = name;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
