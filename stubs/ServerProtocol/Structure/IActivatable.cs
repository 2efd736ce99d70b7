// Plain stand-in for the maker's ServerProtocol: an item of the server list that can be switched on and off.
namespace ServerProtocol.Structure
{
    public interface IActivatable
    {
        bool IsActive { get; set; }
    }
}
