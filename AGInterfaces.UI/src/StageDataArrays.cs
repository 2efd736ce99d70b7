/*
 * Collects, for one device parameter, the arrays a stage works with. Value arrays, filter and
 * video status arrays and address options come from DataArrays. The on-status array is chosen by
 * how the parameter defines its statuses, and the off-status array comes from the parameter. Stage
 * info is taken over from an existing StageArrays.
 */
using System.Collections.Generic;
using AGInterfaces;

namespace AGInterfaces.UI
{
    public sealed class StageDataArrays : StageArrays
    {
        public SortedDictionary<string, global::AGInterfaces.DevSwitchPrmStatusInfo[]> valArrays;
        public global::AGInterfaces.DevSwitchPrmStatusInfo[] gfArray;
        public global::AGInterfaces.DevSwitchPrmStatusInfo[] dvArray;
        public global::AGInterfaces.DevSwitchPrmStatusInfo[] onStatusesInfo;
        public global::AGInterfaces.DevSwitchPrmStatusInfo[] offStatusInfo;
        public AddressDisplayPriority addrDisplayPriority;
        public bool addDistanceToAddress;

        public StageDataArrays(DevPrmInfo prmInfo, DataArrays arrays, StageArrays stageArrays) : base()
        {
            // With null arrays, the value, filter and video arrays stay null and the address
            // options keep their defaults.
            if (arrays != null)
            {
                valArrays = arrays.valArrays;
                gfArray = arrays.computeInfo.initInfo.gfArray;
                dvArray = arrays.computeInfo.initInfo.dvArray;
                addrDisplayPriority = arrays.computeInfo.addrDisplayPriority;
                addDistanceToAddress = arrays.computeInfo.addDistanceToAddress;
            }
            // Picks where on-statuses come from; a kind not listed here leaves onStatusesInfo
            // null.
            switch (prmInfo.onStatusesDefined)
            {
                case StatusesDefinedType.Defined:
                    onStatusesInfo = prmInfo.onStatusesInfo;
                    break;
                case StatusesDefinedType.ByPrmStatuses:
                case StatusesDefinedType.ByRealTimePrmStatuses:
                case StatusesDefinedType.ByDataCountPrmStatuses:
                case StatusesDefinedType.ByStorageIdPrmStatuses:
                case StatusesDefinedType.ByPrevStagePrmStatuses:
                case StatusesDefinedType.ByPrevStageRealTimePrmStatuses:
                case StatusesDefinedType.ByPrevStageDataCountPrmStatuses:
                case StatusesDefinedType.ByPrevStageStorageIdPrmStatuses:
                    // When valArrays is set, the key is the group's name, so prmInfo must be a
                    // DevPrmsGroupInfo or the cast throws; a missing name sets onStatusesInfo to
                    // null.
                    if (valArrays != null)
                        valArrays.TryGetValue(((DevPrmsGroupInfo)prmInfo).name, out onStatusesInfo);
                    break;
                case StatusesDefinedType.ByDataFilterStatuses:
                    onStatusesInfo = gfArray;
                    break;
                case StatusesDefinedType.ByVideoAnalysisStatuses:
                    onStatusesInfo = dvArray;
                    break;
            }
            offStatusInfo = prmInfo.offStatusInfo;

            //добавление информацию по стадии
            if (stageArrays != null)
            {
                // Without stageArrays, stagesInfoArray and stage keep whatever the base
                // constructor left.
                stagesInfoArray = stageArrays.stagesInfoArray;
                stage = stageArrays.stage;
            }
        }
    }
}
