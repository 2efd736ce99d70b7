/*
 * Declares a single notice that sources have changed, along with the guid of the sender.
 */
using System;

namespace AGInterfaces.UI.ModuleProviders
{
    public interface IGeofenceSelectorProvider
    {
        void InvalidSources(SourceChangeType changeType, Guid senderGuid);
    }
}
