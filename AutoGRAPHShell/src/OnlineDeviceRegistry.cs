/*
 * Holds online-device state: the shell, a map of handler info keyed by Guid, three status flags
 * and two timer settings. The constructor fills all but IsReady and both timers.
 */
using System;
using System.Collections.Generic;
using AGInterfaces;
using AutoGRAPHShell.Modules.DeviceDataHandler;

internal sealed class OnlineDeviceRegistry
{
    public IAutoGRAPHShell Shell;

    public Dictionary<Guid, HandlerOnlineInfo> OnlineHandlers;

    public bool IsRunning;

    public bool IsEnabled;

    public bool IsReady;

    public TimerSettings PrimaryTimer;

    public TimerSettings SecondaryTimer;

    public OnlineDeviceRegistry(IAutoGRAPHShell shell, Dictionary<Guid, HandlerOnlineInfo> handlers, bool isRunning, bool isEnabled)
    {
        Shell = shell;
        // Each source entry gets a new HandlerOnlineInfo in a dictionary of its own, so adding or
        // removing entries in the caller's map leaves this one unchanged. Keys come from a
        // dictionary, so Add never meets a duplicate.
        OnlineHandlers = new Dictionary<Guid, HandlerOnlineInfo>();
        foreach (KeyValuePair<Guid, HandlerOnlineInfo> handler in handlers)
        {
            OnlineHandlers.Add(handler.Key, new HandlerOnlineInfo(handler.Value));
        }
        IsRunning = isRunning;
        IsEnabled = isEnabled;
    }
}
