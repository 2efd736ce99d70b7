// Stand-in for DevExpress XtraCharts (SecondaryAxisYCollection): extra value axes of an XY diagram.
using System;
using System.Collections.Generic;

namespace DevExpress.XtraCharts
{
    public class SecondaryAxisYCollection : List<SecondaryAxisY>
    {
        internal XYDiagram2D Diagram;

        public new void Add(SecondaryAxisY axis)
        {
            Diagram?.BindAxis(axis, false);
            base.Add(axis);
        }

        public new void AddRange(IEnumerable<SecondaryAxisY> axes)
        {
            foreach (SecondaryAxisY axis in axes)
                Add(axis);
        }

        public SecondaryAxisY GetAxisByName(string name)
        {
            return Find(a => a.Name == name);
        }
    }
}
