/*
 * Builds and refreshes the rights editors of this panel: it fills the two tree lists from the
 * scheme and object data handed in, merges per-right entries into rows of the rights grid, and
 * sets tooltips and colors on the right button editors. UpdateRightsData stores the incoming data,
 * derives the permission flags from the inherited rights and rebinds both trees inside
 * BeginUpdate/EndUpdate, while ClearRightsTrees resets that state. BindSchemeRightsGrid reads
 * CurrentUgoObject and CurrentScheme, asks the presenter for read and write entries, filters them,
 * merges them into one row per object and sorts the rows by object type.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using AutoGRAPHShell.UI.SchemeAdding;
using AutoGRAPHShell.UI.SchemeUserRightsManager.Dialogs;
using AutoGRAPHShell.UI.Translation;
using ServerProtocol.Structure;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Version0.Event;
using ServerProtocol.Universal.Version5.SchemeItems;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ButtonPanel;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Nodes;

namespace AutoGRAPHShell.UI.SchemeUserRightsManager {
    public partial class UsersSchemesRightsPanel : UserSchemeRightsPanelBase {
        #region Support Methods
        /// <summary>
        /// Produces one list of clones per right type by calling the single-right overload for each
        /// key; a right type listed twice makes Dictionary.Add throw, and an empty list yields an
        /// empty dictionary.
        /// </summary>
        protected Dictionary<RightType, IList<RepositoryItemButtonEdit>> CloneButtonEditForRights(
            RepositoryItemButtonEdit baseRepositoryItemButtonEdit, IList<RightType> rightTypes) {
            var retVal = new Dictionary<RightType, IList<RepositoryItemButtonEdit>>();

            foreach (var key in rightTypes) {
                retVal.Add(key,
                    CloneButtonEditForRights(baseRepositoryItemButtonEdit, key)
                    .ToList());
            }

            return retVal;
        }

        /// <summary>
        /// Rebuilds the grid rows for the selected object and scheme or section: read-right entries
        /// form the primary list and write-right entries the secondary list. With no selected
        /// object both lists stay empty and the grid is bound to an empty list.
        /// </summary>
        private void BindSchemeRightsGrid() {
            var primary = new List<RightStateEntry>();
            var secondary = new List<RightStateEntry>();

            if (CurrentUgoObject != null) {
                // The section test comes first, and a section passes its owning SchemeId along
                // with its own Id; a current scheme matching neither type adds no entries.
                if (CurrentScheme is ITreelikeSchemeSection section) {
                    primary.AddRange(Presenter.CreateBulDataRowPrimary(CurrentUgoObject, RightType.ReadSchemes, section.SchemeId,
                        section.Id));
                    secondary.AddRange(Presenter.CreateBulDataRowPrimary(CurrentUgoObject, RightType.WriteSchemes, section.SchemeId,
                        section.Id));
                } else if (CurrentScheme is ITreelikeScheme finalScheme) {
                    primary.AddRange(Presenter.CreateBulDataRowPrimary(CurrentUgoObject, RightType.ReadSchemes, finalScheme.Id));
                    secondary.AddRange(Presenter.CreateBulDataRowPrimary(CurrentUgoObject, RightType.WriteSchemes, finalScheme.Id));
                }

                // Filtering runs before merging because MergeRightGroups matches entries across
                // the two lists, so the surviving null-object entries decide which rows get
                // merged.
                RemoveUnassignedEntries(primary);
                RemoveUnassignedEntries(secondary);
                RemoveTrailingUnassignedEntries(primary);
                RemoveTrailingUnassignedEntries(secondary);
            }

            var joind = MergeRightGroups(new List<RightStateEntry>[] {primary, secondary});


            // Orders rows as sections, then schemes, then unknown objects; List.Sort is not
            // stable, so the merged order within one group may not be preserved.
            joind.Sort((a, b) => GetObjectTypeGroup(a.TreeObject.Type).CompareTo(GetObjectTypeGroup(b.TreeObject.Type)));


            rightsGrid.DataSource = joind;
        }

        /// <summary>
        /// Maps an object type to its sort rank; any type other than these three throws.
        /// </summary>
        private static int GetObjectTypeGroup(ObjectType objectType) {
            switch (objectType) {
                case ObjectType.Section:
                    return 0;
                case ObjectType.Scheme:
                    return 1;
                case ObjectType.Unknown:
                    return 2;
                default:
                    throw new ArgumentOutOfRangeException(nameof(objectType), objectType, null);
            }
        }

        /// <summary>
        /// Merges parallel lists into one row per distinct entry. Each entry of the first list
        /// starts a row, and its first equal match in every later list adds its right and state and
        /// is removed from that list; recursing on the remaining lists then turns unmatched
        /// leftovers into rows of their own. Example: read [A, B] and write [B, C] give A{Read},
        /// B{Read, Write}, then C{Write}. The lists passed in are modified.
        /// </summary>
        private static List<RightStateMapEntry> MergeRightGroups(IList<List<RightStateEntry>> sources) {
            if (!sources.Any()) {
                return new List<RightStateMapEntry>();
            }

            List<RightStateMapEntry> retVal = new List<RightStateMapEntry>();

            foreach (var defSource in sources[0]) {
                var bul = new RightStateMapEntry(defSource.TreeObject, defSource.SourceType, defSource.OwnerId,
                    defSource.Section, defSource.SectionId, false);
                bul.RightStates.Add(defSource.Right, defSource.State);

                foreach (var source in sources.Skip(1)) {
                    var idx = source.FindIndex(e => AreRightEntriesEqual(e, defSource));

                    if (idx >= 0) {
                        var dr = source[idx];
                        bul.RightStates.Add(dr.Right, dr.State);
                        source.RemoveAt(idx);
                    }
                }

                retVal.Add(bul);
            }

            // Always true here, since an empty input returned above; the recursion ends when the
            // skipped array is empty.
            if (sources.Count > 0) {
                retVal.AddRange(MergeRightGroups(sources.Skip(1).ToArray()));
            }

            return retVal;
        }

        /// <summary>
        /// Two entries describe the same row when object, source type, owner, section and section
        /// id all agree; Right and State are left out because they are what the merge collects. The
        /// static Equals treats two null objects as equal.
        /// </summary>
        private static bool AreRightEntriesEqual(RightStateEntry left,
            RightStateEntry right) {
            if (!Equals(left.TreeObject, right.TreeObject))
                return false;

            if (left.SourceType != right.SourceType)
                return false;

            if (left.OwnerId != right.OwnerId)
                return false;

            if (left.Section != right.Section)
                return false;

            return left.SectionId == right.SectionId;
        }

        /// <summary>
        /// Keeps only the last entry whose TreeObject is null and removes every earlier one: the
        /// first null met while walking backwards clears the flag, and each null found after that
        /// is removed. Walking from the end keeps the remaining indices valid after RemoveAt.
        /// Example: nulls at positions 1, 3 and 4 leave only the one at 4.
        /// </summary>
        private static void RemoveTrailingUnassignedEntries(List<RightStateEntry> primary) {
            bool flag = true;

            for (int i = primary.Count - 1; i >= 0; i--) {
                if (primary[i].TreeObject != null)
                    continue;

                if (!flag) {
                    primary.RemoveAt(i);
                }

                flag = false;
            }
        }

        /// <summary>
        /// Removes every null-object entry, but only when at least one entry has an Invalid source
        /// type; otherwise the list is left untouched and the trailing pass later thins the nulls
        /// to one.
        /// </summary>
        private static void RemoveUnassignedEntries(List<RightStateEntry> bulRows) {
            if (!bulRows.Any(a => a.SourceType == RightSourceType.Invalid))
                return;

            for (int i = bulRows.Count - 1; i >= 0; i--) {
                if (bulRows[i].TreeObject != null)
                    continue;

                bulRows.RemoveAt(i);
            }
        }

        #endregion



        /// <summary>
        /// The lookups throw KeyNotFoundException unless readButtonsByType holds all five scheme
        /// right types and schemeRepositoryItems holds the read and write rights.
        /// </summary>
        private void SetRightButtonTooltips() {
            SetToolTipsForButtons(readButtonsByType[RightType.AddSchemes], str_RightAddingSchemes);
            SetToolTipsForButtons(readButtonsByType[RightType.DeleteSchemes], str_RightRemovingSchemes);
            SetToolTipsForButtons(readButtonsByType[RightType.ManageSchemes], str_RightManageSchemes);
            SetToolTipsForButtons(readButtonsByType[RightType.ReadSchemes], str_RightReadingSchemes);
            SetToolTipsForButtons(readButtonsByType[RightType.WriteSchemes], str_RightWritingSchemes);
            SetToolTipsForButtons(schemeRepositoryItems[RightType.ReadSchemes], str_RightReading);
            SetToolTipsForButtons(schemeRepositoryItems[RightType.WriteSchemes], str_RightWriting);
        }

        #region UserSchemeRightsPanel Overrides

        /// <summary>
        /// Applies one palette to every button list in both dictionaries; lists added to them later
        /// are not colored by this call.
        /// </summary>
        public void InitializeRightButtonsColor() {
            SetButtonsColor(readButtonsByType.Values.ToList(), true, ForbiddenRightColor,
                ReadRightColor, WriteRightColor, HeaderColor,
                BandColor, SelectionColor, TextColor,
                GroupColor);

            SetButtonsColor(schemeRepositoryItems.Values.ToList(), true, ForbiddenRightColor,
                ReadRightColor, WriteRightColor, HeaderColor,
                BandColor, SelectionColor, TextColor,
                GroupColor);
        }

        /// <summary>
        /// Pairs the right's display name with the shared format string and the allowed, forbidden
        /// and inherited state texts.
        /// </summary>
        protected void SetToolTipsForButtons(IList<RepositoryItemButtonEdit> buttonEdits, string right) {
            SetToolTipsForButtons(buttonEdits, str_RightStateFormat, right
                , str_RightStateAllowed, str_RightStateForbidden, str_RightStateInherited);
        }
        #endregion



        /// <summary>
        /// Stores the new scheme and object data, derives the permission flags and rebinds both
        /// tree lists. Called off the UI thread, it runs the same steps through a synchronous
        /// Invoke and returns.
        /// </summary>
        internal void UpdateRightsData(string scheme, InheritedUserRight[] rights, List<SchemeRevisionItem> schemeUserExps,
            List<TreeUgoObjectAdvBase> objectUserExps) {
            if (InvokeRequired) {
                Invoke(new Action(() => {
                    schemeItems = schemeUserExps;
                    ugoObjects = objectUserExps;
                    // currentObject is the first object whose Name equals scheme, or null when
                    // none does.
                    currentObject = ugoObjects.FirstOrDefault(a => a.Name == scheme);
                    // A null rights array becomes an empty one so the May checks below always
                    // receive an array.
                    inheritedRights = rights ?? new InheritedUserRight[0];
                    // Tree-wide view permission shows the rights band and forces currentRightState
                    // to Allowed; without it the band needs ManageScheme and the state comes from
                    // ManageSchemes.
                    showAllRights = (SchemeItemRightsHolderImplements.May(inheritedRights, RightType.TreeIsViewable) & RightStateAdvanced.Allowed) != 0;
                    rightsLoaded = showAllRights || (SchemeItemRightsHolderImplements.May(inheritedRights, RightType.ManageScheme) & RightStateAdvanced.Allowed) != 0;
                    currentRightState = showAllRights
                        ? RightStateAdvanced.Allowed
                        : SchemeItemRightsHolderImplements.May(inheritedRights, RightType.ManageSchemes);

                    // Both lists stay in update mode while bands are rebuilt and data sources
                    // swapped, so they redraw once at EndUpdate.
                    rightsTreeList.BeginUpdate();
                    primaryTreeList.BeginUpdate();
                    rightsBand.Visible = rightsLoaded;

                    BuildRightBands(schemeItems);

                    // The rights tree shows schemes and all their sections as one flat list, with
                    // duplicates dropped by Union; when schemeItems is null the null-conditional
                    // chain yields null and the tree is bound to nothing.
                    var users = schemeItems?.Select(e => (TreelikeSchemeExpBase) e)
                        .Union<TreelikeSchemeExpBase>(schemeItems.SelectMany(e => e.Sections)).ToList();

                    rightsTreeList.DataSource = users;
                    primaryTreeList.DataSource = ugoObjects;

                    // Focuses the first visible row of each tree after rebinding.
                    rightsTreeList.FocusedNode = rightsTreeList.GetNodeByVisibleIndex(0);
                    primaryTreeList.FocusedNode = primaryTreeList.GetNodeByVisibleIndex(0);

                    rightsTreeList.EndUpdate();
                    primaryTreeList.EndUpdate();
                }));

                return;
            }

            // Clearing first removes the previous per-scheme columns and resets the current
            // selection before the new data is bound.
            ClearRightsTrees();
            schemeItems = schemeUserExps;
            ugoObjects = objectUserExps;
            currentObject = ugoObjects.FirstOrDefault(a => a.Name == scheme);
            inheritedRights = rights ?? new InheritedUserRight[0];
            showAllRights = (SchemeItemRightsHolderImplements.May(inheritedRights, RightType.TreeIsViewable) & RightStateAdvanced.Allowed) != 0;
            rightsLoaded = showAllRights || (SchemeItemRightsHolderImplements.May(inheritedRights, RightType.ManageScheme) & RightStateAdvanced.Allowed) != 0;
            currentRightState = showAllRights
                ? RightStateAdvanced.Allowed
                : SchemeItemRightsHolderImplements.May(inheritedRights, RightType.ManageSchemes);

            rightsTreeList.BeginUpdate();
            primaryTreeList.BeginUpdate();

            rightsBand.Visible = rightsLoaded;

            BuildRightBands(schemeItems);

            var users = schemeItems?.Select(e => (TreelikeSchemeExpBase) e)
                .Union<TreelikeSchemeExpBase>(schemeItems.SelectMany(e => e.Sections)).ToList();

            rightsTreeList.DataSource = users;
            primaryTreeList.DataSource = ugoObjects;

            rightsTreeList.FocusedNode = rightsTreeList.GetNodeByVisibleIndex(0);
            primaryTreeList.FocusedNode = primaryTreeList.GetNodeByVisibleIndex(0);

            rightsTreeList.EndUpdate();
            primaryTreeList.EndUpdate();
        }

        /// <summary>
        /// Detaches both trees and drops the per-scheme columns. Columns of every child band of
        /// rightsBand2 are collected and removed from primaryTreeList before the bands are cleared,
        /// since clearing first would lose the references to them; the query is materialized with
        /// ToList before any removal.
        /// </summary>
        internal void ClearRightsTrees() {
            ugoObjects = null;
            primaryTreeList.DataSource = null;
            rightsTreeList.DataSource = null;

            var toBeRemoved =
                from treeListBand in rightsBand2.Bands.ToList()
                from bandedTreeListColumn in treeListBand.Columns.ToList()
                select bandedTreeListColumn;

            foreach (var column in toBeRemoved.ToList()) {
                primaryTreeList.Columns.Remove(column);
            }
            rightsBand2.Bands.Clear();
            rightsBand2.Columns.Clear();

            // Selection is reset last, after all bound data and columns are gone.
            CurrentUgoObject = null;
            CurrentScheme = null;
        }
    }
}
