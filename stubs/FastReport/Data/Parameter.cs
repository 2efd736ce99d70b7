// Stand-in for FastReport (reporting engine): a report parameter.
namespace FastReport.Data
{
    public class Parameter : Base
    {
        public object Value { get; set; }
    }
}
