/*
 * Builds the extended tooltips shown over cells of the rights tree lists, and refreshes the
 * skin-dependent colors and the strikeout caption font. When a tooltip is about to appear, the
 * cell is found either from the controller's active object or by hit-testing the primary and then
 * the secondary tree list. That cell's right items are reduced to explicit ones. Each remaining
 * item becomes a tooltip row with a composed icon strip (right state, right source, section type)
 * and the object's name. Section ordinals also serve as indices into the source-icon collection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using AGInterfaces;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.ViewInfo;
using ServerProtocol;
using ServerProtocol.Structure;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Version5.SchemeItems;
using TKCommon;

namespace AutoGRAPHShell.UI.SchemeUserRightsManager
{
    public partial class UsersSchemesRightsPanel : UserSchemeRightsPanelBase
    {
        private static bool IsTypeThreeSection(ITreelikeSection item)
        {
            return item.SectionType == SectionType.FluidCategory;
        }

        /// <summary>
        /// A section item supplies both its own id and its owning scheme id; any other item is
        /// itself the scheme, so sectionId keeps its Guid.Empty default.
        /// </summary>
        private static void GetSchemeIds(ITreelikeSchemeExp item, out Guid schemeId, out Guid sectionId)
        {
            sectionId = Guid.Empty;

            TreelikeSchemeSectionExp sectionItem = item as TreelikeSchemeSectionExp;
            if (sectionItem != null)
            {
                sectionId = sectionItem.Id;
                schemeId = sectionItem.SchemeId;
                return;
            }

            schemeId = item.Id;
        }

        private static int GetSectionIndex(ITreelikeSection item)
        {
            return GetSectionOrdinal(item.SectionType);
        }

        /// <summary>
        /// Gives each section type a fixed position from 1 to 9 in this order; any other value
        /// throws, so new section types must be added here before they reach the tooltip code.
        /// </summary>
        private static int GetSectionOrdinal(SectionType sectionType)
        {
            switch (sectionType)
            {
                case SectionType.Array:
                    return 1;
                case SectionType.Elements:
                    return 2;
                case SectionType.GroupIndicators:
                    return 3;
                case SectionType.FluidCategory:
                    return 4;
                case SectionType.FluidsAssignment:
                    return 5;
                case SectionType.Input:
                    return 6;
                case SectionType.Output:
                    return 7;
                case SectionType.Report:
                    return 8;
                case SectionType.Shortcut:
                    return 9;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Organization maps to image 0 and Scheme to image 2; every other source uses the section
        /// ordinal, so an Output section picks image 7 and an unmapped section type throws.
        /// </summary>
        private Image GetRightSourceImage(RightsTreeItemBase parent)
        {
            int imageId;
            switch (parent.SourceType)
            {
                case RightSourceType.Organization:
                    imageId = 0;
                    break;
                case RightSourceType.Scheme:
                    imageId = 2;
                    break;
                default:
                    imageId = GetSectionOrdinal(parent.SectionType);
                    break;
            }

            return rightsImages.GetImage(imageId, SvgPalettes.Normal, default(Size?));
        }

        public void UpdateStyle()
        {
            Skin commonSkin = CommonSkins.GetSkin(base.LookAndFeel);
            this.FocusedForeColor = commonSkin.Colors[CommonColors.DisabledText];

            // The previous font is released before being replaced because each call creates a new
            // one; on the first call there is none, hence the null check.
            this.captionFont?.Dispose();
            this.captionFont = new Font(RightsTreeList.Appearance.Row.Font, FontStyle.Strikeout);
            Skin gridSkin = GridSkins.GetSkin(base.LookAndFeel);
            this.GridLineColor = gridSkin.Colors["DisabledCell"];
        }

        private void ShowTreeListToolTip(object sender, ToolTipControllerShowEventArgs e)
        {
            if (!(sender is ToolTipController toolTipController))
                return;

            TreeListCellToolTipInfo cellInfo = toolTipController.ActiveObject as TreeListCellToolTipInfo;
            TreeListColumn column;
            TreeList treeList;
            TreeListNode node;
            // Cell tooltips carry the column and node directly; columns without a Tag get only the
            // plain tooltip.
            if (cellInfo != null)
            {
                column = cellInfo.Column;
                if (column.Tag == null)
                    return;

                treeList = column.TreeList;
                node = cellInfo.Node;
            }
            else
            {
                // Otherwise the tooltip bounds are in screen coordinates, so their centre is
                // converted into each list's client space; the secondary list is tried only when
                // the primary one has no column under that point.
                Point point = e.ObjectBounds.Center();
                TreeListHitInfo info = RightsTreeList.CalcHitInfo(RightsTreeList.PointToClient(point));
                if (info.Column == null)
                {
                    info = secondaryTreeList.CalcHitInfo(secondaryTreeList.PointToClient(point));
                }

                if (info.Column == null)
                    return;

                column = info.Column;
                if (column.Tag == null)
                    return;

                treeList = column.TreeList;
                node = info.Node;
            }

            List<RightTreeItem> toShow = GetRowRightItems(treeList, node, column);
            SuperToolTip ttip = new SuperToolTip();
            // The original tooltip stays as the first entry, and a separator follows only when at
            // least one right will be listed.
            ttip.Items.Add(e.ToolTip);
            if (toShow.Any())
            {
                ttip.Items.Add(new ToolTipSeparatorItem());
            }

            foreach (RightTreeItem rightItem in toShow)
            {
                // Only explicit items reach this loop, so Allow maps to ExplicitAllow and any
                // other state maps to ExplicitDeny.
                RightStateAdvanced state = rightItem.State == ServerProtocol.Universal.RightState.Allow ? RightStateAdvanced.ExplicitAllow : RightStateAdvanced.ExplicitDeny;
                Image imgRights = imageCollection_Rights.GetImage(GetImageIndex(rightItem.Right, state), SvgPalettes.Normal, default(Size?));

                Image imgScheme = GetRightSourceImage(rightItem);

                Image sectionTypeImage;
                if (rightItem.TreeObject != null)
                {
                    sectionTypeImage = imageCollection_Ugo.GetImage(getUgoSectionImageIndex(rightItem.TreeObject), SvgPalettes.Normal, default(Size?));
                }
                else
                {
                    sectionTypeImage = null;
                }

                DisposableToolTipItem toolTipItem = new DisposableToolTipItem();
                toolTipItem.Image = ComposeRightImage(imgRights, imgScheme, sectionTypeImage);
                // Items without a tree object have no section icon and are captioned with the
                // another-organization text.
                toolTipItem.Text = rightItem.TreeObject?.Name ?? this.str_AnotherOrganization;
                toolTipItem.ImageToTextDistance = 2;
                ttip.Items.Add(toolTipItem);
            }

            e.SuperTip = ttip;
        }

        private Bitmap ComposeRightImage(Image imgRights, Image imgScheme, Image sectionTypeImage)
        {
            int x;
            // The strip is sized as rights + scheme + section slot + 11 gap pixels, with the
            // height taken from the rights icon. For example, with 16-pixel icons the width is 59
            // and the section icon starts at 16+1+16+10 = 43.
            Bitmap imgResult = new Bitmap(imgRights.Size.Width + imgScheme.Size.Width + imageCollection_Ugo.ImageSize.Width + 11, imgRights.Height);
            Graphics gr = Graphics.FromImage(imgResult);
            try
            {
                int schemeTypeIconLeft = imgRights.Width + 1;
                gr.DrawImage(imgRights, 0, 0);
                x = schemeTypeIconLeft + imgScheme.Width + 10;
                gr.DrawImage(imgScheme, schemeTypeIconLeft, 0);
                if (sectionTypeImage != null)
                {
                    gr.DrawImage(sectionTypeImage, x, 0);
                }
            }
            finally
            {
                // Only the drawing surface is released here; the bitmap is returned to the caller,
                // which attaches it to the tooltip item.
                gr?.Dispose();
            }

            return imgResult;
        }

        private List<RightTreeItem> GetRowRightItems(TreeList parent, TreeListNode node, TreeListColumn column)
        {
            // A null cell value returns an empty list, so the tooltip keeps its text with no
            // separator.
            var cellValue = (IRightItem)parent.GetRowCellValue(node, column);
            if (cellValue == null)
                return new List<RightTreeItem>();
            List<RightTreeItem> valueToDistinct = cellValue.GetRightItems().ToList();
            RemoveUnassignedRights(valueToDistinct);
            RemoveEmptyEntries(valueToDistinct);
            // Iterating backwards keeps RemoveAt from shifting entries that are still to be
            // checked.
            for (int i = valueToDistinct.Count - 1; i >= 0; i--)
            {
                if (!valueToDistinct[i].IsExplicit)
                {
                    valueToDistinct.RemoveAt(i);
                }
            }

            return valueToDistinct;
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose, not during
            // finalization.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
