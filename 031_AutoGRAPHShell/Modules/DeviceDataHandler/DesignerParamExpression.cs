using System;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>A parameter of the parameters designer computed by an expression.</summary>
    [Serializable]
    public class DesignerParamExpression : DesignerParam
    {
    }
}
