/*
 * Paints and labels the cells of the users-to-schemes rights grid and handles double-clicks on its
 * rows. Cells in the name column hold a tree object, and the other cells hold a
 * RightStateMapEntry. DrawRightsCell and FormatColumnText switch on the same columns and the same
 * column-to-right mapping, so the icons and the text stay in step. Static helpers turn object
 * types, section types and right sources into image indexes and scheme lookups. UpdateStyle
 * reloads skin colours and the strikeout caption font when the look and feel changes.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces.Extenders;
using AutoGRAPHShell.Properties;
using AGInterfaces.UI.Controls;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using ServerProtocol.Structure;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Version5.SchemeItems;

namespace AutoGRAPHShell.UI.SchemeUserRightsManager
{
	public partial class UsersSchemesRightsPanel : UserSchemeRightsPanelBase
	{
		/// <summary>
		/// Setting e.Handled stops the grid's default painting. Each early return that leaves
		/// Handled false hands the cell back to the grid to draw normally.
		/// </summary>
		private void DrawRightsCell(object sender, RowCellCustomDrawEventArgs e)
		{
			if (e.Column == gridNameColumn)
			{
				// The icon is a square as tall as the row. With a 20 px row it is drawn at 20x20,
				// and the text starts 23 px from the left edge.
				var imageWidth = e.Bounds.Height;
				var imageHeight = e.Bounds.Height;
				var treeObject = e.CellValue as TreeUgoObjectAdvBase;
				if (treeObject != null)
				{
					var image = imageCollection_Ugo.GetImage(GetObjectImageIndex(treeObject));
					e.Cache.DrawImage(image, e.Bounds.X, e.Bounds.Y, imageWidth, imageHeight);
				}

				var offset = imageWidth + 3;
				var textRect = new Rectangle(e.Bounds.X + offset, e.Bounds.Y, e.Bounds.Width - offset,
					e.Bounds.Height);
				e.Appearance.DrawString(e.Cache, e.DisplayText, textRect, CenteredStringFormat);
				e.Handled = true;
				return;
			}

			var entry = e.CellValue as RightStateMapEntry;
			// Cells outside the name column that hold no entry are left to default drawing.
			if (entry == null)
				return;

			if (e.Column == gridFlagColumn)
			{
				var squareRect = e.Bounds.GetCenteredSquare();
				var rightSourceIcon = GetRightSourceImage(entry);
				// If the source has no icon, the cell falls back to default painting.
				if (rightSourceIcon == null)
					return;
				e.Cache.DrawImage(rightSourceIcon, squareRect);
				e.Handled = true;
				return;
			}

			if (e.Column != firstRightColumn && e.Column != explicitGridColumn)
				return;

			// firstRightColumn maps to EditPermissions and explicitGridColumn maps to
			// EditPlanCalculationSettings. FormatColumnText uses the same mapping, so change both
			// together.
			var rightType = e.Column == firstRightColumn
				? RightType.EditPermissions
				: RightType.EditPlanCalculationSettings;
			if (entry.RightStates.TryGetValue(rightType, out var right))
			{
				// Any state other than Allowed is shown with the dotted prohibited icon.
				var rightLevel = right == RightState.Allowed
					? RightStateAdvanced.Allowed
					: RightStateAdvanced.ProhibitedDotted;
				var image = imageCollection_Rights.GetImage(GetImageIndex(rightType, rightLevel));
				var rectangle = e.Bounds.GetCenteredRectangle(image.Size.Width,
					image.Size.Height);
				var fill = right == RightState.Allowed
					? ForbiddenRightColor
					: ReadRightColor;
				e.Cache.FillRectangle(fill, e.Bounds);
				e.Cache.DrawImage(image, rectangle);
			}

			// Handled is set even when the entry has no state for this right, so the cell stays
			// blank instead of showing default text.
			e.Handled = true;
		}

		private void FormatColumnText(object sender, CustomColumnDisplayTextEventArgs e)
		{
			if (e.Column == gridNameColumn)
			{
				var item = e.Value as TreeUgoObjectAdvBase;
				// A cell with no tree object, or an object whose name is null, shows the
				// str_AnotherOrganization text.
				var text = ((item != null) ? ((UgoNameBase)item).Name : null) ??
				           str_AnotherOrganization;
				e.DisplayText = text;
				return;
			}

			var entry = e.Value as RightStateMapEntry;
			if (entry == null)
			{
				e.DisplayText = string.Empty;
				return;
			}

			if (e.Column == gridFlagColumn)
			{
				e.DisplayText = entry.SourceType.ToString();
				return;
			}

			// Unlike the drawing handler, every remaining column gets this right mapping. Any
			// column other than firstRightColumn is read as EditPlanCalculationSettings.
			var rightType = e.Column == firstRightColumn
				? RightType.EditPermissions
				: RightType.EditPlanCalculationSettings;
			if (entry.RightStates.TryGetValue(rightType, out var right))
				e.DisplayText = right == RightState.Allowed
					? str_RightStateAllowed
					: str_RightStateForbidden;
			else
				e.DisplayText = string.Empty;
		}

		private void OnRowClick(object sender, RowClickEventArgs e)
		{
			// Single clicks are ignored, and only a double click moves the tree focus.
			if (e.Clicks != 2)
				return;
			FocusNodeForRow(sender, e);
		}

		private void FocusNodeForRow(object sender, RowClickEventArgs e)
		{
			// A row with no entry, or an entry with no tree object, changes nothing and leaves
			// e.Handled false.
			if (e.Button != MouseButtons.Left)
				return;
			var entry = gridView.GetRow(e.RowHandle) as RightStateMapEntry;
			var treeObject = entry?.TreeObject;
			switch (treeObject)
			{
				case null:
					break;
				default:
				{
					primaryTreeList.FocusedNode = primaryTreeList.FindNodeByKeyID(treeObject.Id);
					e.Handled = true;
					break;
				}
			}
		}

		/// <summary>
		/// A null scheme gives null, and a plain scheme gives its name. A file-type section gives
		/// its file name. A top-level section (empty ParentId) gives a folder label built from
		/// resources, and a nested section gives its own name.
		/// </summary>
		private string BuildSectionLabel(ITreelikeScheme scheme)
		{
			switch (scheme)
			{
				case null:
					return null;
			}

			var section = scheme as TreelikeSchemeSectionExp;
			switch (section)
			{
				case null:
					return scheme.Name;
			}

			string result;
			if (IsSectionFileType(section.SectionType))
			{
				result = GetSectionFileName(section.SectionType);
			}
			else
			{
				if (section.ParentId == Guid.Empty)
					result = Resources.str_Folder + GetTypePrefix(section.SectionType) +
					         Resources.str_Named + section.Name;
				else
					result = scheme.Name;
			}

			return result;
		}

		private bool IsVisibleColumn(TreeListColumn column)
		{
			return !excludedColumns.Contains(column);
		}

		/// <summary>
		/// For a whole scheme, the SchemeRoot is looked up by the scheme's own Id. For a section,
		/// it is looked up by the section's SchemeId, and the node is then taken from NodesById by
		/// the section Id.
		/// </summary>
		private static ITreelikeScheme FindSchemeForNode(TreeUgoObjectAdvBase treeObject, ITreelikeSchemeExp scheme)
		{
			switch (treeObject)
			{
				case null:
					return null;
			}

			var section = scheme as TreelikeSchemeSectionExp;
			SchemeRoot value;
			switch (section)
			{
				case null:
					if (!treeObject.SchemeRights.TryGetValue(((TreelikeSchemeExp)scheme).Id,
						    out value))
						return null;
					break;
				default:
				{
					if (!treeObject.SchemeRights.TryGetValue(section.SchemeId, out value))
						return null;
					return value.NodesById[section.Id];
				}
			}

			return value;
		}

		private static bool IsSpecialSection(ITreelikeSchemeSection section)
		{
			return section.SectionType == SectionType.RootSection;
		}

		/// <summary>
		/// For a whole scheme, sectionId stays Guid.Empty. Callers can use that to tell a scheme
		/// from a section.
		/// </summary>
		private static void GetNodeIds(ITreelikeSchemeExp scheme, out Guid schemeId, out Guid sectionId)
		{
			sectionId = Guid.Empty;
			var current = scheme as TreelikeSchemeSectionExp;
			if (current == null)
			{
				schemeId = scheme.Id;
				return;
			}

			sectionId = current.Id;
			schemeId = current.SchemeId;
		}

		/// <summary>
		/// Branch and Scheme share icon index 0. Any type not listed throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		private static int GetObjectImageIndex(TreeUgoObjectAdvBase treeObject)
		{
			return treeObject.Type switch
			{
				ObjectType.Branch => 0,
				ObjectType.Device => 1,
				ObjectType.Scheme => 0,
				ObjectType.Unknown => 2,
				_ => throw new ArgumentOutOfRangeException()
			};
		}

		private static int GetSectionImageIndex(ITreelikeSchemeSection section)
		{
			return MapSectionTypeToIndex(section.SectionType);
		}

		/// <summary>
		/// Index 0 is never returned here. GetRightSourceImage uses 0 for Personal and 2 for
		/// Scheme, and 2 is also the DiagramSection index.
		/// </summary>
		private static int MapSectionTypeToIndex(SectionType sectionType)
		{
			return sectionType switch
			{
				SectionType.DeviceSection => 1,
				SectionType.DiagramSection => 2,
				SectionType.FileSection => 3,
				SectionType.RootSection => 4,
				SectionType.ProjectSection => 5,
				SectionType.TemplateSection => 6,
				SectionType.SkinSection => 7,
				SectionType.VirtualDevicesSection => 8,
				SectionType.UserSection => 9,
				_ => throw new ArgumentOutOfRangeException()
			};
		}

		private Image GetRightSourceImage(RightsEntryBase entry)
		{
			var num = default(int);
			switch (entry.SourceType)
			{
				case RightSourceType.Personal:
					num = 0;
					break;
				case RightSourceType.Scheme:
					num = 2;
					break;
				default:
					// Every source type other than Personal and Scheme takes its icon from the
					// entry's section type.
					num = MapSectionTypeToIndex(entry.Section);
					break;
			}

			return objectIcons.GetImage(num);
		}

		public void UpdateStyle()
		{
			var skin = CommonSkins.GetSkin(LookAndFeel);
			disabledTextColor = skin.Colors.GetColor(CommonColors.DisabledText);
			var font = captionFont;
			// The new font is made before the old one is disposed, so captionFont never points at
			// a disposed font during the swap.
			captionFont = new Font(primaryTreeList.Appearance.Row.Font, FontStyle.Strikeout);
			font?.Dispose();
			var skin2 = GridSkins.GetSkin(LookAndFeel);
			gridLineColor = skin2.Colors.GetColor(CommonSkins.SkinLinkDisabled);
		}
	}
}
