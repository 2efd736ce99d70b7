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
    }
}
