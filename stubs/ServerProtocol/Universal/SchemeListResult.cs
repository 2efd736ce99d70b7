// Plain stand-in for the maker's ServerProtocol: the server's answer to a request for the scheme list.
using System.Collections.Generic;

namespace ServerProtocol.Universal
{
    public class SchemeListResult
    {
        public SchemeListResult(SchemeAccessResult result, List<SchemeInfo> schemes)
        {
            Result = result;
            Schemes = schemes ?? new List<SchemeInfo>();
        }

        public SchemeAccessResult Result { get; }

        public List<SchemeInfo> Schemes { get; }
    }
}
