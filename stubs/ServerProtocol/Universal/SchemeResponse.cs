// Plain stand-in for the maker's ServerProtocol: how a request that changes a scheme ended on the program's server.
namespace ServerProtocol.Universal
{
    public class SchemeResponse
    {
        public SchemeResponse(SchemeAccessResult result)
        {
            Result = result;
        }

        public SchemeAccessResult Result { get; }
    }
}
