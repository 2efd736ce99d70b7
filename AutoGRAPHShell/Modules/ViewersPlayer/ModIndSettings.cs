using System;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.ViewersPlayer
{
    /// <summary>Individual settings of the player: whether it starts playing by itself (bound by the options sheet).</summary>
    [Serializable]
    public class ModIndSettings : IAutoGRAPHSettings
    {
        public bool startPlaying { get; set; }

        public string[] Descriptions => null;
    }
}
