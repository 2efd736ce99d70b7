using System;
using System.Linq;

namespace AutoGRAPHShell.Extenders
{
    public static partial class OtherExtenders
    {
        /// <summary>The module interfaces (of the module contract) a type implements, by name, comma separated.</summary>
        public static string getInterfacesList(Type type)
        {
            if (type == null)
                return string.Empty;
            return string.Join(", ", type.GetInterfaces()
                .Where(i => i.Namespace != null && i.Namespace.StartsWith("AGInterfaces", StringComparison.Ordinal))
                .Select(i => i.Name)
                .Distinct()
                .OrderBy(n => n, StringComparer.Ordinal));
        }
    }
}
