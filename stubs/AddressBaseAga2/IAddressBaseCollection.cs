// Stand-in for the maker's address base library: the loaded address databases.
using System.Collections.Generic;

namespace AddressBaseAga2
{
    /// <summary>The address databases loaded for the address look-ups.</summary>
    public interface IAddressBaseCollection
    {
        /// <summary>The files of the loaded databases.</summary>
        IReadOnlyList<string> Files { get; }
    }
}
