using System;

namespace AGInterfaces
{
    /// <summary>
    /// Data of one graph: the values along the abscissa and the ordinate.
    /// </summary>
    public class GraphArrays
    {
        /// <summary>
        /// Abscissa values: DateTime[] for time, double[] for distance.
        /// </summary>
        public Array absciss;
        /// <summary>
        /// Ordinate values in the parameter's own type (double[], TimeSpan[], bool[], ...).
        /// </summary>
        public Array ordinate;
        public DateTime[] udt;
        public TimeZoneInfo timeZoneInfo;
        /// <summary>
        /// Status index of each value (null when the parameter has no statuses).
        /// </summary>
        public int[] statuses;
        /// <summary>
        /// How each value came about.
        /// </summary>
        public ValueUpdateType[] updates;
        /// <summary>
        /// Caption of each value's stage, or null.
        /// </summary>
        public string[] captions;
    }
}
