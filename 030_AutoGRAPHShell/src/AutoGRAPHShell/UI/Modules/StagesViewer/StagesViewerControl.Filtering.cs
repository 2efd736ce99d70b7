/*
 * Decides which filter editor the filter bar shows for the selected parameter and keeps the grid
 * in step with that filter. ResolveFilterState reads how the parameter's statuses are defined,
 * fills the group or status lookup lists or the two boolean labels, and sets the visibility of
 * each bar item so one editor at most is shown. The event handlers store the user's choices in
 * shared fields (barVisible, filterMin, filterMax, FilterValue) and then call RefreshGridColumns,
 * so the grid is rebuilt from whatever those fields hold at that moment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.Classes;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace AutoGRAPHShell.UI.Modules.StagesViewer
{
    public partial class StagesViewerControl : UserControl
    {
        /// <summary>
        /// Returns the filter kind to use and shows the matching editor. With no parameter, or with
        /// a status list that resolves to null, every editor is hidden and None is returned.
        /// Devices, GeoFences, Drivers, Implements and Tasks give a group filter when their element
        /// collection is available. Custom, Parameters and Groups have no element collection, so
        /// they give a status filter. Any other definition type gives a range filter, or a boolean
        /// filter when the return type is BOOLEAN.
        /// </summary>
        private FilterState ResolveFilterState(DevPrmInfo devPrmInfo, StatusStage[] stages)
        {
            FilterState state = FilterState.None;
            if (devPrmInfo == null)
            {
                filterItem.Visibility = BarItemVisibility.Never;
                filterBoolEdit.Visibility = BarItemVisibility.Never;
                boolFilterEditItem.Visibility = BarItemVisibility.Never;
                offStatusesItem.Visibility = BarItemVisibility.Never;
                groupCheckedEdit.Visibility = BarItemVisibility.Never;
                return state;
            }

            // Picks the collection used to turn status IDs into named elements. Custom, Parameters
            // and Groups get none, which later sends them to the status filter instead of the
            // group filter.
            IElements elements = null;
            switch (devPrmInfo.onStatusesDefined)
            {
                case StatusesDefinedType.Devices:
                    elements = computeInfo?.initInfo.Devices;
                    break;
                case StatusesDefinedType.GeoFences:
                    elements = computeInfo?.initInfo.GeoFences;
                    break;
                case StatusesDefinedType.Drivers:
                    elements = computeInfo?.initInfo.Drivers;
                    break;
                case StatusesDefinedType.Implements:
                    elements = computeInfo?.initInfo.Implements;
                    break;
                case StatusesDefinedType.Tasks:
                    elements = computeInfo?.initInfo.Tasks;
                    break;
            }

            bool resolved = false;
            DevSwitchPrmStatusInfo[] statuses = null;
            // Finds the status list. Types with named statuses look it up by parameter name, while
            // geofences and devices use the arrays from the init info. Resolved records that one
            // of these cases matched, even when the list it found is null.
            switch (devPrmInfo.onStatusesDefined)
            {
                case StatusesDefinedType.Custom:
                case StatusesDefinedType.Drivers:
                case StatusesDefinedType.Implements:
                case StatusesDefinedType.Parameters:
                case StatusesDefinedType.Groups:
                case StatusesDefinedType.Tasks:
                    // If statusesByGroup is null, or has no entry for this name, statuses stays
                    // null and the branch below hides every editor.
                    if (statusesByGroup != null)
                        statusesByGroup.TryGetValue(devPrmInfo.name, out statuses);
                    resolved = true;
                    break;
                case StatusesDefinedType.GeoFences:
                    statuses = computeInfo?.initInfo.gfArray;
                    elements = computeInfo?.initInfo.GeoFences;
                    resolved = true;
                    break;
                case StatusesDefinedType.Devices:
                    statuses = computeInfo?.initInfo.dvArray;
                    resolved = true;
                    break;
            }

            if (resolved)
            {
                if (statuses == null)
                {
                    filterItem.Visibility = BarItemVisibility.Never;
                    filterBoolEdit.Visibility = BarItemVisibility.Never;
                    boolFilterEditItem.Visibility = BarItemVisibility.Never;
                    offStatusesItem.Visibility = BarItemVisibility.Never;
                    groupCheckedEdit.Visibility = BarItemVisibility.Never;
                    return state;
                }

                // A known element collection means statuses are keyed by element IDs, so the user
                // filters by element rather than by status text.
                if (elements != null)
                {
                    RegistryProperty nameProperty = new RegistryProperty(StringResolver.Decode("", 60953));
                    RegistryProperty[] properties = new RegistryProperty[] { nameProperty };
                    groupLookUps.Clear();
                    // The dictionary removes duplicates, so an element named by several statuses
                    // gives a single lookup item.
                    Dictionary<Guid, GroupOrElementInfo> found = new Dictionary<Guid, GroupOrElementInfo>(statuses.Length);
                    for (int i = 0; i < statuses.Length; i++)
                    {
                        DevSwitchPrmStatusInfo status = statuses[i];
                        GroupOrElementInfo element;
                        // The four ID slots are read in order, and the first empty Guid ends the
                        // scan for that status. For example, with q1 set, q2 empty and q3 set,
                        // only q1 is looked up. IDs not found in the collection are skipped
                        // without an error.
                        if (status.ID.q1 == Guid.Empty)
                            continue;
                        if (elements.TryGetElement(status.ID.q1, out element))
                            found[status.ID.q1] = element;
                        if (status.ID.q2 == Guid.Empty)
                            continue;
                        if (elements.TryGetElement(status.ID.q2, out element))
                            found[status.ID.q2] = element;
                        if (status.ID.q3 == Guid.Empty)
                            continue;
                        if (elements.TryGetElement(status.ID.q3, out element))
                            found[status.ID.q3] = element;
                        if (status.ID.q4 == Guid.Empty)
                            continue;
                        if (elements.TryGetElement(status.ID.q4, out element))
                            found[status.ID.q4] = element;
                    }

                    if (found.Any())
                    {
                        // Lookup items are keyed by element Guid, and the text is the element's
                        // name or an empty string when the name is blank.
                        LookUpEditItem[] items = new LookUpEditItem[found.Count];
                        int index = 0;
                        foreach (KeyValuePair<Guid, GroupOrElementInfo> pair in found)
                        {
                            string text = string.IsNullOrWhiteSpace(pair.Value.Name) ? string.Empty : pair.Value.Name;
                            // For devices, a registry property is appended to the name after a
                            // separator, or used alone when the name is empty. The value is read
                            // from nameProperty after GetProps, so the call is expected to fill
                            // it.
                            if (devPrmInfo.onStatusesDefined == StatusesDefinedType.Devices)
                            {
                                ((IAutoGRAPHShell)Shell).PropertiesRegistry.GetProps(ElementType.Device, pair.Key, false, properties, default(DateTime));
                                if (nameProperty.value != null)
                                {
                                    if (text.Length > 0)
                                        text = text + StringResolver.Decode("", 58795) + nameProperty.value.ToString();
                                    else
                                        text = nameProperty.value.ToString();
                                }
                            }
                            items[index++] = new LookUpEditItem(pair.Key, text);
                        }
                        // Sorting uses LookUpEditItem's own ordering, so the list order does not
                        // depend on the order of the dictionary.
                        Array.Sort(items);
                        groupLookUps.AddRange(items);
                    }
                    // The data source is refreshed and the group editor is shown even when no
                    // element was found, which leaves the list empty but still returns Groups.
                    groupCheckedComboBox.RefreshDataSource();

                    filterItem.Visibility = BarItemVisibility.Never;
                    filterBoolEdit.Visibility = BarItemVisibility.Never;
                    boolFilterEditItem.Visibility = BarItemVisibility.Never;
                    offStatusesItem.Visibility = BarItemVisibility.Never;
                    groupCheckedEdit.Visibility = BarItemVisibility.Always;
                    return FilterState.Groups;
                }

                // Status items are keyed by their 1-based position in the statuses array. For
                // example, three statuses give keys 1, 2 and 3, so key 0 never stands for a
                // status.
                statusLookUps.Clear();
                LookUpEditItem[] statusItems = new LookUpEditItem[statuses.Length];
                for (int i = 0; i < statuses.Length; i++)
                    statusItems[i] = new LookUpEditItem(i + 1, statuses[i].description);
                Array.Sort(statusItems);
                statusLookUps.AddRange(statusItems);
                parameterCheckedComboBox.RefreshDataSource();

                filterItem.Visibility = BarItemVisibility.Never;
                filterBoolEdit.Visibility = BarItemVisibility.Never;
                boolFilterEditItem.Visibility = BarItemVisibility.Never;
                offStatusesItem.Visibility = BarItemVisibility.Always;
                groupCheckedEdit.Visibility = BarItemVisibility.Never;
                return FilterState.Statuses;
            }

            // This point is reached only for definition types that neither switch handles.
            // Non-boolean values get the numeric range editors.
            if (devPrmInfo.returnType != ReturnType.BOOLEAN)
            {
                filterItem.Visibility = BarItemVisibility.Always;
                filterBoolEdit.Visibility = BarItemVisibility.Always;
                boolFilterEditItem.Visibility = BarItemVisibility.Never;
                offStatusesItem.Visibility = BarItemVisibility.Never;
                groupCheckedEdit.Visibility = BarItemVisibility.Never;
                return FilterState.Range;
            }

            // Index 1 holds the label for false and index 2 the label for true, and index 0 is
            // left unchanged. Labels come from the custom format when it has the checked prefix,
            // otherwise from the default texts.
            if (!string.IsNullOrEmpty(devPrmInfo.format) && devPrmInfo.format.StartsWith(StringResolver.Decode("", 60247)))
            {
                FilterBoolLookUp[1].Display = dataFormatters.ToCustomString(false, devPrmInfo.format);
                FilterBoolLookUp[2].Display = dataFormatters.ToCustomString(true, devPrmInfo.format);
            }
            else
            {
                FilterBoolLookUp[1].Display = hiddenStateLabel;
                FilterBoolLookUp[2].Display = onDisplayText;
            }
            // A first off or on status description overrides the label set above, so status
            // descriptions take priority over the format.
            if (devPrmInfo.offStatusInfo != null && devPrmInfo.offStatusInfo.Any())
                FilterBoolLookUp[1].Display = devPrmInfo.offStatusInfo[0].description;
            if (devPrmInfo.onStatusesInfo != null && devPrmInfo.onStatusesInfo.Any())
                FilterBoolLookUp[2].Display = devPrmInfo.onStatusesInfo[0].description;

            filterItem.Visibility = BarItemVisibility.Never;
            filterBoolEdit.Visibility = BarItemVisibility.Never;
            boolFilterEditItem.Visibility = BarItemVisibility.Always;
            offStatusesItem.Visibility = BarItemVisibility.Never;
            groupCheckedEdit.Visibility = BarItemVisibility.Never;
            return FilterState.Boolean;
        }

        #region Обработчики пользовательских событий

        /// <summary>
        /// Builds the text shown in the group combo from the descriptions of the checked items. If
        /// the value is not a List&lt;object&gt;, the display text is left as it was.
        /// </summary>
        private void FormatCheckedGroups(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
        {
            var list = e.Value as List<object>;
            if (list == null) return;
            var edit = groupCheckedComboBox;
            char separator = edit.SeparatorChar;
            // The separator char is followed by a space, so ',' with items A and B shows as "A,
            // B".
            e.DisplayText = String.Join(separator.ToString() + " ", EnumerateCheckedTexts(edit, list));
        }

        /// <summary>
        /// Works the same way as the group formatter, but for the status combo, using the same
        /// separator and space joining.
        /// </summary>
        private void FormatCheckedStatuses(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
        {

            var list = e.Value as List<object>;
            if (list == null)
                return;
            var edit = parameterCheckedComboBox;
            char separator = edit.SeparatorChar;
            e.DisplayText = String.Join(separator + " ", EnumerateCheckedTexts(edit, list));
        }

        /// <summary>
        /// Получить выбранные объекты
        /// </summary>
        /// <param name="edit">Редактор со списком объектов</param>
        /// <param name="values">Список выбранных объектов</param>
        /// <returns></returns>
        private IEnumerable<string> EnumerateCheckedTexts(RepositoryItemCheckedComboBoxEdit edit, IReadOnlyCollection<object> values)
        {
            // Texts are yielded lazily, so each value is matched to its combo item only when
            // String.Join enumerates it.
            foreach (object i in values)
            {
                int index = edit.Items.IndexOf(i);
                yield return edit.Items[index].Description;
            }
        }

        /// <summary>
        /// The checked state is saved in barVisible as well as applied to the bar, and the grid is
        /// then rebuilt.
        /// </summary>
        private void OnShowBarClick(object sender, ItemClickEventArgs e)
        {
            barVisible = ((BarCheckItem)sender).Checked;
            filterBar.Visible = barVisible;

            RefreshGridColumns(groupInfos, true, PositionType.None, false);
        }

        /// <summary>
        /// Обработчик события изменения значения Max
        /// </summary>
        /// <param name="sender">Объект который вызывает событие</param>
        /// <param name="e">Передаваемые параметры</param>
        private void OnMinThresholdChanged(object sender, EventArgs e)
        {
            SpinEdit editor = (SpinEdit)sender;
            // A cleared editor gives a null EditValue, which stores null and so removes that bound
            // from the filter.
            filterMax = editor.EditValue != null ? Convert.ToDouble(editor.EditValue) : (double?)null;

            RefreshGridColumns(groupInfos, true, PositionType.None, false);
        }

        /// <summary>
        ///  Обработчик события изменения значения Min
        /// </summary>
        /// <param name="sender">Объект который вызывает событие</param>
        /// <param name="e">Передаваемые параметры</param>
        private void OnMaxThresholdChanged(object sender, EventArgs e)
        {
            SpinEdit editor = (SpinEdit)sender;
            // As in the other threshold handler, a null EditValue stores null instead of
            // converting it.
            filterMin = editor.EditValue != null ? Convert.ToDouble(editor.EditValue) : (double?)null;

            RefreshGridColumns(groupInfos, true, PositionType.None, false);
        }

        private void OnLookUpChanged(object sender, EventArgs e)
        {
            LookUpEdit editor = (LookUpEdit)sender;
            // A non-null value that is not a LookUpEditItem leaves FilterValue unchanged, and
            // clearing the editor sets it to null. The grid is refreshed in every case.
            if (editor.EditValue != null)
            {
                LookUpEditItem temp = editor.EditValue as LookUpEditItem;
                if (temp != null)
                {
                    FilterValue = (double?)temp.Value;
                }
            }
            else
                FilterValue = null;
            RefreshGridColumns(groupInfos, true, PositionType.None, false);
        }

        /// <summary>
        /// Rebuilds the grid from the filter fields as they stand, without changing any of them.
        /// </summary>
        private void OnResetClicked(object sender, EventArgs e)
        {
            RefreshGridColumns(groupInfos, true, PositionType.None, false);
        }
        #endregion
    }
}
