// Stand-in for FastReport (reporting engine): a band: a strip of objects the engine prints per data row or page.
using System.Collections.Generic;

namespace FastReport
{
    public class BandBase : ReportComponentBase
    {
        public List<Base> Objects { get; } = new List<Base>();
        public ChildBand Child { get; set; }
        public bool StartNewPage { get; set; }
        public bool RepeatOnEveryPage { get; set; }
        public string OutlineExpression { get; set; }
        public PrintOn PrintOn { get; set; }
    }
}
