// Stand-in for the maker's Maler library (vector maps): the language a vector map's labels are drawn in.
namespace Maler
{
    public enum MapLanguage
    {
        ru,
        en
    }
}
