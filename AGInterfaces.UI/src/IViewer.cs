/*
 * Declares a viewer module that reports its current device group and geofence group and moves its
 * zero entry or current entry to a file position.
 */
using System;
using System.Reflection;

namespace AGInterfaces.UI
{
    [Obfuscation(Exclude = true)]
    public interface IViewer : IAutoGRAPHModule, AGInterfaces.IViewer
    {
        Guid GetCurrentGroupOrDevice(IAutoGRAPHShell shellProvider);

        Guid GetCurrentGroupOrGeoFence(IAutoGRAPHShell shellProvider);

        /// <summary>
        /// Takes the same arguments as SetCurrentEntry; the two methods differ only in which entry
        /// they move.
        /// </summary>
        void SetZeroEntry(IAutoGRAPHShell shellProvider, int fileID, DateTime udt, PositionType type, bool playerSync, bool canPassUpdates, ReportTimeSpanAndType skipTSandType);

        void SetCurrentEntry(IAutoGRAPHShell shellProvider, int fileID, DateTime udt, PositionType type, bool playerSync, bool canPassUpdates, ReportTimeSpanAndType skipTSandType);
    }
}
