/*
 * Fills a parameter tree on a device data handler property sheet, filters it by search text and
 * list type, and keeps the sheet's option panels enabled or disabled to match their checkboxes.
 * The tree is built from the synchronizer's merged group-and-parameter list. A search pass then
 * hides nodes and can focus the first match. When settings are requested, the synchronizer first
 * rebuilds and merges its lists, and then the current tab, tree height and focused parameter are
 * written into the settings object.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

using AGInterfaces;
using AGInterfaces.UI;
using AGInterfaces.Extenders;
using AutoGRAPHShell.Modules.DeviceDataHandler;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler {
   public partial class DeviceDataHandlerGrpComOptPrmsPropsSheet: ModuleControl, IWebLookups {
      /// <summary>
      /// Only CalcPrmsSettings objects are filled; the CorrByPrmsSettings stored for the same Guid
      /// is passed along, and it is null when none exists.
      /// </summary>
      private void device_ValueOrReestrColumnPopup(object sender, ControlSettingsEventArgs settingsEventArgs) {
         CalcPrmsSettings calcSettings = (settingsEventArgs.SettingsObject as CalcPrmsSettings);
         if (calcSettings == null) return;
         CorrByPrmsSettings corrSettings = Shell.GetMySettings(SettingsType.EditView, ElementType.EditView, settingsEventArgs.Guid, InheritType.ThisForm).OfType<CorrByPrmsSettings>().FirstOrDefault();
         sync_setSettings(calcSettings, corrSettings);
      }
      /// <summary>
      /// Parameters must be a string array with at least two items, the tab name to restore and the
      /// hint text; any other value throws here. The sheet refreshes only while it is visible.
      /// </summary>
      private void DeviceParamsDHs_OnControlActivate(object sender, OnControlActivateEventArgs e) {
         string[] v = e.Parameters as string[];
         savedTabName = v[0];
         hintText = v[1];
         if (Visible) RefreshAll();
      }
      private void sync_setSettings(CalcPrmsSettings settings, CorrByPrmsSettings sSett) {
         // Order matters: groups are rebuilt from the tree, then designer parameters are merged
         // into grpsAndPrms, and only after that does the synchronizer write the settings.
         Synchronizer.RebuildGroupList(ParamTree);
         AutoGRAPHShell.Modules.DeviceDataHandler.DeviceDataHandlerSynchronizer.mergeLists(Synchronizer.designerParamsList, Synchronizer.grpsAndPrms, Shell);
         Synchronizer.setSettings(settings, sSett);
         // The tab is stored as its Tag text, or null when no tab is set.
         settings.settingsTabPage = settingsTabPage != null ? settingsTabPage.Tag.ToString() : null;
         // The stored tree height is the layout group's height minus the tree item's height.
         settings.prmsTreeHeight = treeLayoutGroup.Height - treeLayoutItem.Height;
         if (ParamTree.FocusedNode != null) {
            // Every node Tag is a DeviceParametersGroup, because fillPrmsTree sets it that way.
            DeviceParametersGroup selGrpOrPrm = (DeviceParametersGroup)ParamTree.FocusedNode.Tag;
            settings.selParameterName = selGrpOrPrm.name;
            settings.selParameterList = null;
            // Only DeviceParameter nodes of the three known list types get a fixed list label;
            // plain groups and other types keep it null.
            if (selGrpOrPrm is DeviceParameter targetParam)
               switch (targetParam.list) {
                  case DevPrmsType.CHI_FLAGS: settings.selParameterList = @"Инструкция"; break;
                  case DevPrmsType.PRM_VALUE: settings.selParameterList = @"Прибор"; break;
                  case DevPrmsType.POV_VALUE: settings.selParameterList = @"ПоверочнаяТаблица"; break;
               }
         } else {
            settings.selParameterName = null;
            settings.selParameterList = null;
         }
      }
      private void showDeviceParams() {
         // The focus handler is detached while the tree is refilled and filtered, so node changes
         // don't trigger OnFocusedNodeChanged; ExpandAll then shows every child.
         ParamTree.FocusedNodeChanged -= OnFocusedNodeChanged;
         ParamTree.BeginUpdate();
         fillPrmsTree();
         searchTextChanged();
         ParamTree.ExpandAll();
         ParamTree.EndUpdate();
         ParamTree.FocusedNodeChanged += OnFocusedNodeChanged;
      }
      private void fillPrmsTree() {
         ParamTree.ClearNodes();
         // Input order matters: a parameter nests only under a root node already added whose Tag
         // is a DeviceParameter with the parameter's parent name, otherwise it becomes a root.
         // Non-parameter groups are always roots and carry only caption and name.
         foreach (DeviceParametersGroup prop in Synchronizer.grpsAndPrms) {
            if (prop is DeviceParameter) {
               DeviceParameter param = (DeviceParameter)prop;
               // Only root nodes are searched, so the tree never goes deeper than two levels.
               DevExpress.XtraTreeList.Nodes.TreeListNode ans = ParamTree.Nodes.FirstOrDefault(n => (n.Tag as DeviceParameter)?.name == param.parent);
               DevExpress.XtraTreeList.Nodes.TreeListNode node = (ans != null ? ans.Nodes : ParamTree.Nodes).Add(param);
               node.Tag = param;
               node.SetValue(captionColumn, param.caption);
               node.SetValue(nameColumn, param.name);
               node.SetValue(expressionColumn, param.expression);
               node.SetValue(typeColumn, param.type);
               node.SetValue(listColumn, param.list);
               node.SetValue(aliasColumn, param.alias);
            } else {
               DevExpress.XtraTreeList.Nodes.TreeListNode node = ParamTree.Nodes.Add(prop);
               node.Tag = prop;
               node.SetValue(captionColumn, prop.caption);
               node.SetValue(nameColumn, prop.name);
            }
         }
      }
      /// <summary>
      /// A call raised by SearchEdit itself is treated as a button click, which suppresses
      /// auto-focus of the first match.
      /// </summary>
      private void searchTextChanged(object sender, EventArgs e) { searchTextChanged(sender == SearchEdit); }
      private void searchTextChanged(bool onBtnClick = false) {
         ParamTree.BeginUpdate();
         // Ё and ё are folded to Е and е so both spellings match; blank text yields no words.
         string[] searchWords = SearchEdit.Text.Trim().Replace('Ё', 'Е').Replace('ё', 'е').Split(searchSeparators, StringSplitOptions.RemoveEmptyEntries);
         DevExpress.XtraTreeList.Nodes.TreeListNode selectedNode = null;
         // Covers root nodes and their direct children, but only DeviceParameter nodes; group
         // nodes are never hidden here.
         foreach (DevExpress.XtraTreeList.Nodes.TreeListNode node in ParamTree.Nodes.Concat(ParamTree.Nodes.SelectMany(n => n.Nodes)).Where(n => n.Tag is DeviceParameter)) {
            // The list-type checkbox decides first; unknown list types are shown.
            switch (((DeviceParameter)node.Tag).list) {
               case DevPrmsType.CHI_FLAGS: node.Visible = ConstantCheck.Checked; break;
               case DevPrmsType.POV_VALUE: node.Visible = ArrayCheck.Checked; break;
               case DevPrmsType.PRM_VALUE: node.Visible = ScalarCheck.Checked; break;
               default: node.Visible = true; break;
            }
            if (node.Visible) {
               // A node that passed the checkbox must also match the words in caption or name; the
               // first survivor in root-then-child order is remembered.
               node.Visible = ((DeviceParametersGroup)node.Tag).caption.ComplexTextSearching(searchWords) || ((DeviceParametersGroup)node.Tag).name.ComplexTextSearching(searchWords);
               if (node.Visible) {
                  if (selectedNode == null) selectedNode = node;
               }
            }
         }
         ParamTree.EndUpdate();
         // Auto-focus happens only when there are search words, a match exists and the call did
         // not come from SearchEdit; the handler is detached so RefreshPropertiesSheet runs
         // exactly once, explicitly.
         if (!onBtnClick && selectedNode != null && searchWords.Any()) {
            ParamTree.Selection.Clear();
            ParamTree.Selection.Add(selectedNode);
            ParamTree.FocusedNodeChanged -= OnFocusedNodeChanged;
            ParamTree.FocusedNode = selectedNode;
            ParamTree.FocusedNodeChanged += OnFocusedNodeChanged;
            RefreshPropertiesSheet();
         }
         // Scrolls to the focused node whether or not the focus changed.
         ParamTree.MakeNodeVisible(ParamTree.FocusedNode);
      }
      /// <summary>
      /// The grid is enabled only when its checkbox is both enabled and checked.
      /// </summary>
      private void onCheckedChanged(object sender, EventArgs e) { dataGrid.Enabled = gridCheck.Enabled && gridCheck.Checked; }
      private void existence_Changed(object sender, EventArgs e) {
         // The filter controls are left as they are when the focused node is hidden, missing, not
         // a parameter, or a designer parameter.
         if (ParamTree.FocusedNode?.Visible == false) return;
         DeviceParameter param = (DeviceParameter)(ParamTree.FocusedNode?.Tag as DeviceParameter);
         if (param == null || param.byDesigner) return;
         filterHintLabel.Enabled = filterCheck.Checked;
         reestrPopup.Enabled = filterCheck.Checked;
         filterLabel.Enabled = filterCheck.Checked;
         valuePopup.Enabled = filterCheck.Checked;
      }
      private void panelZCheck_CheckedChanged(object sender, EventArgs e) {
         panelZ.Enabled = panelZCheck.Checked;
      }
      private void panelQCheck_CheckedChanged(object sender, EventArgs e) {
         panelQ.Enabled = panelQCheck.Checked;
      }
      private void parameterPanel_Changed(object sender, EventArgs e) {
         RefreshParameterPanel();
      }
      private void totalsPanel_Changed(object sender, EventArgs e) {
         RefreshTotalsPanel();
      }
      private void panelSCheck_CheckedChanged(object sender, EventArgs e) {
         panelS.Enabled = panelSCheck.Checked;
      }
      private void limitsPanel_Changed(object sender, EventArgs e) {
         RefreshLimitsPanel();
      }
      private void panelWCheck_CheckedChanged(object sender, EventArgs e) {
         panelW.Enabled = panelWCheck.Checked;
      }
      private void panelYCheck_CheckedChanged(object sender, EventArgs e) {
         panelY.Enabled = panelYCheck.Checked;
      }
      private void tabsCheck_CheckedChanged(object sender, EventArgs e) {
         SettingsTabs.Enabled = tabsCheck.Checked;
      }
      private void dataCheck_CheckedChanged(object sender, EventArgs e) {
         dataControl.Enabled = dataCheck.Checked;
      }
      private void paramEdit_TextChanged(object sender, EventArgs e) {
         // The limit checkbox needs non-blank parameter text; the min and max editors also need
         // that checkbox checked.
         bool enabled = !string.IsNullOrWhiteSpace(paramEdit.Text);
         limitCheck.Enabled = enabled;
         enabled = enabled && limitCheck.Checked;
         maxLabel.Enabled = enabled;
         maxSpin.Enabled = enabled;
         minLabel.Enabled = enabled;
         minSpin.Enabled = enabled;
      }
      private void RequestConfigurationEditor_TextChanged(object sender, EventArgs e) {
         // The data tab depends only on nameEdit, whichever editor raised the event.
         dataTabPage.PageEnabled = !string.IsNullOrWhiteSpace(nameEdit.Text);
      }
   }
}
