// Stand-in for DevExpress XtraCharts (RectangleFillStyle): fill of a strip.
using System;

namespace DevExpress.XtraCharts
{
    public class RectangleFillStyle
    {
        private FillMode fillMode = FillMode.Solid;

        public FillOptionsBase Options { get; private set; } = new SolidFillOptions();

        public FillMode FillMode
        {
            get { return fillMode; }
            set
            {
                fillMode = value;
                Options = value == FillMode.Hatch ? new HatchFillOptions() : new SolidFillOptions();
            }
        }
    }
}
