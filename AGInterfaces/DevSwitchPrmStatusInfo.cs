using System;
using System.Collections.Generic;

namespace AGInterfaces
{
    /// <summary>
    /// One status of a switch parameter: its text, colour, how it is defined, the condition on
    /// the value (oper and value) and its images with their hues.
    /// </summary>
    [Serializable]
    public class DevSwitchPrmStatusInfo
    {
        public string description;
        public int color;
        public StatusesDefinedType statusType;
        public Operator oper;
        public double value;
        public string[] imageNames;
        public int[] imageHues;
        /// <summary>The elements the status stands for (a geofence, driver, implement, task, ...; up to four, the rest empty).</summary>
        public Quadro<Guid> ID;

        /// <summary>
        /// Status with a condition and one image.
        /// </summary>
        public DevSwitchPrmStatusInfo(string description, int color, StatusesDefinedType statusType, Operator oper, double value, string imageName, int imageHue)
            : this(description, color, statusType)
        {
            this.oper = oper;
            this.value = value;
            imageNames = new[] { imageName };
            imageHues = new[] { imageHue };
        }

        /// <summary>
        /// Status with several images; null lists leave no images.
        /// </summary>
        public DevSwitchPrmStatusInfo(string description, int color, StatusesDefinedType statusType, List<string> imageNames, List<int> imageHues)
            : this(description, color, statusType)
        {
            this.imageNames = imageNames?.ToArray();
            this.imageHues = imageHues?.ToArray();
        }

        public DevSwitchPrmStatusInfo(string description, int color, StatusesDefinedType statusType)
        {
            this.description = description;
            this.color = color;
            this.statusType = statusType;
        }
    }
}
