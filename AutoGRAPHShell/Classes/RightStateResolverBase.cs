using System;
using System.Collections.Generic;
using AutoGRAPHShell.UI.SchemeUserRightsManager;
using ServerProtocol.Universal;

/// <summary>
/// What the rights editor's rules and panels hold to work out the state of a right for a tree object
/// (RightStateResolver is the one the shell uses).
/// </summary>
internal abstract class RightStateResolverBase
{
    /// <summary>The global rights of the object (and what it inherits) of the kind.</summary>
    public abstract IEnumerable<RightTreeItem> GetRightItems(TreeUgoObjectAdvBase treeObject, RightType rightType);

    /// <summary>The rights of the kind that bear on the object within a scheme.</summary>
    public abstract IEnumerable<RightTreeItem> GetRightItems(TreeUgoObjectAdvBase treeObject, RightType rightType, Guid schemeId);

    /// <summary>The rights of the kind that bear on the object for one holder (section) of a scheme.</summary>
    public abstract IEnumerable<RightTreeItem> GetRights(TreeUgoObjectAdvBase treeObject, RightType rightType, Guid schemeId, Guid holderId);

    public IEnumerable<RightTreeItem> GetSchemeRights(TreeUgoObjectAdvBase treeObject, RightType rightType, Guid schemeId)
        => GetRightItems(treeObject, rightType, schemeId);

    public IEnumerable<RightTreeItem> GetSchemeRights(TreeUgoObjectAdvBase treeObject, RightType rightType, Guid schemeId, Guid holderId)
        => GetRights(treeObject, rightType, schemeId, holderId);

    /// <summary>The state the rights give together.</summary>
    public abstract RightStateAdvanced GetEffectiveRightState(IEnumerable<RightTreeItem> rights);

    public RightStateAdvanced GetEffectiveRightState(TreeUgoObjectAdvBase treeObject, RightType rightType)
        => GetEffectiveRightState(GetRightItems(treeObject, rightType));

    public RightStateAdvanced GetEffectiveRightState(TreeUgoObjectAdvBase treeObject, RightType rightType, Guid schemeId)
        => GetEffectiveRightState(GetRightItems(treeObject, rightType, schemeId));

    public RightStateAdvanced GetRight(TreeUgoObjectAdvBase treeObject, RightType rightType, Guid schemeId)
        => GetEffectiveRightState(treeObject, rightType, schemeId);

    public RightStateAdvanced GetRightState(TreeUgoObjectAdvBase treeObject, RightType rightType, Guid schemeId, Guid holderId)
        => GetEffectiveRightState(GetRights(treeObject, rightType, schemeId, holderId));
}
