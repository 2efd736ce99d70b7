// Stand-in for FastReport (reporting engine): a page of the template: size, margins and bands.
using System.Collections.Generic;

namespace FastReport
{
    public class ReportPage : Base
    {
        public bool Landscape { get; set; }
        public float PaperWidth { get; set; } = 210;
        public float PaperHeight { get; set; } = 297;
        public float LeftMargin { get; set; } = 10;
        public float RightMargin { get; set; } = 10;
        public float TopMargin { get; set; } = 10;
        public float BottomMargin { get; set; } = 10;
        public bool PrintOnPreviousPage { get; set; }
        public ReportTitleBand ReportTitle { get; set; }
        public PageHeaderBand PageHeader { get; set; }
        public PageFooterBand PageFooter { get; set; }
        public List<BandBase> Bands { get; } = new List<BandBase>();
    }
}
