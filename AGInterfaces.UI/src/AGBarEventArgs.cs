/*
 * Event data for bar item events, carrying the shell and module the raising item held.
 */
using System;

namespace AGInterfaces.UI;

public class AGBarEventArgs : EventArgs
{
    public IAutoGRAPHShell ShellProvider { get; }
    public IAutoGRAPHModule Module { get; }

    public AGBarEventArgs(IAutoGRAPHShell shellProvider, IAutoGRAPHModule module)
    {
        ShellProvider = shellProvider;
        Module = module;
    }
}
