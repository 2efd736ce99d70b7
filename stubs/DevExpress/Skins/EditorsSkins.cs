// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
// The editors' skin: its check box element holds the glyphs of an unchecked and a checked box in their states,
// drawn the Windows Forms way.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Skins
{
    public static class EditorsSkins
    {
        public const string SkinCheckBox = "CheckBox";

        private static readonly Skin skin = CreateSkin();

        private static Skin CreateSkin()
        {
            var result = new Skin("Editors");
            var image = new SkinImage();
            // four states (normal, hot, pressed, disabled) of the unchecked box, then of the checked one
            foreach (var check in new[] { ButtonState.Normal, ButtonState.Checked })
                foreach (var state in new[] { ButtonState.Normal, ButtonState.Normal, ButtonState.Pushed, ButtonState.Inactive })
                    image.GetImages().AddImage(DrawCheckBox(check | state));
            result[SkinCheckBox].Image = image;
            return result;
        }

        private static Image DrawCheckBox(ButtonState state)
        {
            var bitmap = new Bitmap(16, 16);
            using (var g = Graphics.FromImage(bitmap))
                ControlPaint.DrawCheckBox(g, new Rectangle(1, 1, 14, 14), state | ButtonState.Flat);
            return bitmap;
        }

        public static Skin GetSkin(ISkinProvider provider)
        {
            return skin;
        }
    }
}
