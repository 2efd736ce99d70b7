/*
 * Holds the parameters a trips-selector handler works with: the full constructor fills every field
 * except arrays and modified, and CopyPrms moves the selection-related values from one instance
 * onto another. Callers read and write the public fields directly.
 */
using System;
using AGInterfaces;
using AGInterfaces.UI;

namespace AutoGRAPHShell.UI.Modules.TripsSelector
{
    public class HandlerThreadPrms
    {
        public IAutoGRAPHShell shellProvider;
        public Guid mainSelectorModuleGuid;
        public MultiTripInfo currMultiTripInfo;
        /// <summary>
        /// Created with each instance, whichever constructor is used; CopyPrms does not touch it,
        /// so a destination keeps its own arrays.
        /// </summary>
        public DataArrays arrays = new DataArrays();
        public bool viewSettingsChanged;
        public int updateDevicesChangedCounter;
        public int computeSettingsChangedCounter;
        public int canStartPlayingCounter;

        public Guid deviceGuid;
        public SourceInfo sourceInfo;
        public ReportTimeSpan reportTimeSpan;
        public int splittersIndex;        
        public bool[] splitTripsArray;
        public Guid[] slaveGuidsArray;
        public Guid[] areaGuidsArray;
        public bool areaMode;


        /// <summary>
        /// Neither constructor nor CopyPrms sets this flag, so it starts false.
        /// </summary>
        public bool modified;


        #region Constructors 

        /// <summary>
        /// Leaves every field at its default except arrays, for callers that fill the object
        /// afterwards, such as a CopyPrms destination.
        /// </summary>
        public HandlerThreadPrms()
        {
        }

        public HandlerThreadPrms(IAutoGRAPHShell shellProvider, Guid mainSelectorModuleGuid, MultiTripInfo currMultiTripInfo, int updateDevicesChangedCounter, int computeSettingsChangedCounter, int canStartPlayingCounter, Guid deviceGuid, SourceInfo sourceInfo, ReportTimeSpan reportTimeSpan, int splittersIndex, bool[] splitTripsArray, Guid[] slaveGuids, Guid[] areaGuids, bool areaMode)
        {
            this.shellProvider = shellProvider;
            this.mainSelectorModuleGuid = mainSelectorModuleGuid;
            this.currMultiTripInfo = currMultiTripInfo;
            this.updateDevicesChangedCounter = updateDevicesChangedCounter;
            this.computeSettingsChangedCounter = computeSettingsChangedCounter;
            this.canStartPlayingCounter = canStartPlayingCounter;
            this.deviceGuid = deviceGuid;
            this.sourceInfo = sourceInfo;
            this.reportTimeSpan = reportTimeSpan;
            this.splittersIndex = splittersIndex;
            this.splitTripsArray = splitTripsArray;
            // The slave and area arrays are stored as passed in, so this instance shares them with
            // the caller.
            slaveGuidsArray = slaveGuids;
            areaGuidsArray = areaGuids;
            this.areaMode = areaMode;
            viewSettingsChanged = false;
        }
        #endregion

        /// <summary>
        /// Leaves the three counters, shellProvider, arrays and modified on destination as they
        /// were. Array fields are assigned by reference, so afterwards both instances share the
        /// same bool and Guid arrays, and an element changed through one is seen through the other.
        /// </summary>
        public static void CopyPrms(HandlerThreadPrms source, HandlerThreadPrms destination)
        {
            destination.mainSelectorModuleGuid = source.mainSelectorModuleGuid;
            destination.currMultiTripInfo = source.currMultiTripInfo;
            destination.deviceGuid = source.deviceGuid;
            destination.slaveGuidsArray = source.slaveGuidsArray;
            destination.areaGuidsArray = source.areaGuidsArray;
            destination.areaMode = source.areaMode;
            destination.viewSettingsChanged = source.viewSettingsChanged;
            destination.reportTimeSpan = source.reportTimeSpan;
            destination.splitTripsArray = source.splitTripsArray;
            destination.sourceInfo = source.sourceInfo;
            destination.splittersIndex = source.splittersIndex;
        }
    }
}
