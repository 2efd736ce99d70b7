/*
 * Builds cell values, chooses per-cell editors, filters rows and picks state images for the
 * panel's tree lists, which show the rights of users and objects over schemes and scheme sections.
 * The custom-column-data handlers create an IRightEntry for each rights cell. The GetCellEdit
 * handlers read that entry back from the tree and use its right type and advanced state to choose
 * a repository item. Focus changes on either tree only restart a timer. Cells return null until
 * rights are loaded and the panel's current state flags allow them, and null cells get the empty
 * editor.
 */
using System;
using AGInterfaces;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using ServerProtocol.Universal;
using ServerProtocol.Universal.RightsManager;
using ServerProtocol.Universal.Version5.SchemeItems;

namespace AutoGRAPHShell.UI.SchemeUserRightsManager
{
    public partial class UsersSchemesRightsPanel : UserSchemeRightsPanelBase
    {
        #region Event handling
        /// <summary>
        /// Only the get phase is handled, so values written back by the tree are ignored. A column
        /// matching none of the three checks below gets a null value.
        /// </summary>
        private void OnUserTreeCustomColumnData(object sender, TreeListCustomColumnDataEventArgs e)
        {
            if (!e.IsGetData) return;
            if (!(e.Row is TreeUgoObjectAdvBase row)) return;
            TreeUgoObjectAdvBase ugoObject = row;
            IRightEntry rightEntry = null;
            // Every column that reaches this handler must carry a RightType in its Tag, because
            // the unboxing cast throws before any band is checked.
            RightType rightType = (RightType)e.Column.Tag;
            Guid schemeId = Guid.Empty;
            // Visible scheme columns store the scheme Guid as their caption, so Guid.Parse throws
            // on any other caption. This check runs before the band checks, so it takes
            // precedence.
            if (IsVisibleColumn(e.Column))
            {
                schemeId = Guid.Parse(e.Column.Caption);
                rightEntry = CreateSchemeRightCell(ugoObject, rightType, schemeId);
            }
            else if (e.Column.ParentBand == rightsBand)
            {
                rightEntry = CreateObjectRightCell(ugoObject, rightType);
            }
            else if (e.Column.ParentBand == captionBand)
            {
                rightEntry = CreateRightCell(ugoObject, CurrentScheme, rightType);
            }
            e.Value = rightEntry;
        }

        /// <summary>
        /// The hierarchy column and any column outside the rights band, the caption band and the
        /// visible scheme columns keep the tree's default editor.
        /// </summary>
        private void OnUsersTreeGetCellEdit(object sender, GetCustomNodeCellEditEventArgs e)
        {
            if (e.Column == hierarchyColumn) return;
            if (e.Column.ParentBand != rightsBand && e.Column.ParentBand != captionBand && !IsVisibleColumn(e.Column)) return;
            // This value is the IRightEntry built by OnUserTreeCustomColumnData, so the two
            // handlers must agree on which columns hold entries.
            IRightEntry right = (IRightEntry)primaryTreeList.GetRowCellValue(e.Node, e.Column);
            if (right == null)
            {
                e.RepositoryItem = EmptyRepositoryItem;
                return;
            }
            RightStateAdvanced state = right.GetAdvancedState();
            // On unfocused rows, rights filtered out by ShowingRightsState show the empty editor.
            // The focused row always shows an editor, so its rights stay editable whatever the
            // filter is.
            if (!e.Node.Focused && !IsRightVisible(state))
            {
                e.RepositoryItem = EmptyRepositoryItem;
                return;
            }
            // Both tables are indexed first by right type and then by the state index. The rights
            // band uses the read-button set and the other columns use the scheme set.
            if (e.Column.ParentBand == rightsBand)
                e.RepositoryItem = readButtonsByType[right.Right][GetRepositoryItemIndex(state)];
            else
                e.RepositoryItem = schemeRepositoryItems[right.Right][GetRepositoryItemIndex(state)];
        }

        /// <summary>
        /// Calling Stop then Start restarts the timer's interval, so a quick run of focus changes
        /// leads to a single tick after the last one.
        /// </summary>
        private void OnUsersFocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            filterTimer.Stop();
            filterTimer.Start();
        }

