using System;
using System.Drawing;

namespace AGInterfaces
{
    /// <summary>
    /// How an element is shown: its time zone, alias, work zone, cursor colour, blinking and
    /// images.
    /// </summary>
    public class ViewProperties
    {
        public TimeZoneInfo timeZoneInfo;
        public object alias;
        public string workZone;
        public double number;
        public bool blinking;
        public Color cursorColor;
        public ImageProperties[] images;

        public ViewProperties(TimeZoneInfo timeZoneInfo, object alias, string workZone, double number, bool blinking, Color cursorColor, ImageProperties[] images)
        {
            this.timeZoneInfo = timeZoneInfo;
            this.alias = alias;
            this.workZone = workZone;
            this.number = number;
            this.blinking = blinking;
            this.cursorColor = cursorColor;
            this.images = images;
        }
    }
}
