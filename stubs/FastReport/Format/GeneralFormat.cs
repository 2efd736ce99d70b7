// Stand-in for FastReport (reporting engine): the value's own text.
namespace FastReport.Format
{
    public class GeneralFormat : FormatBase
    {
        public override string FormatValue(object value) => value?.ToString() ?? string.Empty;
    }
}
