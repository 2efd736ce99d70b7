// Stand-in for the maker's InternetMaps library: an object picked on an internet map (its text).
namespace InternetMaps
{
    public class SelectMapObjectBase
    {
        public string Text;
        /// <summary>Where the click picked the object; null when it was not placed.</summary>
        public GeoClasses.PointDouble pointClick;
        /// <summary>The object carries data to show, or the pick failed with the message in Text.</summary>
        public bool isData;
        public bool isError;

        public override string ToString()
        {
            return Text ?? string.Empty;
        }
    }
}
