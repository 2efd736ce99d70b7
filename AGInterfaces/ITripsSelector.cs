using System;
using System.Reflection;

namespace AGInterfaces
{
    /// <summary>
    /// Module that selects trips and plays them. The UI layer adds its calls in AGInterfaces.UI.
    /// </summary>
    [Obfuscation(Exclude = true)]
    public interface ITripsSelector : IAutoGRAPHModule
    {
        /// <summary>The sources changed: the selector reads its trips again (senderGuid names the module that changed them).</summary>
        void InvalidSources(IAutoGRAPHShell shellProvider, SourceChangeType changeType, Guid senderGuid);
    }
}
