// Stand-in for DevExpress XtraGauges (a plain replacement over Windows Forms): only what the code calls.
using System.Collections;
using System.Collections.Generic;

namespace DevExpress.XtraGauges.Core.Base
{
    /// <summary>A list that callers can read and index but not change.</summary>
    public class BaseReadOnlyList<T> : IEnumerable<T>
    {
        protected readonly List<T> InnerList = new List<T>();

        public int Count => InnerList.Count;

        public T this[int index] => InnerList[index];

        public IEnumerator<T> GetEnumerator() => InnerList.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => InnerList.GetEnumerator();
    }
}
