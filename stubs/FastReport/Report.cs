// Stand-in for FastReport (reporting engine): a report holds its objects; no engine runs here.
namespace FastReport
{
    public class Report : Base
    {
        /// <summary>The designer editing this report, or null when none is open (none is, in the stand-in).</summary>
        public Design.Designer Designer { get; set; }
    }
}
