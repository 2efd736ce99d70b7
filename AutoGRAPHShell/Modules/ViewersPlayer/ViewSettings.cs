using System;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.ViewersPlayer
{
    /// <summary>Settings of the player's panel: what range it plays, how fast, and how several viewers move.</summary>
    [Serializable]
    public class ViewSettings : IAutoGRAPHSettings
    {
        public bool skipParks;
        public TimeSpanType playerRange = TimeSpanType.Trips;
        public bool autoRepeat;
        public int speed = 60;
        public MultiTimeSpanMode multiTimeSpanMode = MultiTimeSpanMode.sameTime;

        public string[] Descriptions => null;
    }
}
