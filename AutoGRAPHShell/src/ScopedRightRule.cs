/*
 * Rule for a right limited to one scope id. Right items and the effective state are read from the
 * resolver with that id. The constructor refuses an empty id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoGRAPHShell.UI.SchemeUserRightsManager;
using ServerProtocol.Universal;

/// <summary>
/// Разграничивает доступ к праву в пределах отдельной области
/// </summary>
internal partial class ScopedRightRule : RightRuleBase
{
    public ScopedRightRule(RightStateResolverBase provider, TreeUgoObjectAdvBase treeObject, RightType rightType, Guid scopeId)
        : base(provider, treeObject, rightType)
    {
        if (scopeId == Guid.Empty)
            throw new ArgumentException("Scope id must not be empty", nameof(scopeId));

        this.ScopeId = scopeId;
    }

    public Guid ScopeId { get; private set; }

    public override IEnumerable<RightTreeItem> GetRights()
    {
        return Provider.GetRightItems(TreeObject, RightType, ScopeId);
    }

    public override RightStateAdvanced GetRightState()
    {
        return Provider.GetEffectiveRightState(TreeObject, RightType, ScopeId);
    }

    protected override bool IsBlocked()
    {
        // Items whose TreeObject is null are dropped before the state is computed, so this check
        // can differ from GetRightState. TryApply goes ahead only when the result does not hold
        // the Deny and Allow flags together.
        List<RightTreeItem> items = Provider.GetRightItems(TreeObject, RightType, ScopeId).ToList();
        items.RemoveAll(item => item.TreeObject == null);

        RightStateAdvanced effectiveState = Provider.GetEffectiveRightState(items);

        if (effectiveState.HasFlag(RightStateAdvanced.Deny) &&
            effectiveState.HasFlag(RightStateAdvanced.Allow))
            return false;

        return true;
    }
}
