using System;
using System.Collections.Generic;

namespace AGInterfaces
{
    /// <summary>
    /// Latest data of a device from one source: last values and statuses, and the sources it was
    /// read from.
    /// </summary>
    public class OnlineInfo
    {
        public Guid GUID;
        public Guid dataBaseGuid;
        public SourceType sourceType;
        public BinFormatType binFormatType;
        public DateTime dateTime;
        public string path;
        public bool stationary;
        public FinalFields finalFields = new FinalFields();
        public SortedDictionary<string, object> finalParams;
        /// <summary>The final values by parameter creation index, one value each (the column after a parameter's value holds its ValueUpdateType flags).</summary>
        public Array[] final;
        public SortedDictionary<string, DevSwitchPrmStatusInfo> finalStatuses;
        public SourceInfo[] sourceInfoArray;
        /// <summary>The route files the trips were drawn with (trips selector).</summary>
        public SourceInfo[] routeInfoArray;
        /// <summary>The calculation ran out of memory; the processed areas could not be calculated.</summary>
        public bool outOfMemory;
        public bool areaCalcError;

        /// <summary>The data base module the data comes from, the kind of its source and when its data ends.</summary>
        public Guid moduleGuid => dataBaseGuid;
        public SourceType type => sourceType;
        public DateTime EndDate => finalFields.LastDT;
        /// <summary>The end of data that has none yet (still being received).</summary>
        public static readonly DateTime EmptyDate = default(DateTime);

        /// <summary>
        /// Ranges of the additional values of the final parameters, keyed "name:AddValueType" (by
        /// parameter name) and "alias:AddValueType" (by alias).
        /// </summary>
        public SortedDictionary<string, DevPrmAddStatusInfo> finalParamsAddInfo;
        public SortedDictionary<string, DevPrmAddStatusInfo> finalParamsAddInfoByAlias;
    }
}
