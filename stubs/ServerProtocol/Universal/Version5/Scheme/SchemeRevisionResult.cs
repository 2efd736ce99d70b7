// Plain stand-in for the maker's ServerProtocol: the server's answer to a request for the last
// revision of a scheme (its number and header).
namespace ServerProtocol.Universal.Version5.Scheme
{
    public class SchemeRevisionResult
    {
        public SchemeRevisionResult(SchemeAccessResult result, int revision, string header)
        {
            Result = result;
            Revision = revision;
            Header = header;
        }

        public SchemeAccessResult Result { get; }

        public int Revision { get; }

        public string Header { get; }
    }
}
