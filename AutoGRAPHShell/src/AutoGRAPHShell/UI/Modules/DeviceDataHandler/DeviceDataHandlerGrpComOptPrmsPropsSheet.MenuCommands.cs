/*
 * Handles the property sheet's menu commands for parameter groups and parameters. It builds a menu
 * of groups whose items write an HTML table of members and open it, and it opens a preview dialog
 * over copies of the current calculation and correction settings. It filters identifier input and
 * deletes selected tree nodes while protecting designer and required entries. It also packs the
 * selection into exchange items for copying, and routes add and insert clicks to PasteParameters.
 * Tree edits run inside BeginUpdate/EndUpdate, and node names are refreshed after deletions.
 */
using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Classes.Exporters;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.UI.Classes;
using GlobalSettings = AutoGRAPHShell.UI.Classes.GlobalSettings;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    /// <summary>
    /// Лист свойств параметров и групп
    /// </summary>
    public partial class DeviceDataHandlerGrpComOptPrmsPropsSheet : ModuleControl, IWebLookups
    {
        #region Меню добавления групп

        private void BuildGroupMenu(object sender, EventArgs e)
        {
            int k;
            string[] parameterGroups;
            int j;
            string parameterGroup;
            BarItem barGrp;
            int groupsCount = GroupsMenu.ItemLinks.Count;

            // More than one existing link means the group items were already added, so the menu is
            // built only once per control.
            if (groupsCount > 1)
                return;

            // The link count before any items are added is the index of the first new group item,
            // used below to draw a separator before it.
            var barContainer = GroupsMenu.ItemLinks.Count;
            k = 1;

            parameterGroups = GlobalSettings.CommonFields.str_GroupsDesc;
            for (j = 0; j < parameterGroups.Length; j++)
            {
                parameterGroup = parameterGroups[j];
                // Tag takes the values 1, 2, 4, 8… (k doubles each pass), so each group gets one
                // bit, which the click handler unboxes as AGInfoGroupType.
                barGrp = new BarButtonItem(BarManager, parameterGroup) { Tag = k };

                GroupsMenu.AddItem(barGrp);

                barGrp.ItemClick += ExportHtmlReport;

                k = k * 2;
            }

            GroupsMenu.ItemLinks[barContainer].BeginGroup = true;
        }

        #endregion

        #region Форма предпросмотра

        private void ExportHtmlReport(object sender, ItemClickEventArgs e)
        {
            // The menu item's power-of-two tag selects which group of members is listed.
            var groupType = (AGInfoGroupType)e.Item.Tag;

            var membersGroups = new List<Tuple<string, IEnumerable<AGBaseMember>>>();
            var memberTypes = MemberTypes.Field | MemberTypes.Property | MemberTypes.Method;

            // Four sections are produced in a fixed order, Tabular, Interval, Final, Basic, and
            // only the Basic query passes true for its second argument.
            membersGroups.Add(new Tuple<string, IEnumerable<AGBaseMember>>(GlobalSettings.CommonFields.str_Tabular, Shell.GetBaseMembers(DevPrmsType.Tabular, false, memberTypes, groupType)));
            membersGroups.Add(new Tuple<string, IEnumerable<AGBaseMember>>(GlobalSettings.CommonFields.str_Interval, Shell.GetBaseMembers(DevPrmsType.Interval, false, memberTypes, groupType)));
            membersGroups.Add(new Tuple<string, IEnumerable<AGBaseMember>>(GlobalSettings.CommonFields.str_Final, Shell.GetBaseMembers(DevPrmsType.Final, false, memberTypes, groupType)));
            membersGroups.Add(new Tuple<string, IEnumerable<AGBaseMember>>(GlobalSettings.CommonFields.str_Basic, Shell.GetBaseMembers(DevPrmsType.Basic, true, memberTypes, groupType)));


            // The file name depends only on the UI language, so each export overwrites the
            // previous one for that language.
            string tempFile = GlobalSettings.temporaryFolder + "members-" + ((ShellProvider)Shell).settings.Lang.ToLower() + ".htm";
            File.WriteAllText(tempFile, ToHtmlExtenders.ToHtmlTable(membersGroups, arr_ParametersHeaders));

            try
            {
                // Opens the page with the system's default handler for .htm files; launch errors
                // are logged rather than shown to the user.
                Process.Start(tempFile);
            }
            catch (Exception ex)
            {
                GlobalSettings.LogError(ex.Message);
            }
        }

        private void ShowPreview(object sender, EventArgs e)
        {
            IAutoGRAPHSettings[] setsViews = Shell.GetMySettings(SettingsType.ModDevHandler, ElementType.DeviceDataHandler, Guid.Empty, InheritType.First);
            // Falls back to fresh ViewSettings when no stored settings exist or the first one is
            // of another type.
            IAutoGRAPHSettings setsView = setsViews != null ? setsViews.FirstOrDefault() : null;

            var viewSet = setsView as ViewSettings;
            if (viewSet == null)
            {
                viewSet = new ViewSettings();
            }

            DeviceDataHandlerPreviewForm prvForm = new DeviceDataHandlerPreviewForm();
            // An empty stored size means no size was saved, so the form keeps its designer size.
            if (viewSet.previewFormSize != Size.Empty)
            {
                prvForm.Size = viewSet.previewFormSize;
            }

            prvForm.RightToLeft = RightToLeft;

            ((AGInterfaces.UI.IAutoGRAPHShell)Shell).TranslateForm(prvForm);

            prvForm.calcSettings = new CalcPrmsSettings();
            prvForm.corrSettings = Shell.GetMySettings(SettingsType.ModDevHandlerPrms, ElementType.Device, ElementGuid, InheritType.First).OfType<CorrByPrmsSettings>().FirstOrDefault();
            // The calculation settings are filled from the sheet's current edits before the form
            // sees them.
            FillCalcSettings(prvForm.calcSettings, prvForm.corrSettings);

            // The form gets clones, so changes made in the preview do not reach the sheet's own
            // settings objects.
            prvForm.calcSettings = prvForm.calcSettings.CloneObject();
            prvForm.corrSettings = prvForm.corrSettings.CloneObject();

            prvForm.exceptionTexts = LookupTable;
            prvForm.ShowDialog(this);

            // The dialog's final size is written back into the view settings, and the next preview
            // starts from it when these settings are found again.
            viewSet.previewFormSize = prvForm.Size;
        }
        #endregion

        #region Проверка идентификаторов групп и параметров

        private void FilterKeyPress(object sender, KeyPressEventArgs e)
        {
            // Setting Handled suppresses the key, so only letters, digits, underscore and control
            // keys such as Backspace reach the editor.
            e.Handled = !(Char.IsControl(e.KeyChar)
                    || Char.IsLetterOrDigit(e.KeyChar)
                    || e.KeyChar == '_');
        }

        private void ValidateNewValue(object sender, ChangingEventArgs e)
        {
            // Applies the same character rule to whole values, including pasted text; null or
            // non-string values are cancelled, while an empty string passes.
            e.Cancel = !(e.NewValue is string) || !((string)e.NewValue).All(c => Char.IsControl(c) || Char.IsLetterOrDigit(c) || c == '_');
        }

        #endregion

        #region Разработка

        private void OnExpandClick(object sender, ItemClickEventArgs e)
        {
            CollapseButton.PerformClick();
        }

        private void OnCollapseClick(object sender, ItemClickEventArgs e)
        {
            ExpandButton.PerformClick();
        }

        private void OnResetClick(object sender, ItemClickEventArgs e)
        {
            ResetButton.PerformClick();
        }

        private void DeleteSelectedNodes(object sender, ItemClickEventArgs e)
        {
            ParamTree.BeginUpdate();

            var nodeByRemoves = new List<TreeListNode>();
            // Only roots and their direct children are scanned, so deeper selected nodes are never
            // deleted.
            foreach (var item in ParamTree.Nodes.Concat(ParamTree.Nodes.SelectMany(i => i.Nodes)).Where(i => i.Selected))
            {
                var node = item.Tag as DeviceParameter;
                if (node == null)
                {
                    // A group is removed only if none of its children is designer-made or carries
                    // a required name; an empty group passes because All is true on no items.
                    if (item.Nodes.All(ch => !((DeviceParameter)ch.Tag).byDesigner
                        && !DeviceDataHandlerSynchronizer.requiredPrmNames.Contains(((DeviceParametersGroup)(DeviceParameter)ch.Tag).name)))
                        nodeByRemoves.Add(item);
                    continue;
                }

                if (((DeviceParameter)item.Tag).byDesigner)
                    continue;

                if (DeviceDataHandlerSynchronizer.requiredPrmNames.Contains(((DeviceParametersGroup)(DeviceParameter)item.Tag).name))
                    continue;

                nodeByRemoves.Add(item);
            }

            // Nodes whose parent is also queued are dropped, since deleting the parent removes
            // them anyway; walking backwards keeps RemoveAt from shifting entries not yet visited.
            for (int j = nodeByRemoves.Count - 1; j >= 0; j--)
            {
                var target = nodeByRemoves[j];
                if (nodeByRemoves.Any(x => x == target.ParentNode))
                    nodeByRemoves.RemoveAt(j);
            }

            // When IsFocusedParent matches a queued node, focus moves up to the focused node's
            // parent before anything is deleted.
            if (ParamTree.FocusedNode != null)
                if (nodeByRemoves.Any(IsFocusedParent))
                    ParamTree.FocusedNode = ParamTree.FocusedNode.ParentNode;

            // При удалении узла получаем следующий выделенный
            foreach (var node in nodeByRemoves)
            {
                // Focus leaves a node before it is deleted, going to the next sibling, else the
                // previous one, else the parent.
                if (node == ParamTree.FocusedNode)
                {
                    if (node.NextNode != null)
                        ParamTree.FocusedNode = node.NextNode;
                    else if (node.PrevNode != null)
                        ParamTree.FocusedNode = node.PrevNode;
                    else
                        ParamTree.FocusedNode = node.ParentNode;
                }
                ParamTree.DeleteNode(node);

            }

            // Renaming runs after all deletions, so the names reflect the final tree.
            SetNamesNodes();

            ParamTree.EndUpdate();

            // An empty tree must not keep a focused node; otherwise the focused node is reselected
            // so the selection follows it.
            if (ParamTree.AllNodesCount == 0)
                ParamTree.FocusedNode = null;
            if (ParamTree.FocusedNode != null)
                ParamTree.FocusedNode.Selected = true;
        }

        #endregion

        #region Копирование и вставка

        private void OnCopyClick(object sender, ItemClickEventArgs e)
        {
            CopyParameters();
        }

        private void OnPasteClick(object sender, ItemClickEventArgs e)
        {
            CopyParameters();
            PasteItem.PerformClick();
        }

        private void CopyParameters()
        {
            CopyPaste<ParamExchangeItem[]>.Copy(GetSelectedExchangeItems(), StringDecoder.DecodeString("", 58378));
        }

        private ParamExchangeItem[] GetSelectedExchangeItems()
        {
            var paramExchangeItems = new List<ParamExchangeItem>();
            // Group data is rebuilt from the tree first, so the lookups below match the tree's
            // current state.
            Synchronizer.RebuildParameterGroups(ParamTree);

            // GetNodeSortKey fixes the order in which selected nodes are packed.
            foreach (var node in ParamTree.Selection.OfType<TreeListNode>().OrderBy(GetNodeSortKey))
            {
                if (node.ParentNode != null)
                {
                    var prm = node.Tag as DeviceParameter;

                    // Parameters of the same group are merged into one exchange item, and a
                    // parameter already in its list is not added twice.
                    var result = paramExchangeItems.FirstOrDefault(x => x.paramGroup.Equals(prm.grp));
                    if (result != null)
                    {
                        //1.Проверяем, что такого cобственного параметра ещё нет
                        var resultParameter = result.Childs.FirstOrDefault(z => z.Equals(prm));
                        if (resultParameter == null)
                            result.Childs.Add(prm);
                    }
                    else
                    {
                        //2.Добавляем новый параметр, но если данная группа есть перед этим parameter
                        var resultCopyGrp = ParamTree.Nodes.FirstOrDefault(x => x.Tag.Equals(prm.grp));

                        if (resultCopyGrp != null)
                            paramExchangeItems.Add(new ParamExchangeItem(resultCopyGrp.Tag as DeviceParametersGroup, new List<DeviceParameter> { prm }, false));
                    }
                    continue;
                }
                else if (!(node.Tag is DeviceParameter))  //3.Если всё выделил, то берем группу со всеми её параметрами
                {
                    // A selected group node carries every parameter whose group name matches,
                    // taken from the synchronizer rather than from the tree children.
                    var grouphWithParameters = Synchronizer.grpsAndPrms.OfType<DeviceParameter>().Where(sorter => sorter.grp.name.Equals(((DeviceParametersGroup)node.Tag).name)).ToList();
                    paramExchangeItems.Add(new ParamExchangeItem(node.Tag as DeviceParametersGroup, grouphWithParameters, true));
                }
                else
                    paramExchangeItems.Add(new ParamExchangeItem(node.Tag as DeviceParametersGroup, null, true));
            }

            return paramExchangeItems.ToArray();
        }

        private void OnAddClick(object sender, ItemClickEventArgs e)
        {
            PasteParameters(false);
        }

        private void OnInsertClick(object sender, ItemClickEventArgs e)
        {
            PasteParameters(true);
        }
        #endregion
    }
}
