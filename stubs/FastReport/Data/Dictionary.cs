// Stand-in for FastReport (reporting engine): the report's data dictionary (its data sources).
using System.Collections.Generic;
using System.Linq;

namespace FastReport.Data
{
    public class Dictionary
    {
        public List<DataSourceBase> DataSources { get; } = new List<DataSourceBase>();

        /// <summary>The template's database connections (a template loaded here brings none).</summary>
        public List<DataConnectionBase> Connections { get; } = new List<DataConnectionBase>();

        public DataSourceBase FindDataSource(string name) => DataSources.FirstOrDefault(s => s.Name == name);

        /// <summary>Drops the data registered from code; the template's own sources stay, with no rows.</summary>
        public void ClearRegisteredData()
        {
            foreach (var source in DataSources)
                source.SetData(null);
        }
    }
}
