/*
 * Helpers for the rights panel. They build the four icon-button variants used for a right type and
 * order rights rows. They also turn scheme revision info into tree expressions for the scheme and
 * its visible sections, and match items by name. Most are small static functions meant to be
 * passed as delegates to LINQ or sorting.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Linq;
using AGInterfaces;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Data;
using DevExpress.XtraTreeList.Menu;
using ServerProtocol.Structure;
using ServerProtocol.Universal;
using System.Collections;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI.SchemeUserRightsManager
{
	public partial class UsersSchemesRightsPanel : UserSchemeRightsPanelBase
	{
        /// <summary>
        /// Lazily yields four clones of the template, one per index 0–3. Each index is mapped
        /// through IsStateAllowed and IsStateInherited to a state whose icon comes from
        /// GetImageIndex. Enumerating twice clones four more buttons.
        /// </summary>
        private IEnumerable<RepositoryItemButtonEdit> CreateButtons(RepositoryItemButtonEdit buttonTemplate, RightType buttonType)
        {
            for (int i = 0; i < 4; i++)
            {
                // With as, a clone of another type gives null, and the next lines would then throw
                // NullReferenceException.
                var button = buttonTemplate.Clone() as RepositoryItemButtonEdit;

                // The two halves are OR-ed, so each state carries one allowed/forbidden flag and
                // one inherited/direct flag.
                RightStateAdvanced rightState = (IsStateAllowed(i) ? RightStateAdvanced.Allowed : RightStateAdvanced.Forbidden) |
                                        (IsStateInherited(i) ? RightStateAdvanced.Inherited : RightStateAdvanced.Direct);

                ((ImageCollectionImageOptions) button.Buttons[0].ImageOptions).ImageList = imageCollection_Rights;

                ((ImageCollectionImageOptions)button.Buttons[0].ImageOptions).ImageIndex = GetImageIndex(buttonType, rightState);

                yield return button;
            }
        }

        /// <summary>
        /// Sorts by SourceType, then by ClassifyObjectType, then by name. Example: same source with
        /// classes 1 and 2 gives −1, so a sorts first. If either TreeObject is null, only the
        /// source is compared, so such a row ties with any row of the same source.
        /// </summary>
        private static int CompareRows(RightStatesTreeItem a, RightStatesTreeItem b)
        {
            var order = (int)a.SourceType - (int)b.SourceType;

            if (order != 0 || a.TreeObject == null || b.TreeObject == null)
                return order;

            order = ClassifyObjectType(a.TreeObject.Type) - ClassifyObjectType(b.TreeObject.Type);

            if (order != 0)
                return order;

            // An ordinal comparison is case-sensitive, so "B" sorts before "a".
            return string.CompareOrdinal(a.TreeObject.Name, b.TreeObject.Name);
        }

        private static bool IsSchemeRight(RightTreeItem item)
        {
            return item.SourceType == RightSourceType.Scheme && item.TreeObject != null;
        }

        private static TreelikeSchemeExpBase CreateSchemeExp(SchemeRevisionInfo info)
        {
            return new TreelikeSchemeExp(info.Owner);
        }

        private static IEnumerable<TreelikeSchemeSectionExp> GetSectionExps(SchemeRevisionInfo info)
        {
            // Sections come in the dictionary's Values order, filtered and wrapped lazily on
            // enumeration.
            return info.Owner.Sections.Values.Where(IsVisibleSection).Select(CreateSectionExp);
        }

        private static bool IsVisibleSection(SchemeTreeNode node)
        {
            // Sections for which IsTypeThreeSection is true are hidden.
            return !IsTypeThreeSection(node);
        }

        private static TreelikeSchemeSectionExp CreateSectionExp(SchemeTreeNode node)
        {
            return new TreelikeSchemeSectionExp(node);
        }

        private static IEnumerable<TreeListColumn> GetBandColumns(TreeListBand band)
        {
            return band.Columns;
        }

        private static bool NameMatches(TreeUgoObjectAdvBase item, string searchName)
        {
            // Ignores case under the invariant culture; a null item.Name throws
            // NullReferenceException.
            return item.Name.Equals(searchName, StringComparison.InvariantCultureIgnoreCase);
        }
    }
}
