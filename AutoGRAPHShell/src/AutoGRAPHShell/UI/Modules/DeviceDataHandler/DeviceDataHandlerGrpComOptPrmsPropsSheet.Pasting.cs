/*
 * Pastes copied parameter groups into this device's parameter tree and, when the custom setup
 * window is an ElementsForm, into the calculated-parameter settings of the other selected devices.
 * PasteParameters first adds nodes through AddParameterNodes, selects them and resets the search
 * filter. It then takes each other selected device in turn: it clones that device's settings,
 * merges the pasted groups in through AppendParameterGroup, rebuilds the valuators and saves the
 * settings. AppendParameterGroup places a group and its children into a flat list, either
 * overwriting a matching entry or appending one. Any exception is logged and reported with the
 * same message as an empty paste.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AutoGRAPHShell.UI.StartForm;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraEditors;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using DevExpress.XtraTreeList.Nodes;
using AutoGRAPHShell.UI.Classes;
using GlobalSettings = AutoGRAPHShell.UI.Classes.GlobalSettings;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.UI.SchemesSynchronization;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Extenders;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
  public partial class DeviceDataHandlerGrpComOptPrmsPropsSheet : ModuleControl, IWebLookups
  {
    private void PasteParameters(bool replace)
    {
      // Cleared first so that only the newly pasted nodes end up selected.
      ParamTree.Selection.Clear();
      ParamExchangeItem[] items = CopyPaste<ParamExchangeItem[]>.Paste(StringDecoder.DecodeString("", 57998));
      // With nothing to paste, the error is shown and the tree is left untouched.
      if (items == null || !items.Any())
      {
        XtraMessageBox.Show(str_CantPaste, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        return;
      }
      try
      {
        List<TreeListNode> pastedNodes = new List<TreeListNode>();
        // Detached for the bulk insert so the handler does not run for each added node; it is
        // reattached after EndUpdate.
        ParamTree.FocusedNodeChanged -= OnFocusedNodeChanged;
        ParamTree.BeginUpdate();
        foreach (ParamExchangeItem item in items)
        {
          // The group is cloned because the same items are pasted again below into other devices'
          // settings.
          DeviceParametersGroup group = GlobalSettingsExtenders.CloneObject<DeviceParametersGroup>(item.Parameter);
          List<DeviceParameter> childs = item.Childs.Select(child => DelegateCache.Instance.CloneParameter(child)).ToList();
          pastedNodes.AddRange(AddParameterNodes(null, group, childs, item.NeedCopy, replace));
        }
        if (pastedNodes.Count > 0)
        {
          // The first pasted node receives focus, and every pasted node joins the selection.
          ParamTree.FocusedNode = pastedNodes[0];
          foreach (TreeListNode node in pastedNodes)
            ParamTree.Selection.Add(node);
        }
        // The search text is cleared while its handler is detached, so ApplyTreeFilter below is
        // the only filter pass.
        SearchEdit.EditValueChanged -= OnFilterInputChanged;
        SearchEdit.Text = string.Empty;
        SearchEdit.EditValueChanged += OnFilterInputChanged;
        ParamTree.FocusedColumn = captionColumn;
        ApplyTreeFilter(false);
        ParamTree.EndUpdate();
        ParamTree.FocusedNodeChanged += OnFocusedNodeChanged;
        // Focus changes made during the update were not reported, so the editors are refreshed
        // once here.
        RefreshEditorsForFocusedNode();
        if (AppState.CustomSetupWindow is ElementsForm)
        {
          List<Guid> selectedGuids = (AppState.CustomSetupWindow as ElementsForm).GetSelectedGuids();
          // The current element already got the paste through the tree, so it is excluded from the
          // loop.
          selectedGuids.Remove(ElementGuid);
          foreach (Guid guid in selectedGuids)
          {
            IAutoGRAPHSettings[] settings = Shell.GetMySettings(SettingsType.DataHandler, ElementType.Device, guid, InheritType.None);
            if (settings != null)
            {
              // Settings are cloned before editing and written back only by SetMySettings after
              // the merge.
              settings = GlobalSettingsExtenders.CloneObject<IAutoGRAPHSettings[]>(settings);
              CalcPrmsSettings calcSettings = settings.OfType<CalcPrmsSettings>().FirstOrDefault();
              if (calcSettings != null)
              {
                // Correction settings are read with inheritance and passed to createValuators; a
                // device without them is skipped.
                CorrByPrmsSettings corrSettings = Shell.GetMySettings(SettingsType.DataHandler, ElementType.Device, guid, InheritType.Inherited).OfType<CorrByPrmsSettings>().FirstOrDefault();
                if (corrSettings != null)
                {
                  List<DeviceParametersGroup> groups = calcSettings.parameters.ToList();
                  foreach (ParamExchangeItem item in items)
                  {
                    DeviceParametersGroup group = GlobalSettingsExtenders.CloneObject<DeviceParametersGroup>(item.Parameter);
                    // Children are cloned with CloneParameterForCopy here, unlike the
                    // CloneParameter used for the tree.
                    List<DeviceParameter> childs = item.Childs.Select(child => DelegateCache.Instance.CloneParameterForCopy(child)).ToList();
                    AppendParameterGroup(null, groups, group, childs, item.NeedCopy, replace);
                  }
                  // The merged list replaces parameters, and the valuators are rebuilt from it
                  // before saving.
                  DeviceDataHandlerSynchronizer.mergeLists(calcSettings.designerParamsList, groups, Shell);
                  calcSettings.parameters = groups.ToArray();
                  calcSettings.createValuators(null, corrSettings, false, null, true, false, false);
                  Shell.SetMySettings(settings, SettingsType.DataHandler, ElementType.Device, guid);
                }
              }
            }
          }
        }
      }
      catch (Exception ex)
      {
        GlobalSettings.LogError(str_CantPaste, ex, (InstalledModule)null);
        XtraMessageBox.Show(str_CantPaste, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }

    /// <summary>
    /// Recursive: a group is placed first, then each of its children is placed as a parameter whose
    /// groupName comes from that group.
    /// </summary>
    private static void AppendParameterGroup(
      DeviceParametersGroup parentGroup,
      List<DeviceParametersGroup> groups,
      DeviceParametersGroup item,
      List<DeviceParameter> childs,
      bool needCopy,
      bool replace)
    {
      GroupEqualityMatcher groupMatcher = new GroupEqualityMatcher();
      groupMatcher.TargetGroupForMatch = item;
      // Single-parameter branch. TargetFlags depends on the parameter type: for example, Bits
      // matches against Analog|Digital|Bits|Group but not Flags, and any other type keeps None.
      if (groupMatcher.TargetGroupForMatch as DeviceParameter != null)
      {
        FlagsGroupMatcher paramMatcher = new FlagsGroupMatcher();
        paramMatcher.Owner = groupMatcher;
        paramMatcher.TargetParam = paramMatcher.Owner.TargetGroupForMatch as DeviceParameter;
        paramMatcher.TargetFlags = DevPrmsType.None;
        DevPrmsType paramType = paramMatcher.TargetParam.list;
        if (paramType == DevPrmsType.Analog || paramType == DevPrmsType.Digital)
          paramMatcher.TargetFlags = DevPrmsType.Analog | DevPrmsType.Digital | DevPrmsType.Bits | DevPrmsType.Flags | DevPrmsType.Group;
        else if (paramType == DevPrmsType.Bits)
          paramMatcher.TargetFlags = DevPrmsType.Analog | DevPrmsType.Digital | DevPrmsType.Bits | DevPrmsType.Group;
        else if (paramType == DevPrmsType.Flags)
          paramMatcher.TargetFlags = DevPrmsType.Analog | DevPrmsType.Digital | DevPrmsType.Flags | DevPrmsType.Group;
        DeviceParametersGroup sameParam = groups.FirstOrDefault(paramMatcher.IsMatchingGroupParam);
        // In replace mode a match is overwritten in place; without a match, the parameter is
        // appended under the parent's name.
        if (replace)
        {
          if (sameParam == null)
          {
            paramMatcher.TargetParam.byDesigner = false;
            if (parentGroup != null)
              paramMatcher.TargetParam.groupName = parentGroup.name;
            groups.Add(paramMatcher.TargetParam);
            return;
          }
          groups[groups.IndexOf(sameParam)] = paramMatcher.TargetParam;
          return;
        }
        // Without replace the parameter is always appended, and it gets a generated name if any
        // entry matches HasFlagForGroup.
        DeviceParametersGroup flaggedParam = groups.FirstOrDefault(paramMatcher.HasFlagForGroup);
        paramMatcher.TargetParam.byDesigner = false;
        if (flaggedParam != null)
          paramMatcher.TargetParam.name = GenerateParameterName(groups);
        groups.Add(paramMatcher.TargetParam);
        return;
      }
      // Groups match by name. A copy without replace gets a new name on a clash, and otherwise the
      // group is overwritten or appended.
      DeviceParametersGroup sameGroup = groups.FirstOrDefault(groupMatcher.IsSameNamedGroup);
      if (needCopy && !replace)
      {
        if (sameGroup != null)
          groupMatcher.TargetGroupForMatch.name = GenerateGroupName(groups);
        groups.Add(groupMatcher.TargetGroupForMatch);
      }
      else if (sameGroup == null)
      {
        groups.Add(groupMatcher.TargetGroupForMatch);
      }
      else
      {
        groups[groups.IndexOf(sameGroup)] = groupMatcher.TargetGroupForMatch;
      }
      // Children are DeviceParameters, so they take the parameter branch, and the null childs
      // argument is never read.
      foreach (DeviceParameter child in childs)
        AppendParameterGroup(groupMatcher.TargetGroupForMatch, groups, child, null, true, replace);
    }
  }
}
