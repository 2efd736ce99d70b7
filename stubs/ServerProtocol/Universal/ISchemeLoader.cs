// Plain stand-in for the maker's ServerProtocol: the schemes the program's server keeps for a user.
namespace ServerProtocol.Universal
{
    public interface ISchemeLoader
    {
        /// <summary>The schemes the user may see; filter null asks for all of them.</summary>
        SchemeListResult GetSchemeList(string filter = null);
    }
}
