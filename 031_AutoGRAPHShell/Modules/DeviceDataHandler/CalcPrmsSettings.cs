using System;
using System.Collections.Generic;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>
    /// Settings of a device group for computing parameters: its groups of parameters and the
    /// parameters, each group followed by the parameters it holds.
    /// </summary>
    [Serializable]
    public class CalcPrmsSettings : IAutoGRAPHSettings
    {
        public List<DeviceParametersGroup> parameters { get; set; } = new List<DeviceParametersGroup>();

        /// <summary>The parameters made by the parameter designer (wizards), with their kinds.</summary>
        public List<DesignerParam> designerParamsList { get; set; } = new List<DesignerParam>();

        /// <summary>Where the parameters sheet was left: its tab page, tab title, selected parameter and list, tree height.</summary>
        public string settingsTabPage { get; set; }

        public string activeTabTitle { get; set; }

        public string selParameterName { get; set; }

        public string selParameterList { get; set; }

        public int prmsTreeHeight { get; set; }

        public string[] Descriptions => null;
    }
}
