using System;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>
    /// How a device's tracks are coloured: the main track, and the online track with the condition
    /// that tells which part of the track is drawn as online.
    /// </summary>
    [Serializable]
    public class TrackColoringSettings : AGInterfaces.IAutoGRAPHSettings
    {
        public string[] Descriptions => null;

        public ColoringSettings mainTrackColoring = new ColoringSettings();

        public ConditionProps onlineTrack = new ConditionProps();

        public ColoringSettings onlineTrackColoring = new ColoringSettings();
    }
}
