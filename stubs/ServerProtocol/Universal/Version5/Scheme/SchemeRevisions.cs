// Plain stand-in for the maker's ServerProtocol: the revisions of a scheme the program's server keeps,
// newest first.
using System.Collections.Generic;

namespace ServerProtocol.Universal.Version5.Scheme
{
    public class SchemeRevisions
    {
        public SchemeRevisions(SchemeAccessResult result, List<SchemeRevision> revisions)
        {
            Result = result;
            Revisions = revisions ?? new List<SchemeRevision>();
        }

        public SchemeAccessResult Result { get; }

        public List<SchemeRevision> Revisions { get; }
    }
}
