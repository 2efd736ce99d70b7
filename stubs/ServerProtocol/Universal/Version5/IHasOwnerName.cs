// Plain stand-in for the maker's ServerProtocol: a holder of the name of its owner.
namespace ServerProtocol.Universal.Version5
{
    public interface IHasOwnerName
    {
        string OwnerName { get; }
    }
}
