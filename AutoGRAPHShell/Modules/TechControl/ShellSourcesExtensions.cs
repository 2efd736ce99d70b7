using System;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.TechControl
{
    /// <summary>
    /// The data sources of a device as the tech control reads them: those the shell's viewer provider lists.
    /// </summary>
    public static class ShellSourcesExtensions
    {
        public static SourceInfo[] GetSourcesInfo(this AGInterfaces.IAutoGRAPHShell shell, Guid guid)
        {
            return shell?.Viewer?.GetSourcesInfo(guid);
        }
    }
}
