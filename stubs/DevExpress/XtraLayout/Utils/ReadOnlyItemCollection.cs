// Stand-in for DevExpress (ReadOnlyItemCollection): a read-only list of the items of a layout control.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace DevExpress.XtraLayout.Utils
{
    public class ReadOnlyItemCollection : ReadOnlyCollection<BaseLayoutItem>
    {
        public ReadOnlyItemCollection(IList<BaseLayoutItem> items) : base(items)
        {
        }
    }
}
