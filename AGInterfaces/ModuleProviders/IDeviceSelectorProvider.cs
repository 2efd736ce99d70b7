using System;

namespace AGInterfaces.ModuleProviders
{
    /// <summary>
    /// Non-UI part of the device selector provider.
    /// </summary>
    public interface IDeviceSelectorProvider : IModuleProvider
    {
        /// <summary>
        /// The sources changed; senderGuid names the module that caused it.
        /// </summary>
        void InvalidSources(SourceChangeType changeType, Guid senderGuid);

        /// <summary>The routes of the device, from the device data handler the selector links to.</summary>
        DevPrmsRouteInfo[] GetDevPrmsRouteInfoArray(Guid guid);

        /// <summary>The tabular columns of the arrays from record startPos to endPos, from the device data handler the selector links to.</summary>
        Array[] GetStageArray(int startPos, int endPos, DataArrays arrays, bool findUsingValues);
    }
}
