// Stand-in for DevExpress (UserLookAndFeel): the skin a control uses; raises StyleChanged when it changes.
using System;

namespace DevExpress.LookAndFeel
{
    public class UserLookAndFeel : DevExpress.Skins.ISkinProvider
    {
        private string skinName = "DevExpress Style";
        private bool useDefaultLookAndFeel = true;

        public event EventHandler StyleChanged;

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
    }
}
