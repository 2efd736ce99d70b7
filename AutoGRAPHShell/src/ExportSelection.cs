/*
 * Bundles five lists of Guid identifiers for an export, each exposed through a get-only property,
 * together with three status flags.
 */
using System;
using System.Collections.Generic;

internal class ExportSelection
{
  private readonly IList<Guid> devices;
  private readonly IList<Guid> geofences;
  private readonly IList<Guid> drivers;
  private readonly IList<Guid> implements;
  private readonly IList<Guid> tasks;
  /// <summary>
  /// These three flags are initialised to true and no member assigns them, so every instance
  /// reports true for IsActive, IsReady and IsComplete.
  /// </summary>
  private readonly bool isActive = true;
  private readonly bool isReady = true;
  private readonly bool isComplete = true;

  public bool IsActive
  {
    get
    {
      return this.isActive;
    }
  }

  public bool IsReady
  {
    get
    {
      return this.isReady;
    }
  }

  public bool IsComplete
  {
    get
    {
      return this.isComplete;
    }
  }

  public IList<Guid> DeviceIds
  {
    get
    {
      return this.devices;
    }
  }

  public IList<Guid> GeofenceIds
  {
    get
    {
      return this.geofences;
    }
  }

  public IList<Guid> DriverIds
  {
    get
    {
      return this.drivers;
    }
  }

  public IList<Guid> ImplementIds
  {
    get
    {
      return this.implements;
    }
  }

  public IList<Guid> TaskIds
  {
    get
    {
      return this.tasks;
    }
  }

  /// <summary>
  /// Keeps the caller's lists themselves rather than copies; since IList is mutable, items added or
  /// removed through either the caller's reference or an Id property are seen by both, and null
  /// lists are stored and returned as null.
  /// </summary>
  public ExportSelection(IList<Guid> devices, IList<Guid> geofences, IList<Guid> drivers, IList<Guid> implements, IList<Guid> tasks)
  {
    this.devices = devices;
    this.geofences = geofences;
    this.drivers = drivers;
    this.implements = implements;
    this.tasks = tasks;
  }
}
