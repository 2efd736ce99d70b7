using System;
using System.Collections.Generic;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>
    /// Settings of a part of a designer wizard page: how it joins the parts before it and, for a group,
    /// its parts (the settings of each kind of part derive from it).
    /// </summary>
    [Serializable]
    public class BasicSettings
    {
        public Operators Operator { get; set; }

        public List<BasicSettings> childList { get; set; } = new List<BasicSettings>();
    }
}
