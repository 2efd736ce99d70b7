// Stand-in for the maker's InternetMaps library: the language of an internet map's labels.
namespace InternetMaps
{
    public enum MapLanguage
    {
        Russian,
        English
    }
}
