// Stand-in for FastReport (reporting engine): how reports run (progress shown or not).
namespace FastReport
{
    public class ReportSettings
    {
        public bool ShowProgress { get; set; } = true;
        public string ImageLocationRoot { get; set; }
    }
}
