using System;
using System.Reflection;

namespace AGInterfaces
{
    /// <summary>
    /// Player that moves all viewers to the same time. The UI layer adds its calls in AGInterfaces.UI.
    /// </summary>
    [Obfuscation(Exclude = true)]
    public interface IViewersPlayer : IAutoGRAPHModule
    {
        /// <summary>The sources of the viewers changed (the trips selector senderTSGuid changed them): the player follows.</summary>
        void InvalidSources(IAutoGRAPHShell shellProvider, SourceChangeType changeType, Guid senderTSGuid, bool playerSync, bool posAlreadyRestored, bool canPlay);
    }
}
