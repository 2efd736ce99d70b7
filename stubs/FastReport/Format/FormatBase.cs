// Stand-in for FastReport (reporting engine): the base of a value format.
namespace FastReport.Format
{
    public abstract class FormatBase
    {
        public abstract string FormatValue(object value);
    }
}
