/*
 * Builds DevExpress editors for the cells of a rule row. CreateRuleEditor offers the comparison
 * operators that fit the parameter a rule names. CreateRuleEditorWithShell builds the editor for
 * the rule's comparison value and uses the shell for element trees and images. Both look the
 * parameter up among tabular parameters first and then among final ones. A missing parameter
 * yields an equality-only operator list from the first method and null from the second.
 */
namespace AutoGRAPHMonitor.UI
{
using AGInterfaces;
using AGInterfaces.Extenders;
using AGInterfaces.UI;
using IAutoGRAPHShell = AGInterfaces.IAutoGRAPHShell;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using System;
using System.Linq;
using System.Diagnostics;

  public static class RuleExtenders
  {
    /// <summary>
    /// These constants are used as indexes into ElmIndOptSheet.RuleTypes, so they must follow that
    /// array's order; the full-list loop also starts at RT_LESS.
    /// </summary>
    public const int RT_LESS = 0;
    public const int RT_EQU = 1;
    public const int RT_NOT_EQU = 2;
    public const int RT_MORE = 3;
    public const int RT_RANGE = 4;
    public const int RT_LIST = 5;
    public const int RT_NOT_IN_LIST = 6;

    /// <summary>
    /// Returns a combo of allowed rule operators whose item values come from
    /// ElmIndOptSheet.RuleTypes. The more the parameter restricts its values, the shorter the list.
    /// </summary>
    static internal RepositoryItem CreateRuleEditor(this RuleSetting rule, TreeParametersContainer parameters)
    {
      // A rule without a parameter can still be edited, but only equality is offered.
      if(string.IsNullOrEmpty(rule.Parameter))
        return new RepositoryItemImageComboBox{ Items = { 
          new DevExpress.XtraEditors.Controls.ImageComboBoxItem(ElmIndOptSheet.RuleTypes[RT_EQU].Display, ElmIndOptSheet.RuleTypes[RT_EQU].Value)
          } };

      // Tabular parameters take precedence; the final lookup runs only when the tabular one
      // returns null.
      var parameter = parameters.FindTabular(rule.Parameter) ?? parameters.FindFinal(rule.Parameter);
      if(parameter == null)
        return new RepositoryItemImageComboBox{ Items = { 
          new DevExpress.XtraEditors.Controls.ImageComboBoxItem(ElmIndOptSheet.RuleTypes[RT_EQU].Display, ElmIndOptSheet.RuleTypes[RT_EQU].Value)
          } };

      // Element and progress values are identities, so only equal and not-equal make sense.
      if(parameter.returnType == ReturnType.Element || parameter.returnType == ReturnType.Progress) {
        return new RepositoryItemImageComboBox {
          Items = {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(ElmIndOptSheet.RuleTypes[RT_EQU].Display, ElmIndOptSheet.RuleTypes[RT_EQU].Value),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(ElmIndOptSheet.RuleTypes[RT_NOT_EQU].Display, ElmIndOptSheet.RuleTypes[RT_NOT_EQU].Value),
          } };
      }
      else if((parameter.onStatusesInfo?.Length ?? 0) > 0 || (parameter.offStatusInfo?.Length ?? 0) > 0)
        return new RepositoryItemImageComboBox {
          Items = {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(ElmIndOptSheet.RuleTypes[RT_EQU].Display, ElmIndOptSheet.RuleTypes[RT_EQU].Value),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(ElmIndOptSheet.RuleTypes[RT_NOT_EQU].Display, ElmIndOptSheet.RuleTypes[RT_NOT_EQU].Value),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(ElmIndOptSheet.RuleTypes[RT_LIST].Display, ElmIndOptSheet.RuleTypes[RT_LIST].Value),
          } };
      else {
        // Reaching here means neither status array has entries, since the previous branch catches
        // any non-empty one.
        RepositoryItemImageComboBox repo = new RepositoryItemImageComboBox();

        // A Boolean without statuses gets equality only, as ordering and ranges do not apply.
        if(parameter.returnType == ReturnType.Boolean)
          if((parameter.onStatusesInfo?.Length ?? 0) == 0 && (parameter.offStatusInfo?.Length ?? 0) == 0) {
            repo.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(ElmIndOptSheet.RuleTypes[RT_EQU].Display, ElmIndOptSheet.RuleTypes[RT_EQU].Value));
            return repo;
          }

        // Every other type, such as numbers, gets every operator, from less-than through
        // not-in-list.
        for(int i = RT_LESS; i < ElmIndOptSheet.RuleTypes.Length; i++)
          repo.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(ElmIndOptSheet.RuleTypes[i].Display, ElmIndOptSheet.RuleTypes[i].Value));
        return repo;
      }
    }

    /// <summary>
    /// Returns the value editor matching the parameter's return type, or null when the parameter is
    /// missing or its type is not handled.
    /// </summary>
    static internal RepositoryItem CreateRuleEditorWithShell(this RuleSetting rule, TreeParametersContainer parameters, AGInterfaces.IAutoGRAPHShell shell)
    {
      if(string.IsNullOrEmpty(rule.Parameter))
        return null;

      var parameter = parameters.FindTabular(rule.Parameter) ?? parameters.FindFinal(rule.Parameter);
      if(parameter == null)
        return null;

      switch(parameter.returnType) {
      case ReturnType.Boolean:
      case ReturnType.Poll:
      case ReturnType.Int32:
      case ReturnType.UInt32:
      case ReturnType.Single:
        // Without statuses the value is entered directly. Poll has no direct editor and yields
        // null.
        if((parameter.onStatusesInfo?.Length ?? 0) == 0 && (parameter.offStatusInfo?.Length ?? 0) == 0) {
          if(parameter.returnType == ReturnType.Boolean)
            return new RepositoryItemCheckEdit() { AllowGrayed = false };
          else if(parameter.returnType == ReturnType.Single)
            return new RepositoryItemSpinEdit() { IsFloatValue = true };
          else if(parameter.returnType == ReturnType.Int32 || parameter.returnType == ReturnType.UInt32)
            return new RepositoryItemSpinEdit() { IsFloatValue = false };
          else
            return null;
        }

        var repo = new RepositoryItemImageComboBox();
        // Images are collected in step with the items, so imageIndex counts only added images and
        // stays a valid index into ImCol.
        var ImCol = new DevExpress.Utils.ImageCollection();
        int imageIndex = 0;
        if(parameter.offStatusInfo != null && parameter.offStatusInfo.Length > 0) {
          // Only the first off status is used, and it always maps to value 0.
          var offStat = parameter.offStatusInfo[0];
          if(offStat is AGInterfaces.UI.DevSwitchPrmStatusInfo prmOffStat) {
            if(prmOffStat.smallImages != null && prmOffStat.smallImages.Length > 0) {
              ImCol.AddImage(prmOffStat.smallImages[0]);
              // An image index of -1 shows the item without an image.
              repo.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(offStat.description, 0, imageIndex++));
            }
            else
              repo.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(offStat.description, 0, -1));
          }
          else
            repo.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(offStat.description, 0, -1));
        }

        // On statuses are numbered from 1 in array order. For example, one off status and three on
        // statuses give values 0, 1, 2 and 3.
        int statIndex = 1;
        if(parameter.onStatusesInfo != null && parameter.onStatusesInfo.Length > 0) {
          var onStats = parameter.onStatusesInfo;
          foreach(var onStat in onStats) {
            if(onStat is AGInterfaces.UI.DevSwitchPrmStatusInfo prmOnStat) {
              if(prmOnStat.smallImages != null && prmOnStat.smallImages.Length > 0) {
                ImCol.AddImage(prmOnStat.smallImages[0]);
                repo.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(onStat.description, statIndex, imageIndex++));
              }
              else
                repo.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(onStat.description, statIndex, -1));
            }
            else
              repo.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(onStat.description, statIndex, -1));
            // The value advances for every on status, with or without an image, so values stay
            // tied to array positions.
            ++statIndex;
          }
        }
        
        // If no status item was added, the editor falls back to a spin editor that accepts null.
        if(repo.Items.Count == 0)
          return new RepositoryItemSpinEdit { IsFloatValue = parameter.returnType == ReturnType.Single
            , AllowNullInput = DevExpress.Utils.DefaultBoolean.True };

        // The images are attached only to the combo being returned, not to the fallback spin
        // editor.
        repo.SmallImages = ImCol;

        return repo;
      case ReturnType.DateTime:
        // The full date/time pattern "F" is used both as the edit mask and as the display format.
        return new RepositoryItemDateEdit { AllowNullInput = DevExpress.Utils.DefaultBoolean.True, EditMask = "F", Mask = { UseMaskAsDisplayFormat = true } };
      case ReturnType.Time:
        return new RepositoryItemTimeEdit { AllowNullInput = DevExpress.Utils.DefaultBoolean.True };
      case ReturnType.TimeSpan:
        return new RepositoryItemTimeEdit { AllowNullInput = DevExpress.Utils.DefaultBoolean.True };
      case ReturnType.Progress:
      case ReturnType.Element:
        ElementType type;
        // Only these five status kinds map to an element type. The message, signal and
        // submeasurement kinds, and any others, give no editor.
        switch(parameter.onStatusesDefined) {
        case StatusesDefinedType.ProgressElements:
          type = ElementType.Progress;
          break;
        case StatusesDefinedType.SchedulerElements:
          type = ElementType.Scheduler;
          break;
        case StatusesDefinedType.SubSchedulerElements:
          type = ElementType.SubScheduler;
          break;
        case StatusesDefinedType.ResultsTableElements:
          type = ElementType.ResultTable;
          break;
        case StatusesDefinedType.Measurements:
          type = ElementType.Measurement;
          break;
        case StatusesDefinedType.Submeasurements:
        case StatusesDefinedType.StatusMessages:
        case StatusesDefinedType.ValueMessages:
        case StatusesDefinedType.Signals:
          return null;
        default:
          return null;
        }

        // Module images come through the UI shell interface, and the first collection returned
        // serves as the tree's image list.
        var images = ((AGInterfaces.UI.IAutoGRAPHShell)shell).GetModuleImages(type)[0];
        // Element nodes are fetched from an empty root GUID, flattened through each node's ToList,
        // and de-duplicated by Distinct.
        var elements = shell.GetElementNodes(type, Guid.Empty, true);
        var items = elements.SelectMany(c => c.ToList()).Distinct().Select(c => {
          // Elements with an empty GUID or no image properties get the image keyed by the empty
          // string and hue 0. ImageID is set only when properties exist.
          var mainImageProp = c.GUID != Guid.Empty ? shell.GetImageProps(type, c.GUID) : null;
          if(mainImageProp == null)
            return new ElementItem(c, "", 0, images.Images[string.Empty]);
          else
            return new ElementItem(c, mainImageProp.image, mainImageProp.hue, images.Images[mainImageProp.image]) { ImageID = images.Images.IndexOf(mainImageProp.image) };
        }).ToArray();

        // The tree links rows through "Root" as parent and "Element" as key. The value is the
        // Element member, while the text comes from "element".
        var repoLookUpTreeList = new RepositoryItemTreeListLookUpEdit {
          AllowDropDownWhenReadOnly = DefaultBoolean.True
          , AllowNullInput = DefaultBoolean.True
          , DisplayMember = "element"
          , ValueMember = "Element"
          , TreeList = {
            ParentFieldName = "Root",
            KeyFieldName = "Element",
            ImageIndexFieldName = "ImageID",
            OptionsView = { ShowIndicator = false, ShowHorzLines = false, ShowVertLines = false },
            SelectImageList = images,
          },
        };
        repoLookUpTreeList.TreeList.Columns.Clear();
        var col = repoLookUpTreeList.TreeList.Columns.Add();
        col.FieldName = "element";
        col.Visible = true;
        col.Caption = "element";
        repoLookUpTreeList.DataSource = items;

        return repoLookUpTreeList;
      default:
        // Unhandled return types are written to the trace, and the method returns null.
        Trace.WriteLine($"no repository for {parameter.returnType}");
        break;
      }
      return null;
    }
  }
}
