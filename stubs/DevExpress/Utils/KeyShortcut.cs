// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public class KeyShortcut
    {
        public KeyShortcut(Keys key)
        {
            Key = key;
        }

        public Keys Key { get; }

        public static KeyShortcut Empty { get; } = new KeyShortcut(Keys.None);
    }
}
