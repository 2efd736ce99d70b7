/*
 * Holds a device handler module's state: the shell, enabled, verbose and paused flags, two sync
 * schedules, and a new dictionary of handler online info built in the constructor. The constructor
 * leaves IsPaused false and both schedules null until a caller assigns them.
 */
using System;
using System.Collections.Generic;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using AGInterfaces;

internal sealed class DeviceHandlerSnapshot
{
  public IAutoGRAPHShell Shell;
  public Dictionary<Guid, HandlerOnlineInfo> HandlerStates;
  public bool IsEnabled;
  public bool IsVerbose;
  public bool IsPaused;
  public SyncSchedule PrimarySchedule;
  public SyncSchedule FallbackSchedule;

  public DeviceHandlerSnapshot(IAutoGRAPHShell shell, System.Collections.Generic.Dictionary<System.Guid, HandlerOnlineInfo> handlerStates, bool isEnabled, bool isVerbose)
  {
    Shell = shell;
    HandlerStates = new Dictionary<Guid, HandlerOnlineInfo>();
    // A null handlerStates throws here. Adding the entries to a new dictionary keeps later key
    // changes in the source out of the snapshot.
    foreach (KeyValuePair<Guid, HandlerOnlineInfo> entry in handlerStates)
    {
      // Each value goes through the HandlerOnlineInfo constructor that takes an existing instance,
      // rather than being stored as is.
      HandlerStates.Add(entry.Key, new AutoGRAPHShell.Modules.DeviceDataHandler.HandlerOnlineInfo(entry.Value));
    }
    
    IsEnabled = isEnabled;
    IsVerbose = isVerbose;
  }
}

internal sealed class SyncSchedule
{
  public int RetryCount;
  public TimeSpan Interval;
  public TimeSpan Timeout;

  public SyncSchedule(int retryCount, TimeSpan interval, TimeSpan timeout)
  {
    RetryCount = retryCount;
    Timeout = timeout;
    Interval = interval;
  }
}
