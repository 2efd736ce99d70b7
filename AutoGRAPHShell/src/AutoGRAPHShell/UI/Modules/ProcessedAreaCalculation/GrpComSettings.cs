using System;
using AGInterfaces;

namespace AutoGRAPHShell.UI.Modules.ProcessedAreaCalculation
{
    /// <summary>
    /// Common settings of an implement (or a group of implements) kept by the processed area
    /// calculation module: the working units the processed area is drawn with. It stands in the
    /// sheet's namespace: the scheme constructor reads the properties registry's GrpComSettings by the
    /// same short name.
    /// </summary>
    [Serializable]
    public class GrpComSettings : IAutoGRAPHSettings
    {
        public Unit[] Units { get; set; }

        public string[] Descriptions => null;
    }
}
