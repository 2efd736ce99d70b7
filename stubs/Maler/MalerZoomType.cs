// Stand-in for the maker's Maler library (vector maps): a range of scales an object kind is drawn at.
namespace Maler
{
    public class MalerZoomType
    {
        public int index;
        public string name;
    }
}
