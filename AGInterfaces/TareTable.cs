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

        /// <summary>The table's output also depends on the supply voltage (points carry supplyVal).</summary>
        public bool dependsOnSupply { get; set; }

        public ApproximationType approximation { get; set; }

        /// <summary>The table's points, by input value.</summary>
        public System.Collections.Generic.SortedSet<TareTableItem> items { get; set; }

        /// <summary>What the table was last filled from automatically; null when it was filled by hand.</summary>
        public AutoTaringSettings AutoTaringSettings { get; set; }
    }
}
