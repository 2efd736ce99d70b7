using System;
using System.Drawing;

namespace AGInterfaces
{
    /// <summary>
    /// How an element is shown: its time zone, last online update, alias, work zone, cursor colour, blinking and
    /// images.
    /// </summary>
    public class ViewProperties
    {
        public TimeZoneInfo timeZoneInfo;
        /// <summary>The registry's LastOnlineUpdate value of the element.</summary>
        public object lastOnlineUpdate;
        public string alias;
        /// <summary>Radius of the element's work zone; 0 where it has none.</summary>
        public double workZone;
        public bool blinking;
        public Color cursorColor;
        public ImageProperties[] images;
        /// <summary>The element's number (its registration plate) as the registry keeps it; null where it has none.</summary>
        public object number;

        public ViewProperties(TimeZoneInfo timeZoneInfo, object lastOnlineUpdate, string alias, double workZone, bool blinking, Color cursorColor, ImageProperties[] images)
        {
            this.timeZoneInfo = timeZoneInfo;
            this.lastOnlineUpdate = lastOnlineUpdate;
            this.alias = alias;
            this.workZone = workZone;
            this.blinking = blinking;
            this.cursorColor = cursorColor;
            this.images = images;
        }
    }
}
