using System;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>A value an expression takes (DesignerParamExpression.prms): the least and the greatest it may be set to.</summary>
    [Serializable]
    public class ExpressionPrm
    {
        public double minValue { get; set; }

        public double maxValue { get; set; }
    }
}
