// Plain stand-in for the maker's ServerProtocol: one revision of a scheme kept on the program's server.
using System;

namespace ServerProtocol.Universal.Version5
{
    public interface ISchemeRevision : IUniqueObject, ISchemeRevisionNumberProvider
    {
        DateTime ModificationDateTime { get; }

        string Header { get; }

        bool IsKeyRevision { get; }
    }
}
