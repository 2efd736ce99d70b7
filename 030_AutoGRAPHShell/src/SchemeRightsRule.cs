/*
 * Rule for a right held in the rights of one specific scheme, named by TargetId. Reads go to the
 * rights context with that id. CanGrant judges only entries tied to a component, and a change
 * rotates the right stored in the matching SchemeRoot of TreeObject.SchemeRights.
 */
using AutoGRAPHShell.UI.SchemeUserRightsManager;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Version5.SchemeItems;
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Правило для прав компонента в заданной схеме
/// </summary>
internal class SchemeRightsRule : RightsRuleBase
{
    public Guid TargetId { get; }

    public SchemeRightsRule(RightsContext dataSource, TreeUgoObjectAdvBase treeObject, RightType right, Guid targetId)
        : base(dataSource, treeObject, right)
    {
        // An empty id is rejected because every query and the scheme lookup depend on it.
        if (targetId == Guid.Empty)
            throw new ArgumentException(StringResolver.Decode("", 63327), StringResolver.Decode("", 60308));
        TargetId = targetId;
    }

    public override IEnumerable<RightStateEntry> EnumerateRights()
    {
        return DataSource.GetRightEntries(TreeObject, Right, TargetId);
    }

    public override RightStateAdvanced GetAdvancedState()
    {
        return DataSource.GetRightState(TreeObject, Right, TargetId);
    }

    protected override bool CanGrant()
    {
        List<RightStateEntry> entries = DataSource.GetRightEntries(TreeObject, Right, TargetId).ToList();
        // Walks backwards so that RemoveAt never shifts an index not yet visited. For entries A,
        // null, B, it keeps B, drops the null one and keeps A.
        for (int i = entries.Count - 1; i >= 0; i--)
        {
            if (entries[i].TreeObject == null)
                entries.RemoveAt(i);
        }

        RightStateAdvanced state = DataSource.GetRightState(entries);
        return (state & RightStateAdvanced.Cannot) == 0 || (state & RightStateAdvanced.Can) == 0;
    }

    protected override void ApplyRightChange()
    {
        SchemeRoot scheme;
        // The lookup result is not checked, so TargetId is expected to be present in SchemeRights.
        TreeObject.SchemeRights.TryGetValue(TargetId, out scheme);
        RightStateAdvanced newState = CycleState(SchemeItemRightsHolderImplements.May(scheme.Rights, Right));
        SchemeItemRightsHolderImplements.SetRight(scheme.Rights, Right, newState);
    }
}
