/*
 * A DevExpress bar button whose Enabled setter can also set its visibility. When
 * LinkEnabledVisibility is true, which is the default, enabling the button shows it and disabling
 * it hides it.
 */
using DevExpress.XtraBars;
using System.ComponentModel;
using System.Drawing.Design;

namespace RennoNo.UI.Controls
{
    public class CustomBarButtonItem : BarButtonItem
    {
        public override bool Enabled 
        {
            get => base.Enabled;
            set 
            {
                base.Enabled = value;

                // When this is false, setting Enabled leaves Visibility as it is.
                if (LinkEnabledVisibility)
                {
                    Visibility = Enabled ? BarItemVisibility.Always : BarItemVisibility.Never;
                }
            }
        }

        [Browsable(true)]
        [DefaultValue(true)]
        public virtual bool LinkEnabledVisibility 
        {
            get => linkEnabledVisibility;
            set => linkEnabledVisibility = value;
        }

        private bool linkEnabledVisibility = true;
    }
}
