// Stand-in for SharpSerializer (SharpSerializerSettings): settings shared by the XML and binary formats.
using Polenter.Serialization.Advanced;

namespace Polenter.Serialization.Core
{
    public abstract class SharpSerializerSettings<T> where T : AdvancedSharpSerializerSettings, new()
    {
        private T advancedSettings = new T();

        public T AdvancedSettings
        {
            get { return advancedSettings; }
            set { advancedSettings = value; }
        }

        /// <summary>
        /// Setting one of these replaces AdvancedSettings.TypeNameConverter with a new converter
        /// built from the three flags.
        /// </summary>
        public bool IncludeAssemblyVersionInTypeName
        {
            get { return includeAssemblyVersion; }
            set { includeAssemblyVersion = value; UpdateConverter(); }
        }

        public bool IncludeCultureInTypeName
        {
            get { return includeCulture; }
            set { includeCulture = value; UpdateConverter(); }
        }

        public bool IncludePublicKeyTokenInTypeName
        {
            get { return includePublicKeyToken; }
            set { includePublicKeyToken = value; UpdateConverter(); }
        }

        private bool includeAssemblyVersion;
        private bool includeCulture;
        private bool includePublicKeyToken;

        private void UpdateConverter()
        {
            advancedSettings.TypeNameConverter = new TypeNameConverter(includeAssemblyVersion, includeCulture, includePublicKeyToken);
        }
    }
}
