using System;
using System.Collections.Generic;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.DataViewer
{
    /// <summary>Individual settings of the data viewer: the bands of the entries grid fixed to its left or right side.</summary>
    [Serializable]
    public class ModIndSettings : IAutoGRAPHSettings
    {
        public List<FixedPrm> fixedBands = new List<FixedPrm>();

        public string[] Descriptions => null;
    }
}
