/*
 * Builds and maintains the status columns of the element tree and keeps the tree's context-menu
 * items in step with the focused node. LoadStatusColumns gathers the columns tagged with
 * AGStatusColumnInfo into SourceColumns and writes them to the device-level column settings.
 * EditColumn edits the column held in NameColumn through a dialog, then rebuilds that column's
 * tag, caption, image and alignment. UpdateButtonsState sets the menu items from the focused
 * node's type and the element type, then hands off to UpdateMoveButtons and BuildContextMenu.
 */
using AGInterfaces;
using AGInterfaces.UI;
using AGInterfaces.UI.ModuleProviders;
using AutoGRAPHShell.Modules.ElementSelector;
using AutoGRAPHShell.UI.Properties;
using DataLoader;
using DevExpress.Utils;
using DevExpress.Utils.Svg;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using TKCommon;
using USBDevices;
using WeakEvents;
using Cursor = System.Windows.Forms.Cursor;
using Image = System.Drawing.Image;

namespace AutoGRAPHShell.UI.Modules.ElementSelector
{
    public partial class ElementSelectorPanel : ModuleControl
    {
        /// <summary>
        /// Columns are read in VisibleIndex order, so SourceColumns, and the saved bands, follow
        /// the order the user sees on screen. Columns whose Tag is not an AGStatusColumnInfo are
        /// skipped.
        /// </summary>
        private void LoadStatusColumns()
        {
            SourceColumns = new List<AGStatusColumnInfo>();
            foreach (var column in ElementTree.Columns.OrderBy(c => c.VisibleIndex))
            {
                if ((column.Tag as AGStatusColumnInfo) == null)
                    continue;
                SourceColumns.Add(CreateStatusColumn(column));
            }
            // The settings are read and written under the same key (ElementSelectorColumns,
            // Device, Guid.Empty). Only the first entry is updated, and only when it is a
            // ModDevIndSettings. If nothing is stored, nothing is saved.
            var sets = ((AGInterfaces.IAutoGRAPHShell)Shell).GetMySettings(SettingsType.ElementSelectorColumns, ElementType.Device, Guid.Empty);
            if (sets != null && sets.Length > 0)
            {
                if (sets[0] is ModDevIndSettings devIndSetts)
                {
                    devIndSetts.bands = SourceColumns;
                    ((AGInterfaces.IAutoGRAPHShell)Shell).SetMySettings(sets, SettingsType.ElementSelectorColumns, ElementType.Device, Guid.Empty);
                }
            }
        }

        /// <summary>
        /// The main caption is the parent group's caption when the parameter has a parent group,
        /// otherwise the parameter's own caption. The description variant always uses the
        /// parameter's own caption. A null parameter, or an empty result, falls back to a resolved
        /// resource string.
        /// </summary>
        internal string GetColumnCaption(TreeListColumn column, DevPrmInfo devPrmInfo, bool isDescription)
        {
            string text = null;
            if (!isDescription)
                text = devPrmInfo != null ? devPrmInfo.parentGroup == null ? devPrmInfo.caption : devPrmInfo.parentGroup.caption : text;
            else
                text = devPrmInfo != null ? devPrmInfo.caption : text;
            return string.IsNullOrEmpty(text) ? StringResolver.Decode("", 62562) : text;
        }

