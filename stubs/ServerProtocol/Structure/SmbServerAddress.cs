// Plain stand-in for the maker's ServerProtocol: a server that is a shared folder, by its path.
namespace ServerProtocol.Structure
{
    public class SmbServerAddress : IServerAddress
    {
        public SmbServerAddress()
        {
        }

        public SmbServerAddress(string path)
        {
            Path = path;
        }

        public string Path { get; set; }

        public override string ToString()
        {
            return Path;
        }
    }
}
