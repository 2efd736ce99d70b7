// Stand-in for the maker's InternetMaps library: an object picked on an internet map (its text).
namespace InternetMaps
{
    public class SelectMapObjectBase
    {
        public string Text;

        public override string ToString()
        {
            return Text ?? string.Empty;
        }
    }
}