        /// <summary>
        /// Acts on the column in NameColumn and does nothing when it is null. A column tagged with
        /// the marker string gets only the alignment dialog. Columns whose tag is neither that
        /// string nor an AGStatusColumnInfo are left unchanged.
        /// </summary>
        private void EditColumn(object sender, ItemClickEventArgs e)
        {
            if (NameColumn == null)
                return;
            if ((NameColumn.Tag as string ?? string.Empty) == StringResolver.Decode("", 62907))
            {
                ESEditAlignColumn stringColumnFormatEditForm = new ESEditAlignColumn();
                Shell.TranslateForm(stringColumnFormatEditForm);
                stringColumnFormatEditForm.AlignmentType = NameColumn.AppearanceCell.TextOptions.HAlignment;
                if (stringColumnFormatEditForm.ShowDialog() != DialogResult.OK)
                    return;
                NameColumn.AppearanceCell.TextOptions.HAlignment = stringColumnFormatEditForm.AlignmentType;
                return;
            }

            if (!(NameColumn.Tag is AGStatusColumnInfo statusColumnInfo))
                return;

            DevPrmsGroupInfo[] devPrmsGroupInfos = ((AGInterfaces.IAutoGRAPHShell)Shell).DeviceSelector.GetDevPrmsGroupInfoArray(DeviceGuid);
            // A non-empty alias takes priority over the name. The alias is normalised by dropping
            // one leading backslash and everything from the first "{". For example, "\speed{2}"
            // becomes "speed".
            bool byAlias = !string.IsNullOrEmpty(statusColumnInfo.alias);
            string aliasOrName = byAlias ? statusColumnInfo.alias : statusColumnInfo.name;
            if (byAlias)
            {
                if (aliasOrName.StartsWith("\\"))
                    aliasOrName = aliasOrName.Remove(0, 1);
                if (aliasOrName.IndexOf("{") != -1)
                {
                    aliasOrName = aliasOrName.Remove(aliasOrName.IndexOf("{"));
                }
            }

            DevPrmsGroupInfo parentGroup;
            // The lookup tries AddValueType.Normal first and falls back to Request, so a parameter
            // present in both resolves to its Normal entry. devPrmInfo may still be null and is
            // handled as such further down.
            DevPrmInfo devPrmInfo = byAlias
                ? DevPrmsGroupInfo.getPrmInfoByAlias(string.Empty, aliasOrName, AddValueType.Normal, devPrmsGroupInfos, out parentGroup)
                : DevPrmsGroupInfo.getPrmInfoByName(string.Empty, aliasOrName, AddValueType.Normal, devPrmsGroupInfos, out parentGroup);
            if (devPrmInfo == null)
            {
                devPrmInfo = byAlias
                    ? DevPrmsGroupInfo.getPrmInfoByAlias(string.Empty, aliasOrName, AddValueType.Request, devPrmsGroupInfos, out parentGroup)
                    : DevPrmsGroupInfo.getPrmInfoByName(string.Empty, aliasOrName, AddValueType.Request, devPrmsGroupInfos, out parentGroup);
            }

            //Обычная колонка
            ESAddNewColumn statusColumnFormatEditForm = new ESAddNewColumn(
                columnAlias: statusColumnInfo.alias,
                columnName: statusColumnInfo.name,
                columnDescription: statusColumnInfo.description,
                defaultCaption: GetColumnCaption(NameColumn, devPrmInfo, false),
                defaultSubcaption: GetColumnCaption(NameColumn, devPrmInfo, true),
                imageCollection: IconList,
                columnImageIsSelected: statusColumnInfo.ByImage,
                currentImageName: statusColumnInfo.Image);
            statusColumnFormatEditForm.AlignmentType = statusColumnInfo.HorzAlignment;
            Shell.TranslateForm(statusColumnFormatEditForm);
            // The dialog result is ignored. Whether the edit was confirmed is read from IsOK
            // instead.
            statusColumnFormatEditForm.ShowDialog();

            //Закрытие окна по кнопке ОК
            if (!statusColumnFormatEditForm.IsOK)
                return;

            // The text entered in the dialog goes through the same normalisation and
            // Normal-then-Request lookup as before. The group infos are fetched again rather than
            // reused.
            aliasOrName = statusColumnFormatEditForm.columnText;
            if (statusColumnFormatEditForm.byAlias)
            {
                if (aliasOrName.StartsWith("\\"))
                    aliasOrName = aliasOrName.Remove(0, 1);
                if (aliasOrName.IndexOf("{") != -1)
                {
                    aliasOrName = aliasOrName.Remove(aliasOrName.IndexOf("{"));
                }
            }
            devPrmsGroupInfos = ((AGInterfaces.IAutoGRAPHShell)Shell).DeviceSelector.GetDevPrmsGroupInfoArray(DeviceGuid);
            devPrmInfo = statusColumnFormatEditForm.byAlias ?
                DevPrmsGroupInfo.getPrmInfoByAlias(string.Empty, aliasOrName, AddValueType.Normal, devPrmsGroupInfos, out parentGroup) :
                DevPrmsGroupInfo.getPrmInfoByName(string.Empty, aliasOrName, AddValueType.Normal, devPrmsGroupInfos, out parentGroup);
            if (devPrmInfo == null)
            {
                devPrmInfo = statusColumnFormatEditForm.byAlias ?
                        DevPrmsGroupInfo.getPrmInfoByAlias(string.Empty, aliasOrName, AddValueType.Request, devPrmsGroupInfos, out parentGroup) :
                        DevPrmsGroupInfo.getPrmInfoByName(string.Empty, aliasOrName, AddValueType.Request, devPrmsGroupInfos, out parentGroup);
            }
            // Exactly one of alias and name is set, according to the dialog's choice. An empty
            // MultiCaption is stored as a null description.
            AGStatusColumnInfo newStatusColumnInfo = new AGStatusColumnInfo
            {
                alias = statusColumnFormatEditForm.byAlias ? aliasOrName : null,
                name = statusColumnFormatEditForm.byAlias ? null : aliasOrName,
                prmInfo = devPrmInfo,
                ByImage = statusColumnFormatEditForm.ByImage,
                Image = statusColumnFormatEditForm.Image,
                description = statusColumnFormatEditForm.MultiCaption.IsEmpty() ? null : statusColumnFormatEditForm.MultiCaption
            };
            // With a description, UseIndividualCaption selects the stored caption. Otherwise
            // UseDefaultSubCaption decides between the parameter caption and the group caption.
            // Without a description, the group-or-parameter caption is used.
            NameColumn.Caption = newStatusColumnInfo.description != null ? newStatusColumnInfo.description.UseIndividualCaption ? newStatusColumnInfo.caption : GetColumnCaption(NameColumn, devPrmInfo, newStatusColumnInfo.description != null ? newStatusColumnInfo.description.UseDefaultSubCaption : false) : GetColumnCaption(NameColumn, devPrmInfo, false);
            if (newStatusColumnInfo.ByImage)
            {
                // The image is found by key in IconList. An unknown key gives index -1, which is
                // the same value used for "no image".
                NameColumn.ImageIndex = IconList.Images.Keys.IndexOf(newStatusColumnInfo.Image);
                NameColumn.ImageAlignment = StringAlignment.Center;
            }
            else
            {
                NameColumn.ImageIndex = -1;
            }
            newStatusColumnInfo.HorzAlignment = statusColumnFormatEditForm.AlignmentType;
            switch (statusColumnFormatEditForm.AlignmentType)
            {
                case HAlignment.AutoDetect:
                    {
                        // AutoDetect picks the alignment from the parameter. A missing parameter
                        // or a String type gives Center, and Float or Int give Near. Any other
                        // type gives Near when its format is wrapped in brackets and Far
                        // otherwise. For example, a format of "[x]" gives Near and a format of
                        // "0.0" gives Far.
                        NameColumn.AppearanceCell.TextOptions.HAlignment
                            = devPrmInfo == null || devPrmInfo.returnType == ReturnType.String
                            ? HorzAlignment.Center
                            : devPrmInfo.returnType == ReturnType.Float || devPrmInfo.returnType == ReturnType.Int
                            ? HorzAlignment.Near
                            : string.IsNullOrEmpty(devPrmInfo.format) || devPrmInfo.format.First() != '[' || devPrmInfo.format.Last() != ']'
                            ? HorzAlignment.Far
                            : HorzAlignment.Near;
                        break;
                    }
                case HAlignment.Near:
                    {
                        NameColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
                        break;
                    }
                case HAlignment.Center:
                    {
                        NameColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                        break;
                    }
                case HAlignment.Far:
                    {
                        NameColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                        break;
                    }
            }
            // Value type and width are copied only when a parameter was resolved. Otherwise the
            // new info keeps its defaults.
            if (devPrmInfo != null)
            {
                newStatusColumnInfo.addValueType = devPrmInfo.addValueType;
                newStatusColumnInfo.width = devPrmInfo.columnWidth;
            }
            // Without UseTextOptions the HAlignment set above would not take effect in DevExpress.
            // The tag is replaced before the columns form refreshes, so the form sees the edited
            // column.
            NameColumn.AppearanceCell.Options.UseTextOptions = true;
            NameColumn.Tag = newStatusColumnInfo;
            ColumnsEditForm.UpdateColumnsAndChecked();
        }

