using System;
using System.Drawing;

namespace AGInterfaces
{
    /// <summary>
    /// A status shown along a track: whether it is the on-state, its text, colour and images, the
    /// pieces of the track it covers and their totals.
    /// </summary>
    [Serializable]
    public class TrackStatuses
    {
        public bool onState;
        public string description;
        public Color color;
        public string[] imageNames;
        public Alignment2D imageAlignment;
        public StatusPoint[] statuses;
        public TimeSpan totalDuration;
        public double totalDistance;

        public TrackStatuses(bool onState, string description, Color color, string[] imageNames, Alignment2D imageAlignment, StatusPoint[] statuses, TimeSpan totalDuration, double totalDistance)
        {
            this.onState = onState;
            this.description = description;
            this.color = color;
            this.imageNames = imageNames;
            this.imageAlignment = imageAlignment;
            this.statuses = statuses;
            this.totalDuration = totalDuration;
            this.totalDistance = totalDistance;
        }
    }
}
