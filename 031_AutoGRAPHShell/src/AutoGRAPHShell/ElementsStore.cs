using System.Collections.Generic;
using System.Linq;
using AGInterfaces;

namespace AutoGRAPHShell
{
    /// <summary>
    /// The elements of one section of a scheme (devices, geofences, drivers, ...) as an element
    /// store (.agd) keeps them; the store is written in portions that are read back in parallel
    /// and joined.
    /// </summary>
    public class ElementsStore
    {
        public ElementsStore()
        {
        }

        public ElementsStore(IEnumerable<GroupOrElementInfo> items)
        {
            Items = items.ToList();
        }

        /// <summary>Joins the portions read, in their order.</summary>
        public ElementsStore(ElementsStore[] portions)
        {
            Items = portions.Where(p => p?.Items != null).SelectMany(p => p.Items).ToList();
        }

        public List<GroupOrElementInfo> Items { get; set; } = new List<GroupOrElementInfo>();
    }
}
