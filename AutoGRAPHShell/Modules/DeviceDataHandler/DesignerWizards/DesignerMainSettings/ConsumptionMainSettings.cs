using System;

namespace AutoGRAPHShell.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings
{
    /// <summary>
    /// Settings of a consumption's first page: how it is worked out and, by frequency, the parameter (its field) and the
    /// coefficient, or, by tank, the tank's expression.
    /// </summary>
    [Serializable]
    public class ConsumptionMainSettings : BasicMainSettings
    {
        public ConsumptionType ConsumptionType { get; set; }

        public string ParamOfConsumptionBaseParamField { get; set; }

        public ValueOrReestrParam CoefficientVoRP { get; set; }

        public Guid ParamOfConsumptionByTank { get; set; }
    }
}