        /// <summary>
        /// Scans every column and returns true as soon as one is tagged with the resolved marker
        /// string.
        /// </summary>
        private bool HasUnnamedColumn()
        {
            foreach (TreeListColumn col in ElementTree.Columns)
            {
                if ((col.Tag as string ?? string.Empty) == StringResolver.Decode("", 62534))
                    return true;
            }
            return false;
        }

        private void UpdateButtonsState(object sender, CancelEventArgs e)
        {
            // A null record means no node is focused. In that case every node-dependent item is
            // disabled or hidden.
            var elementGroup = (ElementTreeListNode)ElementTree.GetDataRecordByNode(ElementTree.FocusedNode);
            if (elementGroup != null)
            {
                this.CopyItem.Enabled = true;
                switch (elementGroup.Type)
                {
                    // Delete, rename and the sub item are shown for Device and Channel nodes only
                    // when the element type is Master. Node types other than the three listed keep
                    // their earlier caption, image and area-menu state.
                    case GroupNodeType.Device:
                    case GroupNodeType.Channel:
                        {
                            CopyItem.Caption = str_RequestDataForDevice;
                            this.CopyItem.ImageOptions.SvgImage = Resources.wnm;
                            this.AreaMenuItem.Enabled = true;
                            this.AreaDeleteItem.Visibility = this.sub.Visibility = this.AreaRenameItem.Visibility = this.elementType == ElementType.Master ? BarItemVisibility.Always : BarItemVisibility.Never;
                            break;
                        }
                    case GroupNodeType.Channels:
                        {
                            this.CopyItem.Caption = str_RequestDataForGroup;
                            this.CopyItem.ImageOptions.SvgImage = Resources.wnn;
                            this.AreaMenuItem.Enabled = false;
                            this.AreaDeleteItem.Visibility = this.sub.Visibility = this.AreaRenameItem.Visibility = BarItemVisibility.Never;
                            break;
                        }
                }
                UpdateMoveButtons(elementGroup);
                AreaAddItem.Visibility = this.elementType == ElementType.Master ? BarItemVisibility.Always : BarItemVisibility.Never;
            }
            else
            {
                this.CopyItem.Caption = str_RequestDataForGroup;
                this.CopyItem.Enabled = false;
                this.AreaMenuItem.Enabled = false;
                this.AreaDeleteItem.Visibility = this.sub.Visibility = this.AreaRenameItem.Visibility = BarItemVisibility.Never;
                this.AreaAddItem.Visibility = BarItemVisibility.Never;
            }

            // Runs in both branches and receives the possibly null record, so the context menu is
            // rebuilt even with no focused node.
            BuildContextMenu(ResolveNodeGuid(elementGroup));
        }

