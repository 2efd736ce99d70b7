/*
 * Holds five lists of Guid identifiers for devices, groups, users, roles and tags, plus three
 * flags, and exposes each through a get-only property.
 */
using System.Collections.Generic;

// ReSharper disable once CheckNamespace
internal class DeviceSyncState
{
    public bool IsEnabled
    {
        get { return isEnabled; }
    }

    public bool IsVisible
    {
        get { return isVisible; }
    }

    public bool IsReady
    {
        get { return isReady; }
    }

    public IList<System.Guid> DeviceIds
    {
        get { return deviceIds; }
    }

    public IList<System.Guid> GroupIds
    {
        get { return groupIds; }
    }

    public IList<System.Guid> UserIds
    {
        get { return userIds; }
    }

    public IList<System.Guid> RoleIds
    {
        get { return roleIds; }
    }

    public IList<System.Guid> TagIds
    {
        get { return tagIds; }
    }

    /// <summary>
    /// These flags are readonly and the constructor never sets them, so every instance reports true
    /// for all three.
    /// </summary>
    private readonly bool isEnabled = true;
    private readonly bool isVisible = true;
    private readonly bool isReady = true;
    /// <summary>
    /// Only the field references are readonly: each getter hands out the same list, so callers can
    /// still add or remove items.
    /// </summary>
    private readonly IList<System.Guid> deviceIds;
    private readonly IList<System.Guid> groupIds;
    private readonly IList<System.Guid> userIds;
    private readonly IList<System.Guid> roleIds;
    private readonly IList<System.Guid> tagIds;

    public DeviceSyncState(IList<System.Guid> deviceIds,
        IList<System.Guid> groupIds,
        IList<System.Guid> userIds,
        IList<System.Guid> roleIds,
        IList<System.Guid> tagIds)
    {
        // The lists are stored as passed, with no null checks or copying, so later changes to them
        // show through this object.
        this.deviceIds = deviceIds;
        this.groupIds = groupIds;
        this.roleIds = roleIds;
        this.userIds = userIds;
        this.tagIds = tagIds;
    }
}
