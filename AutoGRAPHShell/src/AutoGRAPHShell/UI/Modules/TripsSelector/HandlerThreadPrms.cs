/*
 * Holds the inputs for one trips computation (shell, selector, device, source, period, splitters,
 * slave and area lists) plus change counters, flags and a DataArrays buffer. The full constructor
 * fills the inputs and counters. CopyPrms moves only the inputs into an existing instance, so the
 * destination keeps its counters, flags and buffer.
 */
using AGInterfaces;
using AGInterfaces.UI;
using System;
using AutoGRAPHShell.Modules.TripsSelector;

namespace AutoGRAPHShell.UI.Modules.TripsSelector
{
    public class HandlerThreadPrms
    {
        public IAutoGRAPHShell shellProvider;

        public Guid mainSelectorModuleGuid;
        public MultiTripInfo currMultiTripInfo;

        /// <summary>
        /// These three counters are set only by the full constructor. CopyPrms leaves them as they
        /// are, so each instance keeps its own values.
        /// </summary>
        public int updateDevicesChangedCounter;
        public int computeSettingsChangedCounter;
        public int canStartPlayingCounter;
        /// <summary>
        /// Starts false and the full constructor sets it false again. CopyPrms never copies it.
        /// </summary>
        public bool viewSettingsChanged= false;

        public Guid deviceGuid;
        public SourceInfo sourceInfo;

        public ReportTimeSpan reportTimeSpan;

        public int splittersIndex;
        /// <summary>
        /// The arrays are stored by reference here and in CopyPrms, so instances filled from each
        /// other share the same array objects. A change to an element shows in all of them.
        /// </summary>
        public bool[] splitTripsArray;
        public Guid[] slaveGuidsArray;
        public Guid[] areaGuidsArray;
        public bool areaMode;
        /// <summary>
        /// No constructor or CopyPrms sets this, so it stays false until set from outside.
        /// </summary>
        public bool modified;

        /// <summary>
        /// Each instance gets its own buffer. Neither constructor nor CopyPrms replaces it.
        /// </summary>
        public DataArrays arrays= new DataArrays();
        /// <summary>
        /// Leaves every field except the buffer at its default value.
        /// </summary>
        public HandlerThreadPrms()
        {
        }

        public HandlerThreadPrms(IAutoGRAPHShell shellProvider, Guid mainSelectorModuleGuid, MultiTripInfo currMultiTripInfo,
             int updateDevicesChangedCounter, int computeSettingsChangedCounter, int canStartPlayingCounter,Guid deviceGuid,
              SourceInfo sourceInfo,  ReportTimeSpan reportTimeSpan,
              int splittersIndex, bool[] splitTripsArray, Guid[] slaveGuids, Guid[] areaGuids, bool areaMode)
        {
            this.shellProvider = shellProvider;

            this.mainSelectorModuleGuid = mainSelectorModuleGuid;
            this.currMultiTripInfo = currMultiTripInfo;

            this.updateDevicesChangedCounter = updateDevicesChangedCounter;
            this.computeSettingsChangedCounter = computeSettingsChangedCounter;
            this.canStartPlayingCounter = canStartPlayingCounter;
            this.viewSettingsChanged = false;

            this.deviceGuid = deviceGuid;
            this.sourceInfo = sourceInfo;

            this.reportTimeSpan = reportTimeSpan;

            this.splittersIndex = splittersIndex;
            this.splitTripsArray = splitTripsArray;
            this.slaveGuidsArray = slaveGuids;
            this.areaGuidsArray = areaGuids;
            this.areaMode = areaMode;
        }

        /// <summary>
        /// Copies what a computation was started for (shell, selector, device, source, period, splitters, slaves, areas,
        /// areas mode and the trips info) from source to destination; the counters and the arrays stay the destination's.
        /// </summary>
        public static void CopyPrms(HandlerThreadPrms source, HandlerThreadPrms destination)
        {
            // A null source or destination throws NullReferenceException here, before any field is
            // copied.
            destination.shellProvider = source.shellProvider;
            destination.mainSelectorModuleGuid = source.mainSelectorModuleGuid;
            destination.currMultiTripInfo = source.currMultiTripInfo;
            destination.deviceGuid = source.deviceGuid;
            destination.sourceInfo = source.sourceInfo;
            destination.reportTimeSpan = source.reportTimeSpan;
            destination.splittersIndex = source.splittersIndex;
            destination.splitTripsArray = source.splitTripsArray;
            destination.slaveGuidsArray = source.slaveGuidsArray;
            destination.areaGuidsArray = source.areaGuidsArray;
            destination.areaMode = source.areaMode;
        }
    }
}