        /// <summary>
        /// UpdateButtonsState calls this only inside its non-null branch. Area editing needs either
        /// source info or a serial number.
        /// </summary>
        private void UpdateMoveButtons(ElementTreeListNode elementGroup)
        {
            var sourceInfo = elementGroup?.sourceInfo;

            if ((sourceInfo != null) || elementGroup.SerialNo.HasValue)
            {
                AreaEditItem.Visibility = BarItemVisibility.Always;
            }
            else
            {
                AreaEditItem.Visibility = BarItemVisibility.Never;
            }

            // Element edit and delete stay hidden without source info or when the source has zero
            // file length.
            if (sourceInfo == null || (sourceInfo.fileLength == 0))
            {
                ElementEditItem.Visibility = ElementDeleteItem.Visibility = BarItemVisibility.Never;
                return;
            }
            ElementEditItem.Visibility = ElementDeleteItem.Visibility = BarItemVisibility.Always;
            // Gathers the device's ".osc" sources of device type, oldest first. The selected
            // source is matched with ==.
            SourceInfo[] orderedByDateSourceInfosForOSC =
                ((IDeviceSelectorProvider)((AGInterfaces.IAutoGRAPHShell)Shell).DeviceSelector)
                .GetSourcesInfo(DeviceGuid)
                .Where(t => t.extension == ".osc" && t.sourceType == ModuleType.Device).OrderBy(t => t.date).ToArray();
            SourceInfo selectedSourceForOSCInfo = orderedByDateSourceInfosForOSC.FirstOrDefault(info => info == sourceInfo);
            if (selectedSourceForOSCInfo == null)
            {
                ElementEditItem.Enabled = false;
                return;
            }
            var indexOfSelectedSourceInfo = Array.IndexOf(orderedByDateSourceInfosForOSC, selectedSourceForOSCInfo);
            // Editing is enabled only when a newer source follows the selected one, and that next
            // source becomes MergeSourceInfo. For example, with sources A, B and C ordered by
            // date, selecting B (index 1, which is less than 2) enables editing and merges with C.
            // Selecting C disables editing and leaves MergeSourceInfo unchanged.
            ElementEditItem.Enabled = indexOfSelectedSourceInfo != -1 ? indexOfSelectedSourceInfo < orderedByDateSourceInfosForOSC.Length - 1 : false;
            if (ElementEditItem.Enabled)
                MergeSourceInfo = orderedByDateSourceInfosForOSC[indexOfSelectedSourceInfo + 1];
        }
    }
}
