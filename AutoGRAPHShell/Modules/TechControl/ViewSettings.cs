using System;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.TechControl
{
    /// <summary>
    /// Settings of the tech control's panel: when the mileages were last updated (UTC), so that a periodic update
    /// goes on from there after a restart.
    /// </summary>
    [Serializable]
    public class ViewSettings : IAutoGRAPHSettings
    {
        public DateTime LastUpdateDateTime;

        public string[] Descriptions => null;
    }
}
