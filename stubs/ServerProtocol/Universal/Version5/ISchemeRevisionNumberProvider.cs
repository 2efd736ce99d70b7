// Plain stand-in for the maker's ServerProtocol: a holder of a scheme revision number.
namespace ServerProtocol.Universal.Version5
{
    public interface ISchemeRevisionNumberProvider
    {
        int Revision { get; }
    }
}
