/*
 * Builds shared drawing resources for the rights panel once per type: a non-wrapping,
 * ellipsis-trimmed string format and colors that mostly reuse two base RGB values at other alphas.
 * GetClones lazily yields copies of a button editor, each showing the image for one state
 * combination.
 */
using System.Collections.Generic;
using System.Drawing;
using DevExpress.XtraEditors.Repository;
using ServerProtocol.Universal;

namespace AutoGRAPHShell.UI.SchemeUserRightsManager
{
    public partial class UsersSchemesRightsPanel : UserSchemeRightsPanelBase
    {
        static UsersSchemesRightsPanel()
        {
            CenteredStringFormat = new StringFormat
            {
                FormatFlags = StringFormatFlags.NoWrap,
                Trimming = StringTrimming.EllipsisCharacter
            };

            InheritedRightColor = Color.FromArgb(255, 32, 165, 32);
            // The three-argument overload takes red, green and blue, so this color is fully
            // opaque.
            AllowedRightColor = Color.FromArgb(255, 50, 50);
            // Keeps the inherited color's RGB at alpha 120, so it is partly transparent.
            ForbiddenRightColor = Color.FromArgb(120, InheritedRightColor);
            ReadRightColor = Color.FromArgb(120, AllowedRightColor);
            WriteRightColor = Color.FromArgb(36, InheritedRightColor);
            HeaderColor = Color.FromArgb(36, AllowedRightColor);
            // Alpha 0 makes these four colors fully transparent whatever their RGB.
            BandColor = Color.FromArgb(0, InheritedRightColor);
            SelectionColor = Color.FromArgb(0, AllowedRightColor);
            TextColor = Color.FromArgb(0, InheritedRightColor);
            GroupColor = Color.FromArgb(0, AllowedRightColor);
        }

        private IEnumerable<RepositoryItemButtonEdit> GetClones(RepositoryItemButtonEdit item, RightType parentItemType)
        {
            // Four passes, one per state combination; each enumeration of the result makes new
            // clones.
            for (int i = 0; i < 4; i++)
            {
                var clone = (item.Clone() as RepositoryItemButtonEdit);

                var state =
                    (IsStateAllowed(i) ? RightStateAdvanced.Allowed : RightStateAdvanced.Denied) |
                    (IsStateInherited(i) ? RightStateAdvanced.Inherited : RightStateAdvanced.None);
                var index = GetImageIndex(parentItemType, state);

                // Needs the source editor to have at least one button; only the first gets the
                // image.
                clone.Buttons[0].ImageOptions.ImageList = imageCollection_Rights;
                clone.Buttons[0].ImageOptions.ImageIndex = index;
                yield return clone;
            }
        }
    }
}
