using System;
using System.Collections.Generic;

namespace AGInterfaces
{
    /// <summary>
    /// Calculated arrays of one device and source: values by parameter, and how they were
    /// calculated.
    /// </summary>
    public class DataArrays
    {
        /// <summary>
        /// Statuses of each parameter, by parameter name.
        /// </summary>
        public SortedDictionary<string, DevSwitchPrmStatusInfo[]> valArrays;
        public ComputeInfo computeInfo;

        public DataArrays()
        {
        }
    }
}
