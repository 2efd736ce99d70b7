/*
 * Supplies the cell data, editors, drawing and text for the panel's secondary tree list and rights
 * grid. For the tree list, OnCustomColumnData2 puts a display name into the right-type column and
 * a right item into each write-band column, and OnGetCustomNodeCellEdit2 then picks an editor for
 * that item by its source kind and state. Right items are only built when the current right state
 * allows it, the object holds rights for the scheme and the scheme passes IsSchemeRightsVisible.
 * For the grid, OnGridColumnGetData hands each RightStatesTreeItem to its columns, and the draw
 * and display-text handlers turn it into icons, coloured cells and captions. A double click on a
 * grid row focuses that row's organization in RightsTreeList.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces.Extenders;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using ServerProtocol;
using ServerProtocol.Structure;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Version5.SchemeItems;

namespace AutoGRAPHShell.UI.SchemeUserRightsManager
{
	public partial class UsersSchemesRightsPanel : UserSchemeRightsPanelBase
	{
		/// <summary>
		/// The right-type column keeps its default editor. Other cells get the empty editor when
		/// there is no current object or no right item, or when the state is filtered out. A
		/// focused node always gets a real editor, even for a filtered-out state, so it stays
		/// editable.
		/// </summary>
		private void OnGetCustomNodeCellEdit2(object sender, GetCustomNodeCellEditEventArgs e)
		{
			if (e.Column == rightTypeColumn) return;
			if (CurrentUgoObject == null) { e.RepositoryItem = EmptyRepositoryItem; return; };
			// The value comes from SetRightsColumnValue through OnCustomColumnData2, so it is
			// either an IRightItem or null.
			var ri = (IRightItem)secondaryTreeList.GetRowCellValue(e.Node, e.Column);
            if (ri == null) { e.RepositoryItem = EmptyRepositoryItem; return; }
            var state = ri.GetRightState();
			if (!e.Node.Focused && !ShouldShowRightState(state)) { e.RepositoryItem = EmptyRepositoryItem; return; }
			e.RepositoryItem = SecondaryRightEditors[ri.SourceKind][GetRepositoryItemIndex(state)];
		}

		/// <summary>
		/// Columns that are neither the right-type column nor in writeBand are left without a
		/// value.
		/// </summary>
		private void OnCustomColumnData2(object sender, TreeListCustomColumnDataEventArgs e)
		{
			if (e.Column == rightTypeColumn)
			{
				SetSchemeDisplayName(e);
			}
			else if (e.Column.ParentBand == writeBand)
			{
				SetRightsColumnValue(e);
			}
		}

		private void SetSchemeDisplayName(TreeListCustomColumnDataEventArgs e)
		{
			var row = e.Row as ITreelikeScheme;
			e.Value = GetSchemeDisplayName(row);
		}

		/// <summary>
		/// Scheme, Security and Info sections are shown under fixed file names instead of a type
		/// prefix.
		/// </summary>
		private bool IsFileSection(SectionType type)
		{
			switch (type)
			{
				case SectionType.Scheme: return true;
				case SectionType.Security: return true;
				case SectionType.Info: return true;
			}
			return false;
		}

		/// <summary>
		/// Any other section type throws, so callers must check IsFileSection first.
		/// </summary>
		private string GetSectionFileName(SectionType type)
		{
			switch (type)
			{
				case SectionType.Scheme: return str_SchemeFileName;
				case SectionType.Security: return str_SecurityFileName;
				case SectionType.Info: return str_InfoFileName;
			}
			throw new ArgumentOutOfRangeException(nameof(type), type, null);
		}

		/// <summary>
		/// The file section types throw here, which is why GetSchemeDisplayName handles them before
		/// asking for a prefix.
		/// </summary>
		private string GetSectionTypePrefix(SectionType type)
		{
			switch (type)
			{
				case SectionType.Unknown: return str_TypePrefixUnknown;
				case SectionType.Devices: return str_TypePrefixDevices;
				case SectionType.Geofences: return str_TypePrefixGeofences;
				case SectionType.Drivers: return str_TypePrefixDrivers;
				case SectionType.Implements: return str_TypePrefixImplements;
				case SectionType.Tasks: return str_TypePrefixTasks;
			}
			throw new ArgumentOutOfRangeException(nameof(type), type, null);
		}

		private void SetRightsColumnValue(TreeListCustomColumnDataEventArgs e)
		{
			var row = e.Row as ITreelikeSchemeExp;
			// Each write-band column must carry its RightType in Tag, or the unboxing cast fails.
			var type = (RightType)e.Column.Tag;
			e.Value = CreateRightsItem(CurrentUgoObject, row, type);
		}

		/// <summary>
		/// Returns null unless filtering is on. While refreshing, or for any object whose name
		/// differs from the root object's (compared case-insensitively), it builds a
		/// GlobalRightRule. The root object itself gets a NoOpRightRule.
		/// </summary>
		private IRightItem CreateObjectRightsItem(TreeUgoObjectAdvBase org, RightType right)
		{
			if (!isFiltering) { return null; }
			if (isRefreshing || !string.Equals(org.Name, rootUgoObject.Name, StringComparison.InvariantCultureIgnoreCase))
			{
				return new GlobalRightRule(RightsSource, org, right);
			}
			return new NoOpRightRule(RightsSource, org, right);
		}

		/// <summary>
		/// GetSchemeIds yields the scheme Guid and an item Guid. An empty item Guid means the row
		/// is the scheme as a whole, so CreateSchemeRightsItem is used. Otherwise the item Guid is
		/// passed on as the file id to CreateSchemeRightsItemWithIds.
		/// </summary>
		private IRightItem CreateRightsItem(TreeUgoObjectAdvBase org, ITreelikeSchemeExp row, RightType right)
		{
			if (!RightState.HasFlag(RightStateAdvanced.Allow)) { return null; }
			if (org == null) { return null; };
			if (row == null) { return null; };
			GetSchemeIds(row, out var section, out var id);
			if (id == Guid.Empty)
			{
				return CreateSchemeRightsItem(org, right, section);
			}
			else
			{
				return CreateSchemeRightsItemWithIds(org, right, section, id);
			}
		}

		/// <summary>
		/// Both builders return null unless the object has an entry for the scheme in SchemeRights
		/// and the scheme is visible.
		/// </summary>
		private IRightItem CreateSchemeRightsItem(TreeUgoObjectAdvBase org, RightType right, Guid scheme)
        {
            if (org == null) return null;
            if (!org.SchemeRights.ContainsKey(scheme)) return null;
            if (IsSchemeRightsVisible(scheme)) { return new ScopedRightRule(RightsSource, org, right, scheme); }
            return null;
		}

		private IRightItem CreateSchemeRightsItemWithIds(TreeUgoObjectAdvBase org, RightType right, Guid scheme, Guid file)
		{
			if (org == null) return null;
			if (!org.SchemeRights.ContainsKey(scheme)) return null;
			if (IsSchemeRightsVisible(scheme)) { return HolderRightItem.Create(RightsSource, org, right, scheme, file); }
			return null;
		}

		/// <summary>
		/// During a refresh every scheme counts as visible. Otherwise the inherited UseScheme right
		/// and the root object's own UseScheme right for this scheme are ORed together. The result
		/// must contain Allow and no Forbidden. For example, an inherited Allow combined with a
		/// root Forbidden holds both flags, so the scheme is hidden.
		/// </summary>
		private bool IsSchemeRightsVisible(Guid scheme)
		{
			if (isRefreshing) return true;
            var allRights = SchemeItemRightsHolderImplements.May(InheritedRights, RightType.UseScheme)
						  | RightsSource.GetRight(rootUgoObject, RightType.UseScheme, scheme);
            if ((allRights & RightStateAdvanced.Allow) != 0 && (allRights & RightStateAdvanced.Forbidden) == 0) { return true; }
            return false;
		}

		/// <summary>
		/// Allowed mode keeps states with the Allow flag and Forbidden mode keeps those without it.
		/// Any other mode shows everything.
		/// </summary>
		private bool ShouldShowRightState(RightStateAdvanced state)
		{
			switch (ShowingRightsState)
			{
				case ShowingRightsState.Allowed: return state.HasFlag(RightStateAdvanced.Allow); 
				case ShowingRightsState.Forbidden: return !state.HasFlag(RightStateAdvanced.Allow);
			}
			return true;
		}

		/// <summary>
		/// A row that is not a RightStatesTreeItem throws. The name column gets the row's
		/// TreeObject. The right, type and state columns get the whole row, so the draw and text
		/// handlers can read its source and right states.
		/// </summary>
		private void OnGridColumnGetData(object sender, CustomColumnDataEventArgs e)
		{
			if (!e.IsGetData) { return; }
			var row = e.Row as RightStatesTreeItem;
			if (row == null) { throw new ArgumentNullException(); }
			if (e.Column == gridNameColumn)
			{
				e.Value = row.TreeObject;
				return;
			}
			if (e.Column != gridRightColumn && e.Column != gridTypeColumn && e.Column != gridStateColumn) { return; }
			e.Value = row;
		}

		private void OnRowCellCustomDraw(object sender, RowCellCustomDrawEventArgs e)
        {
            if (e.Column == gridNameColumn)
            {
                // The icon is drawn in a square whose side equals the row height. The text then
                // starts 3 px after it, so a 20 px row puts the text 23 px in and narrows it by
                // 23.
                if (e.CellValue is TreeUgoObjectAdvBase) { e.Cache.DrawImage(imageCollection_Ugo.GetImage(GetObjectImageIndex(e.CellValue as TreeUgoObjectAdvBase), SvgPalettes.Normal, default(Size?)), e.Bounds.X, e.Bounds.Y, e.Bounds.Height, e.Bounds.Height); }
				var pos = e.Bounds.Height + 3;
				e.Appearance.DrawString(e.Cache, e.DisplayText, new Rectangle(e.Bounds.X + pos, e.Bounds.Y, e.Bounds.Width - pos, e.Bounds.Height), CaptionStringFormat);
				e.Handled = true;
				return;
			}
			var row = e.CellValue as RightStatesTreeItem;
			if (row == null) { return; }
			if (e.Column == gridRightColumn)
			{
				var rect = e.Bounds.GetCenteredSquare();
				var img = GetRightSourceImage(row);
				// Without an image the cell is not marked handled, so the grid draws it the
				// default way.
				if (img == null) { return; }
				e.Cache.DrawImage(img, rect);
				e.Handled = true;
				return;
			}
			if (e.Column != gridTypeColumn && e.Column != gridStateColumn) { return; }
			// The type column shows the GetSchemePermision right and the state column shows
			// EditScheme.
			RightType type = e.Column == gridTypeColumn ? RightType.GetSchemePermision : RightType.EditScheme;
			// When the row lacks that right, the cell is marked handled with nothing drawn,
			// leaving it blank.
			if (!row.RightStates.TryGetValue(type, out var value)) { e.Handled = true; return; }
			// Any value other than Allow is shown as Forbidden. Allowed cells are filled with
			// InheritedColor and all others with SelectedColor.
			var state = value == ServerProtocol.Universal.RightState.Allow ? RightStateAdvanced.Allow : RightStateAdvanced.Forbidden;
			var img2 = imageCollection_Rights.GetImage(GetImageIndex(type, state), SvgPalettes.Normal, default(Size?));
			var color = value == ServerProtocol.Universal.RightState.Allow ? InheritedColor : SelectedColor;
			e.Cache.FillRectangle(color, e.Bounds);
			var rectImg = e.Bounds.GetCenteredRectangle(img2.Size.Width, img2.Size.Height);
			e.Cache.DrawImage(img2, rectImg);
			e.Handled = true;
		}

		private void OnColumnDisplayText(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e)
		{
			if (e.Column == gridNameColumn)
			{
				// When the value is not an organization object, or its name is null, the caption
				// falls back to str_AnotherOrganization.
				e.DisplayText = (e.Value as TreeUgoObjectAdvBase)?.Name ?? str_AnotherOrganization;
				return;
			}
			var value = e.Value as RightStatesTreeItem;
			if (value == null) { e.DisplayText = string.Empty; return; }
			if (e.Column == gridRightColumn) { e.DisplayText = value.SourceType.ToString(); return; }
			// This uses the same column-to-right mapping as OnRowCellCustomDraw, so each caption
			// matches its icon.
			RightType type = e.Column == gridTypeColumn ? RightType.GetSchemePermision : RightType.EditScheme;
			if (!value.RightStates.TryGetValue(type, out var val)) { e.DisplayText = string.Empty; return; }
			e.DisplayText = val == ServerProtocol.Universal.RightState.Allow ? str_RightStateAllowed : str_RightStateForbidden;
		}

		private void OnRowClick(object sender, RowClickEventArgs e)
		{
			// Only the second click of a double click is forwarded, and OnRowDoubleClick then
			// accepts only the left button.
			if (e.Clicks != 2) { return; }
			OnRowDoubleClick(sender, e);
		}

		private void OnRowDoubleClick(object sender, RowClickEventArgs e)
		{
			if (e.Button != MouseButtons.Left) { return; }
			var row = rightsGridView.GetRow(e.RowHandle) as RightStatesTreeItem;
			var org = row?.TreeObject;
			if (org == null) { return; }
			// Selects the organization node whose key matches the row's object Id.
			RightsTreeList.FocusedNode = RightsTreeList.FindNodeByKeyID(org.Id);
			e.Handled = true;
		}

        /// <summary>
        /// Получает имя или абривиатуру схемы (для списковых типов), для
        /// отображения на листе схемы для пользователя
        /// </summary>
        private string GetSchemeDisplayName(ITreelikeScheme e)
        {
            var name = e?.Name;
            var row = e as TreelikeSchemeSectionExp;
            if (row == null) { return name; }
            // File sections are checked first because GetSectionTypePrefix throws for them. Only
            // top-level sections with an empty ParentId get "prefix: name"; nested nodes keep
            // their plain name.
            if (IsFileSection(row.SectionType)) { return GetSectionFileName(row.SectionType); }
            if (row.ParentId != Guid.Empty) { return name; }
            return GetSectionTypePrefix(row.SectionType) + @": " + row.Name;
        }

		private bool IsColumnVisible(TreeListColumn column)
		{
			// A column counts as visible exactly when it is not listed in ReadOnlyColumns.
			return !ReadOnlyColumns.Contains(column);
		}

		/// <summary>
		/// For a section row, the owning scheme is looked up by SchemeId and the node is then read
		/// from its NodeLookup by the section's Id. Any other row is cast to TreelikeSchemeExp and
		/// its Id is used directly as the scheme key. A missing scheme yields null.
		/// </summary>
		private static ITreelikeScheme FindSchemeItem(TreeUgoObjectAdvBase org, ITreelikeSchemeExp row)
		{
			if (org == null) { return null; }
			var section = row as TreelikeSchemeSectionExp;
			if (section != null)
			{
				if (!org.SchemeRights.TryGetValue(section.SchemeId, out var sectionScheme)) { return null; }
				return sectionScheme.NodeLookup[section.Id];
			}
			var id = ((TreelikeSchemeExp)row).Id;
			if (!org.SchemeRights.TryGetValue(id, out var scheme)) { return null; }
			return scheme;
		}
    }
}
