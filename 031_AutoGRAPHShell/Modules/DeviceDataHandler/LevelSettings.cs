using System;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>Settings of a level part of a designer wizard page (fuel level, tank, ...): the kind of group it belongs to.</summary>
    [Serializable]
    public class LevelSettings : BasicSettings
    {
        public ParamGroupType paramGroupType { get; set; }
    }
}
