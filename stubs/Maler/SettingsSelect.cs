// Stand-in for the maker's Maler library (vector maps): which map object the last click on the map picked, carried from one query to the next.
namespace Maler
{
    public class SettingsSelect
    {
        public int SelectedIndex = -1;
    }
}
