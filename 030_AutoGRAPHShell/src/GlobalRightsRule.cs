/*
 * Rule for a right held in a component's global rights rather than in a particular scheme. It
 * reads entries and the combined state from the rights context without a scheme id. When a change
 * is allowed, it rotates the right stored in TreeObject.GlobalRights.
 */
using AutoGRAPHShell.UI.SchemeUserRightsManager;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Version5.SchemeItems;
using System.Collections.Generic;

/// <summary>
/// Правило для глобальных прав компонента
/// </summary>
internal class GlobalRightsRule : RightsRuleBase
{
    public GlobalRightsRule(RightsContext dataSource, TreeUgoObjectAdvBase treeObject, RightType right)
        : base(dataSource, treeObject, right)
    {
    }

    public override IEnumerable<RightStateEntry> EnumerateRights()
    {
        return DataSource.GetRightEntries(TreeObject, Right);
    }

    public override RightStateAdvanced GetAdvancedState()
    {
        return DataSource.GetRightState(TreeObject, Right);
    }

    protected override bool CanGrant()
    {
        RightStateAdvanced state = DataSource.GetRightState(TreeObject, Right);
        // False only when the combined state carries both the Cannot and the Can bits at once; any
        // other value allows a change.
        return (state & RightStateAdvanced.Cannot) == 0 || (state & RightStateAdvanced.Can) == 0;
    }

    protected override void ApplyRightChange()
    {
        // Reads the current value from GlobalRights rather than from the context, so the cycle
        // starts from what this component itself stores.
        RightStateAdvanced newState = CycleState(SchemeItemRightsHolderImplements.May(TreeObject.GlobalRights, Right));
        SchemeItemRightsHolderImplements.SetRight(TreeObject.GlobalRights, Right, newState);
    }
}
