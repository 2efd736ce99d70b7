// Stand-in for FastReport (reporting engine): writes an object's properties as name/value pairs.
using System.Collections.Generic;

namespace FastReport.Utils
{
    public class FRWriter
    {
        public FRWriter(object diffObject = null)
        {
            DiffObject = diffObject;
        }

        /// <summary>The object with default values the written one is compared against.</summary>
        public object DiffObject { get; set; }

        public IDictionary<string, string> Values { get; } = new Dictionary<string, string>();

        public void WriteStr(string name, string value)
        {
            Values[name] = value;
        }

        public void WriteRef(string name, Base value)
        {
            Values[name] = value == null ? "null" : value.Name;
        }
    }
}
