/*
 * Base for rules that read and toggle one right of a tree component. TryGrant is the only public
 * entry point for a change. It refuses read-only components, then asks the subclass through
 * CanGrant whether the current state allows a change. Only after both checks does it call
 * ApplyRightChange, which in the rotating subclasses uses CycleState.
 */
using AutoGRAPHShell.UI.SchemeUserRightsManager;
using ServerProtocol.Universal;
using System;
using System.Collections.Generic;

/// <summary>
/// Базовое правило изменения права компонента
/// </summary>
internal abstract class RightsRuleBase : IRightEntry
{
    public abstract IEnumerable<RightStateEntry> EnumerateRights();
    public abstract RightStateAdvanced GetAdvancedState();
    protected abstract bool CanGrant();
    protected abstract void ApplyRightChange();

    protected RightsContext DataSource { get; }
    public TreeUgoObjectAdvBase TreeObject { get; }
    public RightType Right { get; }

    protected RightsRuleBase(RightsContext dataSource, TreeUgoObjectAdvBase treeObject, RightType right)
    {
        // Both the context and the component are required; the right value is not checked.
        if (dataSource == null)
            throw new ArgumentNullException(StringResolver.Decode("", 60914));
        if (treeObject == null)
            throw new ArgumentNullException(StringResolver.Decode("", 58302));
        DataSource = dataSource;
        TreeObject = treeObject;
        Right = right;
    }

    /// <summary>
    /// Переключает право, если компонент доступен для изменения
    /// </summary>
    public bool TryGrant()
    {
        if (TreeObject.ReadOnly || !CanGrant())
            return false;
        ApplyRightChange();
        return true;
    }

    /// <summary>
    /// Следующее состояние права по кругу
    /// </summary>
    protected static RightStateAdvanced CycleState(RightStateAdvanced state)
    {
        // Rotates Can to MayBe, MayBe to Cannot and Cannot back to Can. Any other value, such as a
        // combination of flags, restarts at Can.
        switch (state)
        {
            case RightStateAdvanced.Can:
                return RightStateAdvanced.MayBe;
            case RightStateAdvanced.MayBe:
                return RightStateAdvanced.Cannot;
            case RightStateAdvanced.Cannot:
                return RightStateAdvanced.Can;
            default:
                return RightStateAdvanced.Can;
        }
    }
}
