// Plain stand-in for the maker's ServerProtocol: the server's answer to a request for the rights on
// a scheme (the rights, and how the request ended).
namespace ServerProtocol.Universal.Version5.SchemeItems
{
    public class SchemeUserRightsCollectionResult : SchemeUserRightsCollection
    {
        public SchemeAccessResult Result { get; set; }
    }
}
