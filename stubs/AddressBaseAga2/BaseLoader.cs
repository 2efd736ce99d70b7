// Stand-in for the maker's address base library: loads the address databases found at the given paths.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace AddressBaseAga2
{
    /// <summary>Loads AGA2 address databases.</summary>
    public static partial class BaseLoader
    {
        /// <summary>The databases of the paths that exist (a path may name a file or a folder of .aga2 files).</summary>
        public static IAddressBaseCollection LoadBaseCollectionAga2(string[] paths)
        {
            List<string> files = new List<string>();
            foreach (string path in paths ?? new string[0])
            {
                if (File.Exists(path))
                    files.Add(path);
                else if (Directory.Exists(path))
                    files.AddRange(Directory.GetFiles(path, "*.aga2"));
            }
            return new AddressBaseCollection(files.Distinct().ToList());
        }

        private sealed class AddressBaseCollection : IAddressBaseCollection
        {
            public AddressBaseCollection(IReadOnlyList<string> files)
            {
                Files = files;
            }

            public IReadOnlyList<string> Files { get; }
        }
    }
}
