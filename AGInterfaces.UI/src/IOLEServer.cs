/*
 * Declares an OLE server module that exposes its shell and element type and is told when sources
 * change.
 */
using System.Reflection;

namespace AGInterfaces.UI
{
    [Obfuscation(Exclude = true)]
    public interface IOLEServer : IAutoGRAPHModule
    {
        void InvalidSources(IAutoGRAPHShell shellProvider, SourceChangeType changeType);
        IAutoGRAPHShell ShellProvider { get; }
        ElementType Element { get; }
    }
}
