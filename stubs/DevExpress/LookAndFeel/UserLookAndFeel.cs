// Stand-in for DevExpress (UserLookAndFeel): the skin a control uses; raises StyleChanged when it changes.
using System;

namespace DevExpress.LookAndFeel
{
    public class UserLookAndFeel : DevExpress.Skins.ISkinProvider
    {
        private string skinName = "DevExpress Style";
        private bool useDefaultLookAndFeel = true;

        /// <summary>The look every control takes unless it sets its own.</summary>
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();

        public event EventHandler StyleChanged;

        public bool UseWindowsXPTheme { get; set; }

        public LookAndFeelStyle Style { get; set; } = LookAndFeelStyle.Skin;

        public string SkinName
        {
            get { return skinName; }
            set
            {
                if (skinName == value) return;
                skinName = value;
                StyleChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public bool UseDefaultLookAndFeel
        {
            get { return useDefaultLookAndFeel; }
            set
            {
                if (useDefaultLookAndFeel == value) return;
                useDefaultLookAndFeel = value;
                StyleChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public void SetSkinStyle(string name)
        {
            SkinName = name;
        }

        /// <summary>Names of the skins' colour palettes; None is the default skin without a palette of its own.</summary>
        public static class SkinSvgPalettes
        {
            public const string None = "DevExpress Style";
        }

        /// <summary>The look and feel in force: this one (the stand-in keeps no parent).</summary>
        public UserLookAndFeel ActiveLookAndFeel => this;
    }
}
