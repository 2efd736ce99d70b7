using System;
using System.Collections.Generic;
using AutoGRAPHShell.UI.SchemeUserRightsManager;
using ServerProtocol.Universal;

/// <summary>
/// The resolver's own names (ResolveRights, ResolveState) under the names the rules and panels call.
/// </summary>
internal partial class RightStateResolver
{
    public override IEnumerable<RightTreeItem> GetRightItems(TreeUgoObjectAdvBase treeObject, RightType rightType)
        => ResolveRights(treeObject, rightType);

    public override IEnumerable<RightTreeItem> GetRightItems(TreeUgoObjectAdvBase treeObject, RightType rightType, Guid schemeId)
        => ResolveRights(treeObject, rightType, schemeId);

    public override IEnumerable<RightTreeItem> GetRights(TreeUgoObjectAdvBase treeObject, RightType rightType, Guid schemeId, Guid holderId)
        => ResolveRights(treeObject, rightType, schemeId, holderId);

    public override RightStateAdvanced GetEffectiveRightState(IEnumerable<RightTreeItem> rights)
        => ResolveState(rights);
}
