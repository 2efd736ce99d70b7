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
        /// <summary>The kind of parameter the designer made (speed, geofence, tank, ...).</summary>
        public ParamGroupType ParamGroupType { get; set; }

        /// <summary>The name of the field (parameter) the designer made, as expressions refer to it.</summary>
        public string ParamField { get; set; }

        /// <summary>The parameter's caption.</summary>
        public string ParamDescription { get; set; }
    }
}
