/*
 * Rule for a right stored in an object's global rights. Right items and the effective state come
 * from the resolver with no scope, and applying the rule cycles the value kept in GlobalRights.
 * NoOpRightRule reuses the same reads, but its TryApply always returns false and changes nothing.
 */
using System.Collections.Generic;
using AutoGRAPHShell.UI.SchemeUserRightsManager;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Version5.SchemeItems;

/// <summary>
/// Разграничивает доступ к глобальному праву объекта
/// </summary>
internal class GlobalRightRule : RightRuleBase
{
    public GlobalRightRule(RightStateResolverBase provider, TreeUgoObjectAdvBase treeObject, RightType rightType)
        :base(provider, treeObject, rightType)
    {
    }

    public override IEnumerable<RightTreeItem> GetRights()
    {
        return Provider.GetRightItems(TreeObject, RightType);
    }

    public override RightStateAdvanced GetRightState()
    {
        return Provider.GetEffectiveRightState(TreeObject, RightType);
    }

    protected override bool IsBlocked()
    {
        // TryApply calls ApplyRight only when this returns true. Here that means the effective
        // state does not carry the Deny and Allow flags together; when both are set, the right is
        // left unchanged.
        RightStateAdvanced globalEffectiveState = Provider.GetEffectiveRightState(TreeObject, RightType);

        if (globalEffectiveState.HasFlag(RightStateAdvanced.Deny) &&
            globalEffectiveState.HasFlag(RightStateAdvanced.Allow))
            return false;

        return true;
    }

    protected override void ApplyRight()
    {
        // The raw value read from GlobalRights is cycled, not the effective state. For example,
        // Undefined becomes Deny.
        RightStateAdvanced newState = CycleRightState(SchemeItemRightsHolderImplements.May(TreeObject.GlobalRights, RightType));
        SchemeItemRightsHolderImplements.SetRight(TreeObject.GlobalRights, RightType, newState);
    }
}

/// <summary>
/// Правило, которое никогда не изменяет право
/// </summary>
internal class NoOpRightRule : GlobalRightRule
{
    public NoOpRightRule(RightStateResolverBase provider, TreeUgoObjectAdvBase treeObject, RightType rightType)
        : base(provider, treeObject, rightType)
    {
    }

    protected override bool IsBlocked()
    {
        // Returning false makes TryApply stop before the empty ApplyRight.
        return false;
    }

    protected override void ApplyRight()
    {
    }
}
