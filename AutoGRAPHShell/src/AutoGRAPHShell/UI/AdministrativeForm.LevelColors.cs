/*
 * A static constructor builds three parallel tables in the same red, orange, green order:
 * translucent fill colors, faint glow pens and opaque border pens. One index therefore picks a
 * matching fill, glow and border. A role check compares a role entry's name with the role name
 * held in the form's options store.
 */
using AGInterfaces;
using AGInterfaces.Classes;
using AGInterfaces.UI;
using AutoGRAPHShell;
using System.Drawing;
namespace AutoGRAPHShell.UI
{
    public partial class AdministrativeForm :
        CustomSetupForm
    {
        #region .ctors
        static AdministrativeForm()
        {
            // Alpha 40 out of 255 keeps fills mostly transparent, and the glow pens below use an
            // even fainter 20.
            FillColors = new Color[]
            {
                Color.FromArgb(40, Color.Red),
                Color.FromArgb(40, Color.Orange),
                Color.FromArgb(40, Color.Green),
            };
            GlowPens = new Pen[]
            {
                new Pen(Color.FromArgb(20, Color.Red)),
                new Pen(Color.FromArgb(20, Color.Orange)),
                new Pen(Color.FromArgb(20, Color.Lime)),
            };
            BorderPens = new Pen[]
            {
                new Pen(Color.Red),
                new Pen(Color.Orange),
                new Pen(Color.Lime),
            };
        }
        #endregion

        #region Event Handling Methods

        private bool MatchesRole(RoleEntry role)
        {
            // The cast throws if OptionsStore is not an AdministrativeFormStore; string equality
            // here is ordinal and case-sensitive.
            return role.Role == ((AdministrativeFormStore)this.OptionsStore).roleName;
        }
        #endregion
    }
}
