// Stand-in for DevExpress.Data (the data controller of a view): the rows of the list a view is bound to, by handle
// (a handle is the row's index in the list).
using System.Collections;

namespace DevExpress.Data
{
    public class DataController
    {
        private readonly System.Func<IList> rows;

        public DataController(System.Func<IList> rows)
        {
            this.rows = rows;
        }

        /// <summary>The bound object of the row, or null for a handle that is no row.</summary>
        public object GetRow(int rowHandle)
        {
            IList list = rows();
            return list != null && rowHandle >= 0 && rowHandle < list.Count ? list[rowHandle] : null;
        }
    }
}
