// Stand-in for FastReport (reporting engine): a report data source walked row by row.
using System.Collections;
using System.Collections.Generic;

namespace FastReport.Data
{
    public class DataSourceBase : Base
    {
        private readonly List<object> rows = new List<object>();
        private int index;

        /// <summary>The rows this source walks; the stand-in holds them in memory.</summary>
        public IList Rows => rows;

        /// <summary>Whether the report uses this source.</summary>
        public bool Enabled { get; set; } = true;

        /// <summary>The object the rows came from (the registered list), or null.</summary>
        public IEnumerable Reference { get; private set; }

        /// <summary>Takes the rows of the registered data (none for null).</summary>
        public void SetData(IEnumerable data)
        {
            Reference = data;
            rows.Clear();
            if (data != null)
                foreach (var row in data)
                    rows.Add(row);
            index = 0;
        }

        public virtual void Init()
        {
            index = 0;
        }

        public void First()
        {
            index = 0;
        }

        public void Next()
        {
            index++;
        }

        public bool HasMoreRows => index < rows.Count;

        public object CurrentRow => index >= 0 && index < rows.Count ? rows[index] : null;
    }
}
