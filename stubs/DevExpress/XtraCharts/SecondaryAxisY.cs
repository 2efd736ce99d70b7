// Stand-in for DevExpress XtraCharts (SecondaryAxisY): extra value axis of an XY diagram.
using System;
using System.ComponentModel;

namespace DevExpress.XtraCharts
{
    public class SecondaryAxisY : Axis2D, ISupportInitialize
    {
        public SecondaryAxisY()
        {
        }

        public SecondaryAxisY(string name) : base(name)
        {
        }

        /// <summary>The axis's number among the diagram's secondary axes.</summary>
        public int AxisID { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
