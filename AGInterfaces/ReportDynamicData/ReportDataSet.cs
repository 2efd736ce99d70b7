using System;
using System.Collections.Generic;
using System.Linq;

namespace AGInterfaces.ReportDynamicData
{
    /// <summary>
    /// One dataset of a report: its columns (name and value type) and its records, each a column-name to value map
    /// holding every column (null until set).
    /// </summary>
    public class ReportDataSet
    {
        private readonly List<object> records = new List<object>();

        public string Name { get; }
        public Dictionary<string, Type> Columns { get; }

        public ReportDataSet(string name, Dictionary<string, Type> columns)
        {
            Name = name;
            Columns = columns ?? new Dictionary<string, Type>();
        }

        /// <summary>Adds a record with every column empty and returns it.</summary>
        public Dictionary<string, object> AddNewRecord()
        {
            var record = Columns.Keys.ToDictionary(name => name, name => (object)null);
            records.Add(record);
            return record;
        }

        public IReadOnlyCollection<object> GetDataList() => records.AsReadOnly();
    }
}
