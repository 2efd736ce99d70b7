using System;
using System.Reflection;

namespace AGInterfaces
{
    /// <summary>
    /// Module that shows data of the current sources; told when the sources change.
    /// </summary>
    [Obfuscation(Exclude = true)]
    public interface IViewer : IAutoGRAPHModule
    {
        /// <summary>
        /// The sources of the data changed; senderGuid names the module that caused it.
        /// </summary>
        void InvalidSources(IAutoGRAPHShell shellProvider, SourceChangeType changeType, Guid senderGuid);
    }
}
