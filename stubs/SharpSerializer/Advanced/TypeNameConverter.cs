// Stand-in for SharpSerializer (TypeNameConverter): assembly-qualified type names, with or without version, culture and key token.
using System;
using System.Linq;
using Polenter.Serialization.Advanced.Serializing;

namespace Polenter.Serialization.Advanced
{
    public class TypeNameConverter : ITypeNameConverter
    {
        public bool IncludeAssemblyVersion { get; }
        public bool IncludeCulture { get; }
        public bool IncludePublicKeyToken { get; }

        public TypeNameConverter() : this(false, false, false)
        {
        }

        public TypeNameConverter(bool includeAssemblyVersion, bool includeCulture, bool includePublicKeyToken)
        {
            IncludeAssemblyVersion = includeAssemblyVersion;
            IncludeCulture = includeCulture;
            IncludePublicKeyToken = includePublicKeyToken;
        }

        /// <summary>
        /// The assembly-qualified name without the parts not asked for; generic arguments are
        /// shortened the same way. Null gives null.
        /// </summary>
        public virtual string ConvertToTypeName(Type type)
        {
            if (type == null)
                return null;
            string name = type.AssemblyQualifiedName;
            if (!IncludeAssemblyVersion) name = RemovePart(name, "Version=");
            if (!IncludeCulture) name = RemovePart(name, "Culture=");
            if (!IncludePublicKeyToken) name = RemovePart(name, "PublicKeyToken=");
            return name;
        }

        private static string RemovePart(string name, string part)
        {
            int index;
            while ((index = name.IndexOf(", " + part, StringComparison.Ordinal)) >= 0)
            {
                int end = index + 2 + part.Length;
                while (end < name.Length && name[end] != ',' && name[end] != ']')
                    end++;
                name = name.Remove(index, end - index);
            }
            return name;
        }

        /// <summary>The type with the name; null for an empty name or a type that is not found.</summary>
        public virtual Type ConvertToType(string typeName)
        {
            return string.IsNullOrEmpty(typeName) ? null : Type.GetType(typeName, false);
        }
    }
}
