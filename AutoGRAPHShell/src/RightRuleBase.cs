/*
 * Base for rules that change one right of one tree object. A subclass supplies how right items and
 * the effective state are read, when a change may go ahead and how it is written; TryApply runs
 * these steps in order. The provider and the tree object are checked for null once, here.
 */
using System;
using System.Collections.Generic;
using AutoGRAPHShell.UI.SchemeUserRightsManager;
using ServerProtocol.Universal;

/// <summary>
/// Базовое правило изменения права объекта
/// </summary>
internal abstract partial class RightRuleBase : IRightItem
{
    protected RightRuleBase(RightStateResolverBase provider, TreeUgoObjectAdvBase treeObject, RightType rightType)
    {
        if (provider == null)
            throw new ArgumentNullException(nameof(provider));
        if (treeObject == null)
            throw new ArgumentNullException(nameof(treeObject));

        this.Provider = provider;
        this.TreeObject = treeObject;
        this.RightType = rightType;
    }

    protected RightStateResolverBase Provider { get; private set; }

    public TreeUgoObjectAdvBase TreeObject { get; private set; }

    public RightType RightType { get; private set; }

    public abstract IEnumerable<RightTreeItem> GetRights();

    public abstract RightStateAdvanced GetRightState();

    protected abstract bool IsBlocked();

    protected abstract void ApplyRight();

    public bool TryApply()
    {
        // Read-only objects are turned away first, so IsBlocked and ApplyRight never run for them.
        // A false result means nothing was changed.
        if (TreeObject.ReadOnly)
            return false;

        if (!IsBlocked())
            return false;

        ApplyRight();
        return true;
    }

    protected static RightStateAdvanced CycleRightState(RightStateAdvanced state)
    {
        switch (state)
        {
            case RightStateAdvanced.Allow:
                return RightStateAdvanced.Undefined;
            case RightStateAdvanced.Undefined:
                return RightStateAdvanced.Deny;
            default:
                // Every value other than Allow and Undefined goes back to Allow, including Deny
                // and any combination of flags. This gives the cycle Allow, then Undefined, then
                // Deny, then Allow.
                return RightStateAdvanced.Allow;
        }
    }
}
