// Stand-in for FastReport (reporting engine): a report parameter: its value, type and the expression that computes it.
using System;

namespace FastReport.Data
{
    public class Parameter : Base
    {
        public Parameter()
        {
        }

        public Parameter(string name)
        {
            Name = name;
        }

        public object Value { get; set; }
        public Type DataType { get; set; } = typeof(string);
        public string Expression { get; set; } = string.Empty;
    }
}
