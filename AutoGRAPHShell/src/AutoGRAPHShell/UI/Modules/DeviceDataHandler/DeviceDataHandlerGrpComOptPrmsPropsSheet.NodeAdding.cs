/*
 * Builds script autocompletion and per-column cell editors for a tree of parameter groups and
 * parameters, and handles adding nodes and keyboard shortcuts for that tree. AddGroupNode and
 * AddParameterNode follow the same sequence: detach the focus-changed handler, build the node
 * inside BeginUpdate/EndUpdate, reset the search text and the type checkbox without firing the
 * filter handler, then focus the new node, filter once, reattach the handler and open the caption
 * editor. GetSelectedType supplies the starting type for new parameters from the three checkboxes.
 * OnTreeKeyDown turns key combinations into button clicks or direct calls.
 */
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using FastColoredTextBoxNS;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandlerGrpComOptPrmsPropsSheet : ModuleControl, IWebLookups
    {
        // Methods

        private void LoadAutocompleteMembers()
        {
            // Builds the menu only once; later calls return early and keep the existing members
            // and cached strings.
            if (autocompleteMenu != null)
                return;

            // The combined flags pass all four parameter kinds to the member lookup in one call.
            DevPrmsType v = DevPrmsType.Consumption | DevPrmsType.Measurement | DevPrmsType.Performance | DevPrmsType.Targets;
            scriptEditor.members = Shell.GetBaseMembers(v, true, MemberTypes.Field | MemberTypes.Method | MemberTypes.Property | MemberTypes.Custom);
            List<AutocompleteItem> items = new List<AutocompleteItem>();

            // Each member becomes one snippet, with its name as the inserted text and its title,
            // colour and tooltip for display; the list is sorted alphabetically by inserted text.
            items.AddRange(scriptEditor.members.Select(member => new DeclarationSnippet { Text = member.name, Header = member.title, forecolor = member.titleColor, ToolTipText = member.tooltip }).OrderBy(s => s.Text).ToList());

            // The search pattern decides which characters belong to the fragment being completed:
            // word characters plus . : = ! < >.
            autocompleteMenu = new AutocompleteMenu(scriptEditor, 0, 0) { SearchPattern = "[\\w\\.:=!<>]", AllowTabKey = true };
            autocompleteMenu.Items.SetAutocompleteItems(items);
            // Copying the editor's colours keeps the popup's look the same as the script editor's.
            autocompleteMenu.ForeColor = scriptEditor.ForeColor;
            autocompleteMenu.BackColor = scriptEditor.BackColor;
            autocompleteMenu.SelectedColor = scriptEditor.SelectionColor;

            //FillTheListsWithMembers
            cachedTitle = Shell.GetBaseMembers(v, true, MemberTypes.Field).Select(m => m.name).Aggregate((r, n) => r + ' ' + n);
            // Names are joined with single spaces, so fields named a, b and c give "a b c"; the
            // properties and methods below are joined the same way.
            cachedCaption = Shell.GetBaseMembers(v, true, MemberTypes.Property).Select(m => m.name).Aggregate((r, n) => r + ' ' + n);
            cachedHint = Shell.GetBaseMembers(v, true, MemberTypes.Method).Select(m => m.name).Aggregate((r, n) => r + ' ' + n);
        }
        /// <summary>
        /// Uses autocompleteMenu, so LoadAutocompleteMembers must have run before the editor
        /// receives keys.
        /// </summary>
        private void OnEditorKeyDown(object e, KeyEventArgs f)
        {
            // Ctrl+K and Ctrl+Space both open the menu, and marking the key handled keeps the
            // editor from processing it.
            if (f.KeyData == (Keys.Control | Keys.K)) { autocompleteMenu.Show(true); f.Handled = true; }
            else if (f.KeyData == (Keys.Control | Keys.Space)) { autocompleteMenu.Show(true); f.Handled = true; }
        }
        /// <summary>
        /// Chooses a cell editor per column: parameter rows get that column's editor, and all other
        /// rows, such as groups, get the placeholder. Columns not tested here keep their default
        /// editor.
        /// </summary>
        private void SelectCellEditor(object e, GetCustomNodeCellEditEventArgs f)
        {
            if (f.Column == expressionColumn)
            {
                if (f.Node.Tag is DeviceParameter) f.RepositoryItem = listPopupEditor;
                else f.RepositoryItem = RepositoryPlaceholder;
            }
            else
            if (f.Column == nameColumn)
            {
                if (f.Node.Tag is DeviceParameter) f.RepositoryItem = expressionEditor;
                else f.RepositoryItem = RepositoryPlaceholder;
            }
            else
            if (f.Column == typeColumn)
            {
                if (f.Node.Tag is DeviceParameter) f.RepositoryItem = scriptLookUpRepository;
                else f.RepositoryItem = RepositoryPlaceholder;
            }
            else
            if (f.Column == listColumn)
            {
                if (f.Node.Tag is DeviceParameter) f.RepositoryItem = listLookupEditor;
                else f.RepositoryItem = RepositoryPlaceholder;
            }
            else
            if (f.Column == aliasColumn)
            {
                if (f.Node.Tag is DeviceParameter) f.RepositoryItem = aliasEditor;
                else f.RepositoryItem = RepositoryPlaceholder;
            }
        }
        /// <summary>
        /// The checkboxes are tested in order, so the first checked one wins; with none checked the
        /// result is Consumption.
        /// </summary>
        private DevPrmsType GetSelectedType()
        {
            if (parameterCheck.Checked) return DevPrmsType.Consumption;
            else if (listTypeCheck.Checked) return DevPrmsType.Performance;
            else if (complexTypeCheck.Checked) return DevPrmsType.Measurement;
            else return DevPrmsType.Consumption;
        }
        /// <summary>
        /// Creates a group together with one starter parameter, so a new group is never empty.
        /// </summary>
        private void AddGroupNode(object e, EventArgs f)
        {
            // Detached during construction so intermediate focus changes do not run the handler;
            // RefreshEditorsForFocusedNode is called by hand once it is reattached.
            ParamTree.FocusedNodeChanged -= OnFocusedNodeChanged;
            ParamTree.BeginUpdate();
            DeviceParametersGroup r = new DeviceParametersGroup();
            r.name = GetNewGroupName();
            TreeListNode a = ParamTree.AppendNode(r, null);
            // A null sender comes from the Ctrl+Insert path, which places the group at the index
            // of the focused node's parent, or of the focused node itself when it has no parent.
            if (e == null)
                if (ParamTree.FocusedNode != null)
                    ParamTree.SetNodeIndex(a, ParamTree.GetNodeIndex(ParamTree.FocusedNode.ParentNode ?? ParamTree.FocusedNode));
            a.Tag = r;
            a.SetValue(captionColumn, r.caption);
            a.SetValue(nameColumn, r.name);

            // validateSettings runs before name and type are assigned, so those two assignments
            // override whatever it sets.
            DeviceParameter n = new DeviceParameter();
            n.validateSettings();
            n.name = GetNewParameterName(Synchronizer.grpsAndPrms);
            n.list = GetSelectedType();
            TreeListNode p = ParamTree.AppendNode(n, a);

            p.Tag = n;
            p.SetValue(captionColumn, n.caption);
            p.SetValue(nameColumn, n.name);
            p.SetValue(expressionColumn, n.expression);
            p.SetValue(typeColumn, n.type);
            p.SetValue(listColumn, n.list);
            ParamTree.Selection.Clear();
            ParamTree.EndUpdate();
            // Clearing the text with the handler detached avoids a filter pass here;
            // ApplyTreeFilter runs once explicitly below.
            SearchEdit.EditValueChanged -= OnFilterInputChanged;
            SearchEdit.Text = string.Empty;
            SearchEdit.EditValueChanged += OnFilterInputChanged;
            // Ticks parameterCheck when the new parameter is Consumption, again without firing the
            // filter handler, so the checkbox matches the new node's type.
            if (n.list == DevPrmsType.Consumption && !parameterCheck.Checked)
            {
                parameterCheck.CheckedChanged -= OnFilterInputChanged;
                parameterCheck.Checked = true;
                parameterCheck.CheckedChanged += OnFilterInputChanged;
            }
            ParamTree.FocusedNode = p;
            ParamTree.FocusedColumn = captionColumn;
            // Filtering runs after focus is set on the new node and before the handler is
            // reattached.
            ApplyTreeFilter(false);
            ParamTree.FocusedNodeChanged += OnFocusedNodeChanged;
            RefreshEditorsForFocusedNode();
            ParamTree.ShowEditor();

            return;
        }

        /// <summary>
        /// Adds a parameter as a sibling of the focused node, or at root level when nothing is
        /// focused.
        /// </summary>
        private void AddParameterNode(object e, EventArgs f)
        {
            ParamTree.FocusedNodeChanged -= OnFocusedNodeChanged;
            ParamTree.BeginUpdate();
            DeviceParameter r = new DeviceParameter();
            r.validateSettings();
            r.name = GetNewParameterName(Synchronizer.grpsAndPrms);
            r.list = GetSelectedType();
            TreeListNode a = ParamTree.AppendNode(r, ParamTree.FocusedNode == null ? null : ParamTree.FocusedNode.ParentNode);

            // When the sender is ResetButton, the new node takes the focused node's index and so
            // lands just before it; otherwise it stays at the end of its parent's children.
            if (e == ResetButton)
                if (ParamTree.FocusedNode != null)
                    ParamTree.SetNodeIndex(a, ParamTree.GetNodeIndex(ParamTree.FocusedNode));
            // Unlike the group path, the alias column is filled here too.
            a.Tag = r;
            a.SetValue(captionColumn, r.caption);
            a.SetValue(nameColumn, r.name);
            a.SetValue(expressionColumn, r.expression);
            a.SetValue(typeColumn, r.type);
            a.SetValue(listColumn, r.list);
            a.SetValue(aliasColumn, r.alias);
            ParamTree.Selection.Clear();
            ParamTree.EndUpdate();

            SearchEdit.EditValueChanged -= OnFilterInputChanged;
            SearchEdit.Text = string.Empty;
            SearchEdit.EditValueChanged += OnFilterInputChanged;
            if (r.list == DevPrmsType.Consumption && !parameterCheck.Checked)
            {
                parameterCheck.CheckedChanged -= OnFilterInputChanged;
                parameterCheck.Checked = true;
                parameterCheck.CheckedChanged += OnFilterInputChanged;
            }
            ParamTree.FocusedNode = a;
            ParamTree.FocusedColumn = captionColumn;
            ApplyTreeFilter(false);
            ParamTree.FocusedNodeChanged += OnFocusedNodeChanged;
            RefreshEditorsForFocusedNode();
            ParamTree.ShowEditor();

            return;
        }

        /// <summary>
        /// Combinations whose modifier check fails return without setting Handled, so the tree
        /// still sees the key.
        /// </summary>
        private void OnTreeKeyDown(object e, KeyEventArgs f)
        {
            switch (f.KeyCode)
            {
                // Ctrl+Insert adds a group directly with a null sender; plain Insert clicks
                // ResetButton.
                case Keys.Insert:
                    if (f.Control)
                        AddGroupNode(null, EventArgs.Empty);
                    else
                        ResetButton.PerformClick();

                    f.Handled = true;
                    return;
                // Ctrl+G clicks CollapseButton.
                case Keys.G:
                    if (!f.Control)
                        return;
                    CollapseButton.PerformClick();
                    f.Handled = true;
                    return;
                // Ctrl+N clicks ExpandButton.
                case Keys.N:
                    if (!f.Control)
                        return;
                    ExpandButton.PerformClick();
                    f.Handled = true;
                    return;
                // Delete needs no modifier and clicks PasteItem.
                case Keys.Delete:
                    PasteItem.PerformClick();
                    f.Handled = true;
                    return;
                case Keys.C:
                    if (!f.Control)
                        return;
                    copyItem.PerformClick();
                    f.Handled = true;
                    return;
                // Ctrl+X clicks copyItemButton.
                case Keys.X:
                    if (!f.Control)
                        return;
                    copyItemButton.PerformClick();
                    f.Handled = true;
                    return;
                // Ctrl+Shift+V clicks moveUpButton, and Ctrl+V without Shift clicks pasteItem.
                case Keys.V:
                    if (!f.Control)
                        return;
                    if (f.Shift)
                        moveUpButton.PerformClick();
                    else
                        pasteItem.PerformClick();
                    f.Handled = true;
                    return;
                // Alt+Up and Alt+Down call the node move methods directly rather than going
                // through a button.
                case Keys.Up:
                    if (!f.Alt)
                        return;
                    MoveNodeUp();
                    f.Handled = true;
                    return;
                case Keys.Down:
                    if (!f.Alt)
                        return;
                    MoveNodeDown();
                    f.Handled = true;
                    return;
            }
        }
    }
}
