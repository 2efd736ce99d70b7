using System;
using System.Collections.Generic;
using AGInterfaces;

namespace LorneDor.UI
{
    /// <summary>
    /// Which data sources a report may be made from (by name): every source type but those that name no source
    /// (Undefined, None, Unknown); the names are parsed once.
    /// </summary>
    internal sealed class FilterCache
    {
        public static readonly FilterCache Instance = new FilterCache();

        private readonly Dictionary<string, bool> selectable = new Dictionary<string, bool>();

        private FilterCache()
        {
        }

        public bool IsSelectableSourceType(string name)
        {
            lock (selectable)
            {
                if (!selectable.TryGetValue(name, out bool result))
                {
                    result = Enum.TryParse(name, out SourceType type)
                        && type != SourceType.Undefined && type != SourceType.None && type != SourceType.Unknown;
                    selectable[name] = result;
                }
                return result;
            }
        }
    }
}
