using System;
using System.Collections.Generic;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.StagesViewer
{
    /// <summary>Individual settings of the stages viewer: its stage tabs, in the order the stages sheet lists them.</summary>
    [Serializable]
    public class ModIndSettings : IAutoGRAPHSettings
    {
        public List<ParamTabStages> listParamTabStages { get; set; } = new List<ParamTabStages>();

        public string[] Descriptions => new[] { "Stages viewer|Stage tabs|the parameters whose stages the tabs show" };
    }
}
