/*
 * Handles context-menu editing and removal of bands and columns in the banded trips grid,
 * per-group band presets, and column highlighting and band dragging. The edit handlers write new
 * captions and tag objects (AGFixedBandInfo, TagObject) onto grid elements, then refresh
 * columnsEditForm and the row height. BandsByDevice is shared state keyed by group GUID.
 * ApplyPresets first prunes keys no longer in the group tree, stores the presets at the chosen
 * level, clears descendant entries and then saves the dictionary into local settings through
 * Shell. GetBandsForGroup reads that dictionary back, falling back to parent groups and finally to
 * defaults.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Extenders;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid.ViewInfo;
using System.Drawing;
using AutoGRAPHShell.Modules.TripsSelector;
using DevExpress.Utils;
using DevExpress.XtraBars;

namespace AutoGRAPHShell.UI.Modules.TripsSelector {
    using ApplyPresetsMode = ApplyPresets;

    public partial class TripsSelectorPanel : ModuleControl {

        #region ContextMenuBands

        /// <summary>
        /// A selected band takes precedence over a selected column; bands whose Tag is not an
        /// AGFixedBandInfo are left unchanged and the method returns.
        /// </summary>
        private void EditBandOrColumn(object sender, ItemClickEventArgs e) {
            if (selectedBand != null) {
                if (selectedBand.Tag is AGFixedBandInfo barBand) {
                    var bandForm = new AddNewBand(barBand.description, GetBandCaption(selectedBand, false), GetBandCaption(selectedBand, true));
                    Shell.TranslateForm(bandForm);

                    bandForm.ShowDialog();
                    if (!bandForm.IsOK) {
                        return;
                    }

                    // The edited values go into a clone attached to the band, so the earlier
                    // AGFixedBandInfo instance is not modified for any other holder of it.
                    barBand = barBand.CloneObject();
                    selectedBand.Tag = barBand;

                    // An empty multi-caption is stored as null, so the caption falls back to
                    // GetBandCaption without the default sub-caption.
                    barBand.description = bandForm.BandMultiCaption.IsEmpty() ? null : bandForm.BandMultiCaption;
                    selectedBand.Caption = barBand.description != null && barBand.description.UseIndividualCaption ?
                            barBand.caption : GetBandCaption(selectedBand, barBand.description?.UseDefaultSubCaption ?? false);
                }
                return;
            }

            if (selectedColumn == null)
                return;

            var form = new AddNewColumn(selectedColumn.Caption, ColumnsEditForm.GetAllChildBands(bandedGridView));

            Shell.TranslateForm(form);
            form.band = selectedColumn.OwnerBand;

            // A caption starting with "$" marks a column chosen by alias, so the dialog is
            // prefilled with the parameter alias; otherwise it gets the parameter name.
            if (selectedColumn.Tag is TagObject tagObject) {
                var oldTi = tagObject.devPrmInfo;
                var oldTiFixed = tagObject.agFixedColumnInfo;
                if (selectedColumn.Caption.StartsWith("$"))
                {
                    form.byAlias = true;
                    if (oldTi !=  null)
                        form.columnText = oldTi.alias;
                }
                else
                {
                    form.byAlias = false;
                    if (oldTi != null)
                        form.columnText = oldTi.name;
                }

                if (oldTiFixed != null)
                    form.addValueType = oldTiFixed.addValueType;

                form.rowCount = selectedColumn.RowCount;
            }

            form.ShowDialog();

            if (!form.IsOK) {
                return;
            }
            
            // If the user picked another band, the column is moved. A null band means a new root
            // band is created from the dialog's bandText.
            if (selectedColumn.OwnerBand != form.band) {
                //Удаляем столбец из текущего родителя band
                selectedColumn.OwnerBand.Columns.Remove(selectedColumn);

                if(form.band == null)
                {
                    //если родителя нет, то создаём
                    form.band = bandedGridView.Bands.AddBand(form.bandText);
                }

                //Переносим столбец в нового родителя
                form.band.Columns.Add(selectedColumn);
            }

            // The suffix is taken from arr_columnNameAdd by the enum value, and nothing is
            // appended for AddValueType.None.
            selectedColumn.Caption = form.columnText + (form.addValueType == AddValueType.None ? "" : arr_columnNameAdd[(int)form.addValueType]);
            var buf = form.columnText;
            // For alias lookup, the leading "$" and everything from the first "%" are stripped,
            // e.g. "$speed%x" becomes "speed".
            if (form.byAlias)
            {
                if (buf.StartsWith("$"))
                    buf = buf.Remove(0, 1);
                if (buf.IndexOf("%") != -1)
                    buf = buf.Remove(buf.IndexOf("%"));
            }
            //Ищем парметр AGInterfaces.DevPrmInfo по Caption колонки в таблице
            DevPrmInfo ti = form.byAlias? DevPrmsGroupInfo.getPrmInfoByAlias(string.Empty, buf, form.addValueType, ParamGroups, out DevPrmsGroupInfo pGroup) : 
                DevPrmsGroupInfo.getPrmInfoByName(string.Empty, buf, form.addValueType, ParamGroups, out pGroup);

            // Only one of alias or name is filled. The width is copied only when a matching
            // parameter was found.
            AGFixedColumnInfo tiFixed = new AGFixedColumnInfo
            {
                alias = form.byAlias ? form.columnText : null,
                name = form.byAlias ? null : form.columnText,
                rowCount = form.rowCount,
                addValueType = form.addValueType
            };
            if (ti != null) {
                tiFixed.width = ti.columnWidth;
                switch (ti.hAlignment) {
                    case HAlignment.Default:
                        // Default alignment: Bool values are centred. Double, Time and formats
                        // wrapped in square brackets (e.g. "[h]") are left-aligned. All other
                        // types are right-aligned.
                        selectedColumn.AppearanceCell.TextOptions.HAlignment =
                            ti.returnType == ReturnType.Bool ? HorzAlignment.Center :
                            ti.returnType == ReturnType.Double || ti.returnType == ReturnType.Time ||
                            (!string.IsNullOrEmpty(ti.format) && ti.format.First() == '[' && ti.format.Last() == ']') ?
                            HorzAlignment.Near : HorzAlignment.Far;
                        break;
                    case HAlignment.Center:
                        selectedColumn.AppearanceCell.TextOptions.HAlignment =
                             HorzAlignment.Center;
                        break;
                    case HAlignment.Left:
                        selectedColumn.AppearanceCell.TextOptions.HAlignment =
                             HorzAlignment.Near;
                        break;
                    case HAlignment.Right:
                        selectedColumn.AppearanceCell.TextOptions.HAlignment =
                             HorzAlignment.Far;
                        break;
                }
            }
            // Set even when no parameter matched, so the column keeps whatever alignment it
            // already had.
            selectedColumn.AppearanceCell.Options.UseTextOptions = true;

            // The Tag is replaced rather than edited; ti may be null here when the lookup failed.
            selectedColumn.Tag = new TagObject(ti, tiFixed);

            selectedColumn.RowCount = form.rowCount;

            columnsEditForm.UpdateColumnsAndChecked();
            UpdateRowHeight();
        }

        /// <summary>
        /// Every column in the band's subtree is removed from the view first. The band is then
        /// detached from its parent band, or from the root collection if it has no parent.
        /// </summary>
        private void RemoveBandOrColumn(object sender, ItemClickEventArgs e) {
            if (selectedBand != null) {
                //если это родитель
                foreach (var c in GetBandColumnsRecursive(selectedBand)) {
                    bandedGridView.Columns.Remove(c);
                }
                if (selectedBand.ParentBand != null) {
                    //если не корневой, то удаляем в родителе
                    selectedBand.ParentBand.Children.Remove(selectedBand);
                } else {
                    //если корневой, то удаляем в gridView
                    bandedGridView.Bands.Remove(selectedBand);
                }
            } else if (selectedColumn != null) {
                //если не родитель
                bandedGridView.Columns.Remove(selectedColumn);
            }
            columnsEditForm.UpdateColumnsAndChecked();
        }
        #endregion

        #region Converter
        /// <summary>
        /// Depth-first: the band's own columns come before those of its descendants.
        /// </summary>
        private static List<BandedGridColumn> GetBandColumnsRecursive(GridBand band) {
            var result = band.Columns.Cast<BandedGridColumn>().ToList();
            foreach (GridBand child in band.Children) {
                result.AddRange(GetBandColumnsRecursive(child));
            }
            return result;
        }

        #endregion

        #region Dictionary
        /// <summary>
        /// Returns the stored list itself, not a copy. Example: group G has no entry and its parent
        /// P has one, so P's list is returned. An unknown group, or a root group without an entry,
        /// gets ModComSettings.defFixedColumns().
        /// </summary>
        private List<AGFixedBandInfo> GetBandsForGroup(Guid key) {
            if (BandsByDevice.TryGetValue(key, out var val)) {
                return val;
            }
            //если для данной группы нет настроек, то используем настройки для родительской группы
            var node = Shell.GetElementNodes(ElementType.EtGroup, new Guid(), true)?.FirstOrDefault(n => n.GUID == key);
            if (node == null || node.Parent == null) {
                //если глобальные настройки заканчились или такой группы нет в дереве, то используются умолчания
                return ModComSettings.defFixedColumns();
            } else {
                return GetBandsForGroup(node.Parent.GUID);
            }
        }

        private void ApplyPresets(Guid currentNode, List<AGFixedBandInfo> bandsInfo, ApplyPresets applyPresets) {
            RemoveStaleBands();

            // An organization node stores presets under its own GUID, while an ordinary group
            // stores them under its parent. A group without a parent returns before anything is
            // saved. For other node types nothing is stored, but descendants are still cleared.
            if (applyPresets == ApplyPresetsMode.ApplyToGroup) {
                var node = Shell.GetElementNodes(ElementType.EtGroup, new Guid(), true).FirstOrDefault(n => n.GUID == currentNode);
                if (node == null) {
                    return;
                }
                switch (node.Type) {
                    case GroupNodeType.ntOrganization://организация
                        if (BandsByDevice.ContainsKey(currentNode)) {
                            BandsByDevice[currentNode] = bandsInfo;
                        } else {
                            BandsByDevice.Add(currentNode, bandsInfo);
                        }
                        break;
                    case GroupNodeType.ntGroup:
                        if (node.Parent == null) {
                            return;
                        }
                        node = node.Parent;
                        if (BandsByDevice.ContainsKey(node.GUID)) {
                            BandsByDevice[node.GUID] = bandsInfo;
                        } else {
                            BandsByDevice.Add(node.GUID, bandsInfo);
                        }
                        break;
                }
                // Clearing descendant entries lets them inherit the new presets through
                // GetBandsForGroup.
                RemoveGroupBands(node);
            } else if (applyPresets == ApplyPresetsMode.ApplyLocal) {
                if (BandsByDevice.ContainsKey(currentNode)) {
                    BandsByDevice[currentNode] = bandsInfo;
                } else {
                    BandsByDevice.Add(currentNode, bandsInfo);
                }
            }

            // If no settings come back, or the first element is not ModComSettings, the in-memory
            // dictionary is already changed but nothing is persisted.
            var settings = Shell.GetMySettings(SettingsType.local, ElementType.EtDevice, new Guid());
            if (settings == null || settings.Length < 1) return;

            //необходимо делать обновление
            if (!(settings[0] is ModComSettings modComSettings)) return;
            // The dictionary reference itself is assigned, so the settings object and the panel
            // share one instance.
            modComSettings.bandsDictionary = BandsByDevice;

            Shell.SetMySettings(settings, SettingsType.local, ElementType.EtDevice, new Guid());
        }

        internal void RemoveStaleBands() {
            //Получение всех устрайств, групп и т.п.
            var np = Shell.GetElementNodes(ElementType.EtGroup, new Guid(), true);
            // The keys are copied to a list because removing entries while enumerating Keys
            // directly would throw.
            var listKey = BandsByDevice.Keys.ToList();
            foreach (var k in listKey) {
                if (!np.Any(n => n.GUID == k)) {
                    BandsByDevice.Remove(k);
                }
            }
        }

        /// <summary>
        /// Recursively removes the entries of all descendants of n, but not the entry of n itself.
        /// </summary>
        private void RemoveGroupBands(GroupOrElementInfo n) {
            if (n.Children == null)
                return;

            if (n.Children.Length < 1)
                return;

            var nds = n.Children;
            for (int i = 0; i < nds.Length; i++) {
                var nd = nds[i];
                BandsByDevice.Remove(nd.GUID);
                RemoveGroupBands(nd);
            }
        }
        #endregion

        /// <summary>
        /// The header under the cursor is highlighted in the edit form; any other position clears
        /// the highlight by passing null.
        /// </summary>
        private void OnGridMouseMove(object sender, MouseEventArgs e) {
            if (columnsEditForm == null) return;

            if (TripsGrid.GetViewAt(e.Location) is AdvBandedGridView view) {
                var hi = view.CalcHitInfo(e.Location);
                if (hi != null && hi.HitTest == BandedGridHitTest.Column) {
                    columnsEditForm.HighlightColumn(hi.Column);
                    return;
                }
            }
            columnsEditForm.HighlightColumn(null);
        }

        public void HighlightColumn(BandedGridColumn column, bool resetAppearence) {
            if (column == null)
                return;
            
            // When resetAppearence is true, the header colour is restored from the view's
            // HeaderPanel; otherwise it is set to red with alpha 50.
            column.AppearanceHeader.ForeColor = resetAppearence ?
                bandedGridView.Appearance.HeaderPanel.ForeColor : Color.FromArgb(50, Color.Red);
        }

        private void OnBandDragDrop(object sender, DragObjectDropEventArgs e) {
            // After a band is dropped, captions are recomputed for the whole band tree and the row
            // height is updated.
            UpdateBandsCaptions(bandedGridView.Bands);

            UpdateRowHeight();
        }

        private void OnBandDragOver(object sender, DragObjectOverEventArgs e) {
            int width = 0;

            // Only root bands fixed to the left are summed.
            foreach (GridBand band in bandedGridView.Bands) {
                if (band.Fixed == FixedStyle.Left)
                    width += band.Width;
            }

            // Example: left-fixed bands 100 and 80 wide give 180. A drop at X=50 with width 120
            // ends at 170, which is ≤ 180, so it is rejected.
            if (e.DropInfo.Bounds.X + e.DropInfo.Bounds.Width <= width) {
                //проверяем, что перетаскиваем колонку в правую область
                e.DropInfo.Valid = false;
                return;
            }
        }
    }
}
