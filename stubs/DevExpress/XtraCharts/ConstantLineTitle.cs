// Stand-in for DevExpress XtraCharts (ConstantLineTitle): title of a constant line.
using System;

namespace DevExpress.XtraCharts
{
    public class ConstantLineTitle : TitleBase
    {
        public string Text { get; set; }
        public ConstantLineTitleAlignment Alignment { get; set; }
    }
}
