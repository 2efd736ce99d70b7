/*
 * Keeps the parameter tree's focus and column warnings in step with the stored selection.
 * SelectFirstMatch rebuilds the tree, searches the root nodes plus what TraverseNode yields for
 * each, and focuses the first node whose tagged object matches selectedGroupName, then refreshes
 * the editors. The field it compares depends on SelectedParameterList. OnTabPageChanged records
 * the current tab page, and ValidateFocusedNode flags the focused parameter's name and alias
 * columns.
 */
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using AutoGRAPHShell.UI.Modules.DeviceDataHandler;
using AutoGRAPHShell.UI.SchemesSynchronization;
using AutoGRAPHShell.UI.StartForm;
using AutoGRAPHShell.UI;
using AGInterfaces;
using AGInterfaces.UI;
using System.Text.RegularExpressions;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTab;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraTreeList.Columns;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandlerGrpComOptPrmsPropsSheet : ModuleControl, IWebLookups
    {
        void SelectFirstMatch()
        {
            // A disposed or disposing tree cannot be rebuilt or focused, so the method stops
            // before touching it.
            if (ParamTree.IsDisposed || ParamTree.Disposing)
                return;

            RebuildParameterTree();
            // With no stored name there is nothing to match, but the editors are still refreshed
            // for whatever node the rebuild left focused.
            if (string.IsNullOrWhiteSpace(selectedGroupName))
            {
                RefreshEditorsForFocusedNode();
                return;
            }

            IEnumerable<TreeListNode> nodes = ParamTree.Nodes.Concat(ParamTree.Nodes.SelectMany(x => x.TraverseNode()));
            // Groups and parameters are matched by name, options by description, and any other tab
            // value falls back to the group test.
            switch (SelectedParameterList)
            {
                case DeviceDataHandlerTab.Group:
                    nodes = nodes.Where(x => x.Tag is DeviceParametersGroup deviceParametersGroup && deviceParametersGroup.name == selectedGroupName);
                    break;
                case DeviceDataHandlerTab.Parameter:
                    nodes = nodes.Where(x => x.Tag is DeviceParameter deviceParameter && deviceParameter.name == selectedGroupName);
                    break;
                case DeviceDataHandlerTab.ParameterOption:
                    nodes = nodes.Where(x => x.Tag is DevicePrmOption deviceParameterOption && deviceParameterOption.description == selectedGroupName);
                    break;
                default:
                    nodes = nodes.Where(x => x.Tag is DeviceParametersGroup deviceParametersGroup && deviceParametersGroup.name == selectedGroupName);
                    break;
            }

            // Only nodes that also pass IsSelectedGroup count; if none do, focus stays where the
            // rebuild left it.
            TreeListNode match = nodes.FirstOrDefault(IsSelectedGroup);
            if (match != null)
            {
                // The handler is detached so that setting FocusedNode here does not run
                // OnFocusedNodeChanged, and it is attached again once the node is visible.
                ParamTree.FocusedNodeChanged -= OnFocusedNodeChanged;
                ParamTree.Selection.Clear();
                ParamTree.FocusedNode = match;
                ParamTree.MakeNodeVisible(ParamTree.FocusedNode);
                ParamTree.FocusedNodeChanged += OnFocusedNodeChanged;
            }

            // This runs whether or not a match was found.
            RefreshEditorsForFocusedNode();
        }
        void OnTabPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            SelectedTabPage = SettingsTabControl.SelectedTabPage;
        }
        void ValidateFocusedNode()
        {
            TreeListNode focusedNode = ParamTree.FocusedNode;
            DeviceParametersGroup group = null;
            if (focusedNode != null && ParamTree.FocusedNode.Visible)
                group = (DeviceParametersGroup)ParamTree.FocusedNode.Tag;
            // Only parameters are checked, so a focused group or a hidden node leaves the column
            // errors as they were.
            DeviceParameter parameter = group as DeviceParameter;
            if (parameter != null)
            {
                if (parameter.name != null)
                {
                    string nameError = Synchronizer.nameHasOnlyASCIIChars(parameter.name);
                    // A null or empty message means the name passed and clears the error, and any
                    // other text is shown as a warning.
                    if (string.IsNullOrEmpty(nameError))
                        ParamTree.SetColumnError(nameColumn, null, ErrorType.None);
                    else
                        ParamTree.SetColumnError(nameColumn, nameError, ErrorType.Warning);
                }
                if (parameter.alias != null)
                {
                    string aliasError = Synchronizer.aliasHasOnlyASCIIChars(parameter.alias);
                    if (string.IsNullOrEmpty(aliasError))
                        ParamTree.SetColumnError(aliasColumn, null, ErrorType.None);
                    else
                        ParamTree.SetColumnError(aliasColumn, aliasError, ErrorType.Warning);
                }
            }
        }
    }
}
