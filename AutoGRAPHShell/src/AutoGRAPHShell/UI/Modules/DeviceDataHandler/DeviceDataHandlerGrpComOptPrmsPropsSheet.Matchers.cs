using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using DevExpress.XtraTreeList.Nodes;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandlerGrpComOptPrmsPropsSheet
    {
        /// <summary>Finds the designer expression a parameter the designer made belongs to (the parameter's name starts with the expression's field).</summary>
        private sealed class DesignerParamMatcher
        {
            public DeviceParameter TargetDesignerParameter;

            public bool IsDesignerParamMatch(DesignerParam param)
            {
                return param is DesignerParamExpression && !string.IsNullOrEmpty(param.ParamField)
                    && TargetDesignerParameter?.name != null && TargetDesignerParameter.name.StartsWith(param.ParamField);
            }
        }

        /// <summary>A bit being tried for a new status column: free when no column has it.</summary>
        private sealed class BitSearchState
        {
            public int TargetBit;

            public bool IsBitDifferent(SwitchStatusProps column)
            {
                return column.bit != TargetBit;
            }
        }

        /// <summary>Makes the choices of a bit (0..63) with the caption template (the bit's number in place of {0}, else after it).</summary>
        private sealed class BitItemFactory
        {
            public string FormatTemplate;

            public LookUpEditItem ToBitItem(int bit)
            {
                string template = FormatTemplate ?? string.Empty;
                string text = template.Contains("{0}")
                    ? string.Format(CultureInfo.CurrentCulture, template, bit)
                    : template + " " + bit.ToString(CultureInfo.CurrentCulture);
                return new LookUpEditItem(bit, text);
            }
        }

        /// <summary>A pasted group matched against the device's groups by name.</summary>
        private sealed class GroupEqualityMatcher
        {
            public DeviceParametersGroup TargetGroupForMatch;

            public bool IsSameNamedGroup(DeviceParametersGroup group)
            {
                return !(group is DeviceParameter) && group.name == TargetGroupForMatch.name;
            }
        }

        /// <summary>
        /// A pasted parameter matched against the device's parameters: the same parameter (name, group and list),
        /// or a parameter of the same name in one of the lists the pasted one can't share a name with.
        /// </summary>
        private sealed class FlagsGroupMatcher
        {
            public GroupEqualityMatcher Owner;
            public DeviceParameter TargetParam;
            public DevPrmsType TargetFlags;

            public bool IsMatchingGroupParam(DeviceParametersGroup group)
            {
                return group is DeviceParameter parameter && parameter.name == TargetParam.name
                    && parameter.groupName == TargetParam.groupName && parameter.list == TargetParam.list;
            }

            public bool HasFlagForGroup(DeviceParametersGroup group)
            {
                return group is DeviceParameter parameter && parameter.name == TargetParam.name
                    && (parameter.list == TargetParam.list || (TargetFlags != DevPrmsType.None && (TargetFlags & parameter.list) == parameter.list));
            }
        }

        /// <summary>A group (or parameter) being added to the tree, matched against the groups already there by name.</summary>
        private sealed class GroupSelectionMatcher
        {
            public DeviceParametersGroup TargetParamGroup;

            public bool IsGroupNamedLikeTarget(DeviceParametersGroup group)
            {
                return !(group is DeviceParameter) && group.name == TargetParamGroup.name;
            }

            public bool IsGroupNamedLikeTarget(TreeListNode node)
            {
                return node.Tag is DeviceParametersGroup group && IsGroupNamedLikeTarget(group);
            }

            public bool IsParamGroupNamedLikeTarget(DeviceParametersGroup group)
            {
                return group.name == TargetParamGroup.name;
            }
        }

        /// <summary>A name for a pasted parameter none of the given groups and parameters has.</summary>
        private static string GenerateParameterName(List<DeviceParametersGroup> groups)
        {
            for (int i = 1; i < 1000; i++)
            {
                string text = "New Parameter" + ((i > 1) ? i.ToString() : "");
                if (groups.All(item => item == null || item.name != text))
                    return text;
            }
            return null;
        }

        /// <summary>A name for a pasted group none of the given groups has.</summary>
        private static string GenerateGroupName(List<DeviceParametersGroup> groups)
        {
            for (int i = 1; i < 1000; i++)
            {
                string text = "New Group" + ((i > 1) ? i.ToString() : "");
                if (groups.All(item => item == null || item is DeviceParameter || item.name != text))
                    return text;
            }
            return null;
        }
    }
}
