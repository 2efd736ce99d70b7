// Stand-in for DevExpress.LookAndFeel.LookAndFeelHelper: the system colours a look and feel paints with (the stand-in's
// are the system's own).
using System.Drawing;

namespace DevExpress.LookAndFeel
{
    public static class LookAndFeelHelper
    {
        public static Color GetSystemColor(UserLookAndFeel lookAndFeel, Color color) => color;
    }
}
