/*
 * Carries five sets of Guid identifiers (devices, geofences, drivers, implements, tasks) as an
 * EventArgs payload; the constructor stores each array and a matching get-only property returns it
 * unchanged.
 */
using System;

namespace AutoGRAPHShell.UI.PartialExportScheme
{
  public class PartialExportEventArgs : EventArgs
  {
    /// <summary>
    /// Readonly fixes which array is held, not its contents.
    /// </summary>
    private readonly Guid[] devices;
    private readonly Guid[] geofences;
    private readonly Guid[] drivers;
    private readonly Guid[] implements;
    private readonly Guid[] tasks;

    public Guid[] Devices
    {
      get
      {
        return devices;
      }
    }

    public Guid[] Geofences
    {
      get
      {
        return geofences;
      }
    }

    public Guid[] Drivers
    {
      get
      {
        return drivers;
      }
    }

    public Guid[] Implements
    {
      get
      {
        return implements;
      }
    }

    public Guid[] Tasks
    {
      get
      {
        return tasks;
      }
    }

    /// <summary>
    /// Arrays are kept by reference without copying or null checks, so a null argument comes back
    /// as null and later element edits by the caller show through the properties.
    /// </summary>
    public PartialExportEventArgs(Guid[] devices, Guid[] geofences, Guid[] drivers, Guid[] implements, Guid[] tasks)
    {
      this.implements = implements;
      this.devices = devices;
      this.geofences = geofences;
      this.drivers = drivers;
      this.tasks = tasks;
    }
  }
}
