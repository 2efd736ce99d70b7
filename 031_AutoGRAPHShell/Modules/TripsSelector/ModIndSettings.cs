using System;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.TripsSelector
{
    /// <summary>Individual settings of the trips selector: where it starts (bound by the options sheet).</summary>
    [Serializable]
    public class ModIndSettings : IAutoGRAPHSettings
    {
        public enum Position
        {
            Left,
            Middle,
            Right,
            Centered
        }

        public Position StartPosition { get; set; }

        public string[] Descriptions => null;
    }
}
