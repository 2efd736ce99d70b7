using System;
using System.Collections.Generic;
using System.Reflection;

namespace AGInterfaces
{
    /// <summary>
    /// Module that gives access to the devices (online or offline).
    /// </summary>
    [Obfuscation(Exclude = true)]
    public interface IDeviceProvider : IAutoGRAPHModule
    {
        /// <summary>
        /// Guids of the devices data are being received from.
        /// </summary>
        HashSet<Guid> GetReceivingArray(IAutoGRAPHShell shellProvider);

        /// <summary>
        /// Access of the user to the devices.
        /// </summary>
        IDeviceAccessInfo GetDevAccessInfo(IAutoGRAPHShell shellProvider);

        /// <summary>
        /// The sources changed; senderGuid names the module that caused it.
        /// </summary>
        void InvalidSources(IAutoGRAPHShell shellProvider, SourceChangeType changeType, Guid senderGuid);
    }
}