        /// <summary>
        /// When ShowUsers is false, user nodes are hidden. Handled tells the tree to use this
        /// result; all other rows keep the default filtering.
        /// </summary>
        private void OnUsersRowFilter(object sender, CustomRowFilterEventArgs e)
        {
            if (!(e.Row is TreeUgoObjectAdvBase row)) return;
            TreeUgoObjectAdvBase ugoObject = row;
            if (!ShowUsers && ugoObject is UserNodeBase)
            {
                e.Visible = false;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Non-section rows start from image 2 and sections from their own base index. An
        /// assigned-rights offset is then added in steps of 10. For example, base 4 gives 14 when
        /// both flags are set, 24 for child-only and 34 for assigned-only.
        /// </summary>
        private void OnUsersCustomDrawNodeImages(object sender, CustomDrawNodeImagesEventArgs e)
        {
            var row = ((TreeList)sender).GetRow(e.Node.Id) as ITreelikeSchemeExp;
            var section = row as TreelikeSchemeSectionExp;
            int imageIndex = section == null ? 2 : GetSectionImageIndex(section);
            ITreelikeScheme scheme = FindSchemeForNode(CurrentUgoObject, row);
            if (scheme != null)
            {
                RightAssignedState hasAssignedRights = scheme.HasAssignedRights;
                // Zero means no flag is set, so the base image is kept.
                if (hasAssignedRights != 0)
                {
                    int stateOffset = 0;
                    // HasFlag with the combined value is true only when both bits are set. This
                    // test must come first, or the child-only branch would catch the combined
                    // case.
                    if (hasAssignedRights.HasFlag(RightAssignedState.AssignedChild | RightAssignedState.Assigned))
                    {
                        stateOffset = 1;
                    }
                    else if (hasAssignedRights.HasFlag(RightAssignedState.AssignedChild))
                    {
                        stateOffset = 2;
                    }
                    else if (hasAssignedRights.HasFlag(RightAssignedState.Assigned))
                    {
                        stateOffset = 3;
                    }

                    imageIndex += stateOffset * 10;
                }
            }
            e.Node.StateImageIndex = imageIndex;
        }

        /// <summary>
        /// Restarting the timer debounces the refresh in the same way as the users tree does.
        /// </summary>
        private void OnSchemesFocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            refreshTimer.Stop();
            refreshTimer.Start();
        }

        /// <summary>
        /// The caption column keeps its default editor. Without a current object every cell shows
        /// the empty editor.
        /// </summary>
        private void OnSchemesGetCellEdit(object sender, GetCustomNodeCellEditEventArgs e)
        {
            if (e.Column == captionColumn) return;
            TreeUgoObjectAdvBase ugoObject = CurrentUgoObject;
            if (ugoObject == null)
            {
                e.RepositoryItem = EmptyRepositoryItem;
                return;
            }
            IRightEntry right = (IRightEntry)rightsTreeList.GetRowCellValue(e.Node, e.Column);
            if (right == null)
            {
                e.RepositoryItem = EmptyRepositoryItem;
                return;
            }
            RightStateAdvanced state = right.GetAdvancedState();
            if (!e.Node.Focused && !IsRightVisible(state))
            {
                e.RepositoryItem = EmptyRepositoryItem;
            }
            else
            {
                e.RepositoryItem = schemeRepositoryItems[right.Right][GetRepositoryItemIndex(state)];
            }
        }

        /// <summary>
        /// Caption cells get a section label and cells in the object band get an object value.
        /// Other columns are left as they are.
        /// </summary>
        private void OnTreeCustomColumnData(object sender, TreeListCustomColumnDataEventArgs e)
        {
            TreeListColumn column = e.Column;
            TreeListColumn treeListColumn = captionColumn;
            if (column == treeListColumn)
            {
                SetSchemeNodeValue(e);
            }
            else if (e.Column.ParentBand == objectBand)
            {
                SetObjectNodeValue(e);
            }
        }

        private void SetSchemeNodeValue(TreeListCustomColumnDataEventArgs e)
        {
            ITreelikeScheme scheme = e.Row as ITreelikeScheme;
            e.Value = BuildSectionLabel(scheme);
        }
        #endregion

        #region Rights cells
        /// <summary>
        /// Only these three section types have a file name. GetSectionFileName throws for any other
        /// type, so callers can test with this method first.
        /// </summary>
        private bool IsSectionFileType(SectionType sectionType)
        {
            return sectionType == SectionType.Scheme
                || sectionType == SectionType.Security
                || sectionType == SectionType.Info;
        }

        private string GetSectionFileName(SectionType sectionType)
        {
            switch (sectionType)
            {
                case SectionType.Scheme:
                    return str_SchemeFileName;
                case SectionType.Security:
                    return str_SecurityFileName;
                case SectionType.Info:
                    return str_InfoFileName;
                default:
                    throw new ArgumentOutOfRangeException(nameof(sectionType), sectionType, null);
            }
        }

        /// <summary>
        /// Scheme, Security and Info have no case here and throw, which mirrors GetSectionFileName.
        /// </summary>
        private string GetTypePrefix(SectionType sectionType)
        {
            switch (sectionType)
            {
                case SectionType.Devices:
                    return str_TypePrefixDevices;
                case SectionType.Geofences:
                    return str_TypePrefixGeofences;
                case SectionType.Drivers:
                    return str_TypePrefixDrivers;
                case SectionType.Implements:
                    return str_TypePrefixImplements;
                case SectionType.Tasks:
                    return str_TypePrefixTasks;
                case SectionType.Unknown:
                    return str_TypePrefixUnknown;
                default:
                    throw new ArgumentOutOfRangeException(nameof(sectionType), sectionType, null);
            }
        }

        /// <summary>
        /// Returns null until rights are loaded. With showAllRights, or for any row whose name
        /// differs case-insensitively from the current object's name, the cell is a global rule.
        /// Only the current object's own row gets the non-granting rule.
        /// </summary>
        private IRightEntry CreateObjectRightCell(TreeUgoObjectAdvBase usr, RightType rightType)
        {
            if (!rightsLoaded)
            {
                return null;
            }

            if (showAllRights)
            {
                return new GlobalRightsRule(Presenter, usr, rightType);
            }

            if (!string.Equals(usr.Name, currentObject.Name, StringComparison.InvariantCultureIgnoreCase))
            {
                return new GlobalRightsRule(Presenter, usr, rightType);
            }

            return new NonGrantingRightsRule(Presenter, usr, rightType);
        }

        private IRightEntry CreateRightCell(TreeUgoObjectAdvBase ugoObject, ITreelikeSchemeExp treelikeSchemeExp, RightType rightType)
        {
            // Caption-band cells exist only while the current right state has the Allowed bit.
            if ((currentRightState & RightStateAdvanced.Allowed) == 0) return null;
            if (ugoObject == null || treelikeSchemeExp == null) return null;

            // An empty item id means the node is the section itself, so it gets a scheme-level
            // rule. Otherwise the rule targets the item inside that section.
            GetNodeIds(treelikeSchemeExp, out var section, out var schemeItemId);
            if (schemeItemId == Guid.Empty)
            {
                return CreateSchemeRightCell(ugoObject, rightType, section);
            }
            return CreateLinkedRightCell(ugoObject, rightType, section, schemeItemId);
        }

        /// <summary>
        /// Returns null when the object has no rights entry for the section, or when the section is
        /// hidden by IsRightVisibleForScheme.
        /// </summary>
        private IRightEntry CreateSchemeRightCell(TreeUgoObjectAdvBase ugoObject, RightType rightType, Guid sectionId)
        {
            if (ugoObject == null || !ugoObject.SchemeRights.ContainsKey(sectionId))
            {
                return null;
            }
            if (IsRightVisibleForScheme(sectionId))
            {
                return new SchemeRightsRule(Presenter, ugoObject, rightType, sectionId);
            }
            return null;
        }

        private IRightEntry CreateLinkedRightCell(TreeUgoObjectAdvBase ugoObject, RightType rightType, Guid sectionId, Guid schemeItemId)
        {
            if (ugoObject == null || !ugoObject.SchemeRights.ContainsKey(sectionId))
            {
                return null;
            }
            if (IsRightVisibleForScheme(sectionId))
            {
                return RightEntryBase.Create(Presenter, ugoObject, rightType, sectionId, schemeItemId);
            }
            return null;
        }

        /// <summary>
        /// When showAllRights is off, every section counts as visible. Otherwise the inherited and
        /// the personal GiveRightsToRoles states are OR-ed together. The section is visible only
        /// when Allowed is set and Forbidden is not, so Allowed from inheritance plus Forbidden
        /// personally hides it.
        /// </summary>
        private bool IsRightVisibleForScheme(Guid sectionId)
        {
            if (!showAllRights) return true;

            RightStateAdvanced rightStateAdvanced = SchemeItemRightsHolderImplements.May(inheritedRights, RightType.GiveRightsToRoles) | Presenter.ToPersonality(currentObject, RightType.GiveRightsToRoles, sectionId);
            if ((rightStateAdvanced & RightStateAdvanced.Allowed) != 0 && (rightStateAdvanced & RightStateAdvanced.Forbidden) == 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Forbidden mode shows any state without the Allowed bit, including states with neither
        /// bit. Any other mode shows everything.
        /// </summary>
        private bool IsRightVisible(RightStateAdvanced state)
        {
            switch (ShowingRightsState)
            {
                case ShowingRightsState.Allowed:
                    return state.HasFlag(RightStateAdvanced.Allowed);
                case ShowingRightsState.Forbidden:
                    return !state.HasFlag(RightStateAdvanced.Allowed);
                default:
                    return true;
            }
        }

        /// <summary>
        /// Rows must be RightStateMapEntry instances, or the handler throws. The name column gets
        /// the tree object, while the flag, first-right and explicit columns all get the whole
        /// entry.
        /// </summary>
        private void OnSchemesCustomColumnData(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e)
        {
            if (!e.IsGetData) return;
            if (!(e.Row is RightStateMapEntry row))
            {
                throw new ArgumentNullException();
            }
            if (e.Column == gridNameColumn)
            {
                e.Value = row.TreeObject;
            }
            else if (e.Column == gridFlagColumn || e.Column == firstRightColumn || e.Column == explicitGridColumn)
            {
                e.Value = row;
            }
        }
        #endregion
    }
}
