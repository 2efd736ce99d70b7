using System;
using System.Linq;
using Polenter.Serialization.Advanced;

namespace AGInterfaces.UI.Extenders
{
    /// <summary>
    /// Type names for the settings files. Writes names like TypeNameConverter; on reading, a type
    /// whose assembly is not found by the written name (a module renamed or moved the type to
    /// another assembly) is looked up by its full name among the assemblies already loaded.
    /// </summary>
    public sealed class AgTypeNameConverter : TypeNameConverter
    {
        public AgTypeNameConverter(bool includeAssemblyVersion, bool includeCulture, bool includePublicKeyToken)
            : base(includeAssemblyVersion, includeCulture, includePublicKeyToken)
        {
        }

        public override Type ConvertToType(string typeName)
        {
            Type type = base.ConvertToType(typeName);
            if (type != null || string.IsNullOrEmpty(typeName))
                return type;

            string fullName = FullNameOf(typeName);
            return AppDomain.CurrentDomain.GetAssemblies()
                .Select(assembly => assembly.GetType(fullName, false))
                .FirstOrDefault(found => found != null);
        }

        /// <summary>
        /// The type name without its assembly: the text before the first comma that is not inside
        /// the brackets of generic arguments.
        /// </summary>
        private static string FullNameOf(string typeName)
        {
            int depth = 0;
            for (int i = 0; i < typeName.Length; i++)
            {
                switch (typeName[i])
                {
                    case '[': depth++; break;
                    case ']': depth--; break;
                    case ',':
                        if (depth == 0)
                            return typeName.Substring(0, i).Trim();
                        break;
                }
            }
            return typeName.Trim();
        }
    }
}
