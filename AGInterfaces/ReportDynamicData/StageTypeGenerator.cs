using System;
using System.Collections.Generic;

namespace AGInterfaces.ReportDynamicData
{
    /// <summary>
    /// What one kind of report data is made of: the kind of parameters, the names of its datasets and the columns
    /// (name and value type) each of them holds.
    /// </summary>
    public class StageTypeGenerator
    {
        public DevPrmsType Type { get; }
        public List<string> Names { get; }
        public Dictionary<string, Type> Columns { get; }

        public StageTypeGenerator(DevPrmsType type, List<string> names, Dictionary<string, Type> columns)
        {
            Type = type;
            Names = names ?? new List<string>();
            Columns = columns ?? new Dictionary<string, Type>();
        }
    }
}
