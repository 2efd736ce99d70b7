using System;
using System.Collections.Generic;

namespace AutoGRAPHMonitor.UI
{
    /// <summary>The monitoring is starting.</summary>
    public delegate void StartingHandler();

    /// <summary>The monitoring's state changed.</summary>
    public delegate void StateChangedHandler(bool state);

    /// <summary>A rule fired on a device: the message made for it.</summary>
    public delegate void NotifiedHandler(ItemContainer container, RuleContainer rule, NotifyInfo info, PreparedMessage message);

    /// <summary>Fills the devices to watch (by serial) and the elements they are; gives the serials.</summary>
    public delegate HashSet<int> DeviceFilter(Dictionary<int, ItemContainer> targetContainers, Dictionary<Guid, ElementItem> targetItems);
}
