// Stand-in for FastReport (reporting engine): the report's description.
namespace FastReport
{
    public class ReportInfo
    {
        public string Name { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;
    }
}
