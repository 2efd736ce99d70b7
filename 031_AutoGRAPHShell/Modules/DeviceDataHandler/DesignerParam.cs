using System;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>
    /// A parameter made by the parameters designer (DesignerParamExpression derives from it for those
    /// computed by an expression).
    /// </summary>
    [Serializable]
    public class DesignerParam
    {
    }
}
