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
    }
}
