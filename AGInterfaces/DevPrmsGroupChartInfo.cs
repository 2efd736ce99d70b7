using System;

namespace AGInterfaces
{
    /// <summary>
    /// Group of parameters shown as graphs.
    /// </summary>
    [Serializable]
    public class DevPrmsGroupChartInfo
    {
        public string name;
        public string caption;
        public string description;
        /// <summary>
        /// Parameters of the group; a DevPrmChartInfo (a single parameter) leaves it null.
        /// </summary>
        public DevPrmChartInfo[] devPrmInfoArray;
    }
}
