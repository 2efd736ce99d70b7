using System;
using System.Collections.Generic;
using System.Linq;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>Look-ups in the list of parameters the parameter designer made.</summary>
    public static class DesignerParamListExtenders
    {
        /// <summary>The designer's expression parameters of one kind, in list order.</summary>
        public static List<DesignerParamExpression> GetExpressionListByType(this List<DesignerParam> list, ParamGroupType type)
        {
            if (list == null)
                return new List<DesignerParamExpression>();
            return list.OfType<DesignerParamExpression>().Where(p => p.ParamGroupType == type).ToList();
        }
        /// <summary>The designer's group (not an expression) of the given kind.</summary>
        public static DesignerParam GetParamByType(this List<DesignerParam> list, ParamGroupType type)
        {
            return list?.FirstOrDefault(p => !(p is DesignerParamExpression) && p.ParamGroupType == type);
        }

        /// <summary>The designer's parameter (group or expression) with the given id.</summary>
        public static DesignerParam GetParamByGuid(this List<DesignerParam> list, Guid guid)
        {
            return list?.FirstOrDefault(p => p.ParamGuid == guid);
        }

        /// <summary>The designer's expression with the given id.</summary>
        public static DesignerParamExpression GetExpressionByGuid(this List<DesignerParam> list, Guid guid)
        {
            return list?.OfType<DesignerParamExpression>().FirstOrDefault(p => p.ParamGuid == guid);
        }

        /// <summary>The expression of the common group that stands for the given part.</summary>
        public static DesignerParamExpression GetCommonExpressionByChildType(this List<DesignerParam> list, CommonChildType childType)
        {
            return list?.OfType<DesignerParamExpression>().FirstOrDefault(p => p.ParamGroupType == ParamGroupType.Common && p.CommonChildType == childType);
        }

        /// <summary>The caption a new parameter of the kind starts with: the common text of that name when there is one, else the kind.</summary>
        public static string GetNewNamePrefix(AGInterfaces.Localization.CommonFields commonFields, ParamGroupType type)
        {
            System.Reflection.FieldInfo field = commonFields?.GetType().GetField("str_" + type.ToString());
            string text = field?.GetValue(commonFields) as string;
            return string.IsNullOrEmpty(text) ? GetIndividualDefaultPrefix(type) : text;
        }

        /// <summary>The caption a new parameter of the kind starts with, the same in every language.</summary>
        public static string GetIndividualDefaultPrefix(this ParamGroupType type)
        {
            return type.ToString();
        }

        /// <summary>The fields of the expressions that sit under the given one (which keeps it from being deleted); null when none do.</summary>
        public static List<string> CheckIsParamUsed(this List<DesignerParam> list, DesignerParamExpression param)
        {
            if (list == null || param == null)
                return null;
            List<string> links = list.OfType<DesignerParamExpression>().Where(p => p != param && p.ParentGuid == param.ParamGuid).Select(p => p.ParamField).ToList();
            return links.Count == 0 ? null : links;
        }

        /// <summary>Removes the expression and the expressions under it.</summary>
        public static void DeleteParam(this List<DesignerParam> list, DesignerParamExpression param)
        {
            if (list == null || param == null)
                return;
            foreach (DesignerParamExpression child in list.OfType<DesignerParamExpression>().Where(p => p != param && p.ParentGuid == param.ParamGuid).ToList())
                DeleteParam(list, child);
            list.Remove(param);
        }
    }
}
