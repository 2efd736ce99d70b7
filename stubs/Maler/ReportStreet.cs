// Stand-in for the maker's Maler library (vector maps): one street a track runs along, by the indexes of its first and last track point.
namespace Maler
{
    public class ReportStreet
    {
        public string Street;
        public int StartIndex;
        public int EndIndex;
    }
}
