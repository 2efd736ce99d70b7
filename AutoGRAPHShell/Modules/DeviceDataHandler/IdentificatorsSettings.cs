using System;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>
    /// Settings of an identifier parameter: what it is read from (a record's field by its name, or a designer expression by
    /// its guid) and the expression's minimum and maximum.
    /// </summary>
    [Serializable]
    public class IdentificatorsSettings : BasicSettings
    {
        public ParamType IsBaseParam { get; set; }

        public string BaseParamField { get; set; }

        public Guid ExpressionGuid { get; set; }

        public ValueOrReestrParam ValueOrReestrParam1 { get; set; }

        public ValueOrReestrParam ValueOrReestrParam2 { get; set; }
    }
}
