// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System.Collections;
using System.Collections.Generic;

namespace DevExpress.XtraLayout
{
    /// <summary>A sequence of layout items (a group's items, a tabbed group's pages).</summary>
    public abstract class BaseItemCollection : IEnumerable<BaseLayoutItem>
    {
        public abstract IEnumerator<BaseLayoutItem> GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
