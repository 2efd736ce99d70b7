/*
 * A DevExpress bar check item whose Enabled setter can also set its visibility. When
 * LinkEnabledVisibility is true, which is the default, enabling the item shows it and disabling it
 * hides it.
 */
using System.ComponentModel;
using DevExpress.XtraBars;

namespace RennoNo.UI.Controls
{
    public class CustomBarCheckItem : BarCheckItem
    {
        public override bool Enabled 
        {
            get => base.Enabled;
            set 
            {
                base.Enabled = value;

                if (LinkEnabledVisibility)
                {
                    // Enabled is read back through base.Enabled, so Visibility follows the value
                    // the base stored.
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
