// Stand-in for FastReport (reporting engine): reads back what FRWriter wrote.
using System.Collections.Generic;

namespace FastReport.Utils
{
    public class FRReader
    {
        private readonly IDictionary<string, string> values;

        public FRReader(IDictionary<string, string> values)
        {
            this.values = values ?? new Dictionary<string, string>();
        }

        public bool HasProperty(string name)
        {
            return values.ContainsKey(name);
        }

        public string ReadStr(string name)
        {
            return values.TryGetValue(name, out var value) ? value : string.Empty;
        }
    }
}
