using System;
using AGInterfaces;
using AutoGRAPHShell;

// It is an ISchemeInfo: the scheme storage takes the times and version of a listed scheme from it (QuantSchemeStorage.GetScheme).
// The scheme's info is the program's own record that it keeps with a scheme on the server (as the scheme's
// header) and beside a scheme on disk (its info file); the callers look for it beside the server's scheme items.
namespace ServerProtocol.Universal.Version5.SchemeItems
{
    /// <summary>
    /// The info of a scheme: its id, caption, when it was made and last changed, and by which version of
    /// the program it was made.
    /// </summary>
    public class SchemeStoreInfo : ISchemeInfo
    {
        public SchemeStoreInfo()
        {
        }

        /// <summary>The info of the scheme the store holds.</summary>
        public SchemeStoreInfo(SchemeStore store)
        {
            GUID = store.GUID;
            Caption = store.Caption;
            Created = store.Created;
            Modified = store.Modified;
            CreatedByVersion = store.CreatedByVersion;
        }

        public Guid GUID { get; set; }

        public StoreMultiCaption Caption { get; set; }

        /// <summary>When the scheme was made (UTC).</summary>
        public DateTime Created { get; set; }

        /// <summary>When the scheme was last changed (UTC).</summary>
        public DateTime Modified { get; set; }

        /// <summary>Version of the program that made the scheme, as "major.minor[.build[.revision]]".</summary>
        public string CreatedByVersion { get; set; }
    }
}
