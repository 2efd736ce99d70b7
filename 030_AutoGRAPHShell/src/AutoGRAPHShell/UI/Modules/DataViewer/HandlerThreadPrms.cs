/*
 * Gathers the shell provider, source and online info, device identifiers, source type, entry limit
 * and change flags into one mutable object of public fields, with a DataArrays instance created up
 * front.
 */
using AGInterfaces;
using AGInterfaces.UI;
using System;

namespace AutoGRAPHShell.UI.Modules.DataViewer
{
    public sealed class HandlerThreadPrms
    {
        // Assignable Variables
        #region **************************************************

        public IAutoGRAPHShell shellProvider;
        public SourceModuleInfo sourceModuleInfo;
        public OnlineInfo currOnlineInfo;
        public bool viewSettingsChanged;
        public bool computeSettingsChanged;
        public Guid tsDeviceGuid;
        public SourceInfo tsSourceInfo;
        public Guid dsDeviceGuid;
        public SourceType sourceType;
        public int entriesLimit;
        /// <summary>
        /// The constructor does not set reportTimeSpan or modified, so they keep their default
        /// values until a caller assigns them.
        /// </summary>
        public ReportTimeSpan reportTimeSpan;
        public bool modified;
        /// <summary>
        /// Created at declaration and never replaced by the constructor, so arrays is non-null for
        /// each new instance.
        /// </summary>
        public DataArrays arrays = new DataArrays();

        public HandlerThreadPrms(IAutoGRAPHShell shellProvider, SourceModuleInfo sourceModuleInfo, OnlineInfo currOnlineInfo, bool computeSettingsChanged, Guid tsDeviceGuid, SourceInfo tsSourceInfo, Guid dsDeviceGuid, SourceType sourceType, int entriesLimit)
        {
            this.shellProvider = shellProvider;
            // viewSettingsChanged always starts false, unlike computeSettingsChanged, which the
            // caller supplies.
            viewSettingsChanged = false;
            this.sourceModuleInfo = sourceModuleInfo;
            this.currOnlineInfo = currOnlineInfo;
            this.computeSettingsChanged = computeSettingsChanged;
            this.tsDeviceGuid = tsDeviceGuid;
            this.tsSourceInfo = tsSourceInfo;
            this.dsDeviceGuid = dsDeviceGuid;
            this.sourceType = sourceType;
            this.entriesLimit = entriesLimit;
        }
        #endregion
    }
}
