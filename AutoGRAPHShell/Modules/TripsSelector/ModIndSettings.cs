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
            Centered,
            Top,
            Automatic,
            Start,
            End,
            LastAvailable,
            LAST_TIME,
            OnlyVehicle,
            undocked2screen,
            BEGINNING = Start,
            END = End,
            RECENT = LastAvailable
        }

        public Position StartPosition { get; set; }

        /// <summary>The start position under the name the module reads it by.</summary>
        public Position startPosition
        {
            get { return StartPosition; }
            set { StartPosition = value; }
        }

        /// <summary>The bands of the trips grid fixed to a side.</summary>
        public System.Collections.Generic.List<FixedPrm> FixedBands { get; set; } = new System.Collections.Generic.List<FixedPrm>();

        public string[] Descriptions => null;
    }
}
