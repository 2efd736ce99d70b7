/*
 * Picks which filter editor the filter bar shows for the selected parameter, fills that editor's
 * choices, and turns user edits into filter state. ResolveFilterItems hides every editor but one
 * and returns an ExtensionKind naming it: no filter, a checked list of elements found through
 * status IDs, a checked list of status descriptions, a numeric range, or an off/on lookup. The
 * edit handlers store filterEnabled, filterMin, filterMax or filterBool and then call
 * RefreshColumns with the same arguments, so columns are rebuilt from the new state. Two
 * display-text handlers build the caption of the checked combo boxes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.Classes;
using AutoGRAPHShell.UI.Classes;
using AutoGRAPHShell.UI.StartForm;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using NLog;
using TKCommon;
using Application = System.Windows.Forms.Application;
using BarItemLinkCollection = DevExpress.XtraBars.BarItemLinkCollection;
using Control = System.Windows.Forms.Control;
using Screen = System.Windows.Forms.Screen;
using UserControl = System.Windows.Forms.UserControl;


namespace AutoGRAPHShell.UI.Modules.StagesViewer
{
    public partial class StagesViewerControl : UserControl
    {
        /// <param name="e">Parameter for EDIT</param>
        /// <param name="f">Statuses type list</param>
        private ExtensionKind ResolveFilterItems(DevPrmInfo e, StatusStage[] f)
        {
            // With no parameter, all five editors are hidden and the caller gets NO_FILTER.
            if (e == null)
            {
                filterMinEditItem.Visibility = BarItemVisibility.Never;

                elementFilterItem.Visibility = BarItemVisibility.Never;
                boolFilterEditItem.Visibility = BarItemVisibility.Never;
                checkedComboEditItem.Visibility = BarItemVisibility.Never;
                checkedComboEditItem2.Visibility = BarItemVisibility.Never;

                return ExtensionKind.NO_FILTER;
            }

            AGInterfaces.DevSwitchPrmStatusInfo[] statList = null;

            // Picks the element collection that status IDs point into, for the kinds listed here
            // only; any other kind leaves it null, and so does a null initComputeInfo.
            IElements statesSource = null;
            var hasStates = false;

            switch (e.onStatusesDefined)
            {
                case StatusesDefinedType.DefinedIND_GEOFENCES:
                    statesSource = initComputeInfo?.initInfo.Devices;
                    break;
                case StatusesDefinedType.DefinedGEOFENCES:
                    statesSource = initComputeInfo?.initInfo.GeoFences;
                    break;
                case StatusesDefinedType.DefinedDRIVERS:
                    statesSource = initComputeInfo?.initInfo.Drivers;
                    break;
                case StatusesDefinedType.DefinedIMPLEMENTS:
                    statesSource = initComputeInfo?.initInfo.Implements;
                    break;
                case StatusesDefinedType.DefinedTASKS:
                    statesSource = initComputeInfo?.initInfo.Tasks;
                    break;
            }

            // Marks the kinds that have states and fetches their status array; kinds not listed
            // leave hasStates false and fall through to the range or bool editors.
            switch (e.onStatusesDefined)
            {
                case StatusesDefinedType.DefinedALLTYPE:
                case StatusesDefinedType.DefinedALERTS:
                case StatusesDefinedType.DefinedDRIVERS:
                case StatusesDefinedType.DefinedIMPLEMENTS:
                case StatusesDefinedType.DefinedRECORDS:
                case StatusesDefinedType.DefinedTASKS:
                {
                    // If groupStatusMap is null or has no entry for the name, statList stays null
                    // and the check below returns NO_FILTER.
                    groupStatusMap?.TryGetValue(e.name, out statList);
                    hasStates = true;
                    break;
                }

                case StatusesDefinedType.DefinedGEOFENCES:
                {
                    statList = initComputeInfo?.initInfo.gfArray;
                    statesSource = initComputeInfo?.initInfo.GeoFences;
                    hasStates = true;
                    break;
                }

                case StatusesDefinedType.DefinedIND_GEOFENCES:
                {
                    statList = initComputeInfo?.initInfo.dvArray;
                    hasStates = true;
                    break;
                }
            }

            if (hasStates)
            {
                if (statList == null)
                {
                    filterMinEditItem.Visibility = BarItemVisibility.Never;
                    elementFilterItem.Visibility = BarItemVisibility.Never;
                    boolFilterEditItem.Visibility = BarItemVisibility.Never;
                    checkedComboEditItem.Visibility = BarItemVisibility.Never;
                    checkedComboEditItem2.Visibility = BarItemVisibility.Never;
                    return ExtensionKind.NO_FILTER;
                }

                // An element collection exists, so the choices are the elements that the statuses
                // refer to rather than the statuses themselves.
                if (statesSource != null)
                {
                    // s1 is wrapped in props for GetProps, and s1.value is read after each call to
                    // extend individual geofence labels.
                    var s1 = new RegistryProperty("");
                    var props = new[] { s1 };

                    stageLookUpItems.Clear();
                    // Keyed by element Guid, so an element referenced by several statuses or at
                    // several ID levels is listed once.
                    var dic = new Dictionary<Guid, GroupOrElementInfo>(statList.Length);
                    for (var i = 0; i < statList.Length; i++)
                    {
                        var statType = statList[i];

                        // An ID has up to four levels, and each level is looked up only while the
                        // levels before it are non-empty. For example, q1 = A, q2 = Empty, q3 = B
                        // looks up only A. IDs not found in statesSource are skipped.
                        if (statType.ID.q1 != Guid.Empty)
                        {
                            if (statesSource.TryGetElement(statType.ID.q1, out var grQ1)) dic[statType.ID.q1] = grQ1;
                            if (statType.ID.q2 != Guid.Empty)
                            {
                                if (statesSource.TryGetElement(statType.ID.q2, out var grQ2)) dic[statType.ID.q2] = grQ2;
                                if (statType.ID.q3 != Guid.Empty)
                                {
                                    if (statesSource.TryGetElement(statType.ID.q3, out var grQ3)) dic[statType.ID.q3] = grQ3;
                                    if (statType.ID.q4 != Guid.Empty)
                                    {
                                        if (statesSource.TryGetElement(statType.ID.q4, out var grQ4)) dic[statType.ID.q4] = grQ4;
                                    }
                                }
                            }
                        }
                    }

                    if (dic.Any())
                    {
                        var grArr = new LookUpEditItem[dic.Count];
                        {
                            var i = 0;
                            foreach (var kvp in dic)
                            {
                                // Null or whitespace names become empty, so the concatenation
                                // below works on a non-null string.
                                var lab = string.IsNullOrWhiteSpace(kvp.Value.Name) ? string.Empty : kvp.Value.Name;

                                // Individual geofences get the registry value appended: name
                                // "Depot" with value 5 gives "Depot - 5", and an empty name gives
                                // just "5".
                                if (e.onStatusesDefined == StatusesDefinedType.DefinedIND_GEOFENCES)
                                {
                                    Shell.PropertiesRegistry.GetProps(ElementType.eGEOFENCE, kvp.Key, false, props);
                                    if (s1.value != null)
                                    {
                                        if (lab.Length > 0)
                                            lab += " - " + s1.value;
                                        else
                                            lab = s1.value.ToString();
                                    }
                                }

                                grArr[i++] = new LookUpEditItem(kvp.Key, lab);
                            }
                        }

                        // Sorted with LookUpEditItem's own comparison before being added to the
                        // list.
                        Array.Sort(grArr);
                        stageLookUpItems.AddRange(grArr);
                    }

                    // Refreshed even when no element matched, so the cleared list is shown as
                    // empty.
                    checkedComboEdit2.RefreshDataSource();

                    filterMinEditItem.Visibility = BarItemVisibility.Never;
                    elementFilterItem.Visibility = BarItemVisibility.Never;
                    boolFilterEditItem.Visibility = BarItemVisibility.Never;
                    checkedComboEditItem.Visibility = BarItemVisibility.Never;
                    checkedComboEditItem2.Visibility = BarItemVisibility.Always;
                    return ExtensionKind.GROUP_MULTIPLE;
                }

                // Without an element source, each status becomes an item whose value is its
                // 1-based position in statList, numbered before sorting. Three statuses get values
                // 1, 2 and 3, whatever order the sort puts them in.
                var newData = new LookUpEditItem[statList.Length];
                for (int i = 0, value = 1; i < statList.Length; i++, value++)
                {
                    var gr = statList[i];
                    newData[i] = new LookUpEditItem(value, gr.description);
                }
                Array.Sort(newData);

                boolLookUpItems.Clear();
                boolLookUpItems.AddRange(newData);

                checkedComboEdit.RefreshDataSource();

                filterMinEditItem.Visibility = BarItemVisibility.Never;
                elementFilterItem.Visibility = BarItemVisibility.Never;
                boolFilterEditItem.Visibility = BarItemVisibility.Never;
                checkedComboEditItem.Visibility = BarItemVisibility.Always;
                checkedComboEditItem2.Visibility = BarItemVisibility.Never;
                return ExtensionKind.LIST_MULTIPLE;
            }

            // statList is only ever set on paths that also set hasStates, so it is null here. Any
            // parameter whose return type is not NoOutput gets the min/max range editors.
            if ((statList != null) || (e.returnType != ReturnType.NoOutput))
            {
                filterMinEditItem.Visibility = BarItemVisibility.Always;
                elementFilterItem.Visibility = BarItemVisibility.Always;
                boolFilterEditItem.Visibility = BarItemVisibility.Never;
                checkedComboEditItem.Visibility = BarItemVisibility.Never;
                checkedComboEditItem2.Visibility = BarItemVisibility.Never;
                return ExtensionKind.RANGE;
            }

            // A format starting with "{0:" plus BooleanSeparatorKey supplies its own texts for
            // false and true. Entries 1 and 2 of FilterBoolLookUp stand for off and on, and entry
            // 0 is left as it is.
            if (!string.IsNullOrEmpty(e.format) && e.format.StartsWith("{0:"+formatters.BooleanSeparatorKey))
            {
                FilterBoolLookUp[1].Display = formatters.ToCustomString(false, e.format);
                FilterBoolLookUp[2].Display = formatters.ToCustomString(true, e.format);
            }
            else
            {
                FilterBoolLookUp[1].Display = displayFilterMin;
                FilterBoolLookUp[2].Display = displayFilterMax;
            }

            // Off and on status descriptions, when present, override the texts above; only the
            // first entry of each array is used.
            if (e.offStatusInfo != null && e.offStatusInfo.Any())
                FilterBoolLookUp[1].Display = e.offStatusInfo[0].description;
            if (e.onStatusesInfo != null && e.onStatusesInfo.Any())
                FilterBoolLookUp[2].Display = e.onStatusesInfo[0].description;

            filterMinEditItem.Visibility = BarItemVisibility.Never;

            elementFilterItem.Visibility = BarItemVisibility.Never;
            boolFilterEditItem.Visibility = BarItemVisibility.Always;
            checkedComboEditItem.Visibility = BarItemVisibility.Never;
            checkedComboEditItem2.Visibility = BarItemVisibility.Never;
            return ExtensionKind.BOOL_LIST;
        }

        private void OnCheckedStagesDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            // Only a List<object> value gets a custom caption; any other value keeps the editor's
            // default text.
            if (!(e.Value is List<object> lst))
                return;

            var item = checkedComboEdit2;

            // Checked descriptions are joined by the editor's separator character followed by a
            // space.
            e.DisplayText = string.Join(item.SeparatorChar + " ", EnumerateCheckedTexts(item, lst));
        }

        private void OnCheckedDevicesDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            if (!(e.Value is List<object> lst))
                return;

            var item = checkedComboEdit;

            e.DisplayText = string.Join(item.SeparatorChar + " ", EnumerateCheckedTexts(item, lst));
        }

        /// <summary>
        /// An item counts if it is checked or if its value is in f. The output follows the editor's
        /// item order, not the order of f.
        /// </summary>
        private IEnumerable<string> EnumerateCheckedTexts(RepositoryItemCheckedComboBoxEdit e, IReadOnlyCollection<object> f)
        {
            foreach (var checkItem in e.GetItems().OfType<CheckedListBoxItem>())
            {
                if (checkItem.CheckState == CheckState.Checked || f.Contains(checkItem.Value))
                {
                    yield return checkItem.Description;
                }
            }
        }

        private void OnShowBarItemClick(object sender, ItemClickEventArgs e)
        {
            var btn = (BarCheckItem) sender;

            // One toggle sets both the bar's visibility and the filterEnabled flag, then rebuilds
            // the columns.
            filterBar.Visible = filterEnabled = btn.Checked;
            RefreshColumns(deviceParameterGroups, true, default(PositionType), false);
        }

        private void OnLowerBoundChanged(object sender, EventArgs e)
        {
            var text = (SpinEdit) sender;
            // An empty spin edit clears the lower bound to null; any other value is converted to
            // double.
            filterMin = (text.EditValue != null) ? Convert.ToDouble(text.EditValue) : (double?) null;
            RefreshColumns(deviceParameterGroups, true, default(PositionType), false);
        }

        private void OnUpperBoundChanged(object sender, EventArgs e)
        {
            var text = (SpinEdit) sender;
            // Same rule as the lower bound: empty means no upper bound.
            filterMax = (text.EditValue != null) ? Convert.ToDouble(text.EditValue) : (double?) null;
            RefreshColumns(deviceParameterGroups, true, default(PositionType), false);
        }

        private void OnLookUpValueChanged(object sender, EventArgs e)
        {
            var sc = (LookUpEdit) sender;

            if (sc.EditValue != null)
            {
                // A non-null value that is not a LookUpEditItem leaves filterBool unchanged, but
                // the columns are still refreshed.
                if (sc.EditValue is LookUpEditItem lookupItem)
                {
                    filterBool = (double?) lookupItem.Value;
                }
            }
            else
            {
                // Clearing the lookup removes the on/off filter.
                filterBool = (double?) null;
            }

            RefreshColumns(deviceParameterGroups, true, default(PositionType), false);
        }

        private void OnRefreshRequested2(object sender, EventArgs e)
        {
            // Rebuilds the columns from the current filter state without changing it.
            RefreshColumns(deviceParameterGroups, true, default(PositionType), false);
        }
    }
}
