// Plain stand-in for the maker's ServerProtocol: an object known by a unique id.
namespace ServerProtocol.Universal.Version5
{
    public interface IUniqueObject
    {
        System.Guid Id { get; }
    }
}
