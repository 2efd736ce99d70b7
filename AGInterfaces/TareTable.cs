using System;

namespace AGInterfaces
{
    /// <summary>
    /// Value of a registry property of type PropType.TareTable: the calibration table of a sensor
    /// (input values against output values). Edited as a whole and stored as a copy.
    /// </summary>
    [Serializable]
    public class TareTable
    {
        /// <summary>A copy of the table, so an edit of the copy leaves this one as it was.</summary>
        public TareTable Clone()
        {
            return (TareTable)MemberwiseClone();
        }
    }
}
