/*
 * A per-holder scheme right that reads its rights and state through the resolver Provider. When
 * applied, it moves the holder node's right to the next state in the cycle.
 */
using System;
using System.Collections.Generic;

using AutoGRAPHShell.UI.SchemeUserRightsManager;

using ServerProtocol.Universal;
using ServerProtocol.Universal.Version5.SchemeItems;

/// <summary>
/// Право держателя с переключением состояния.
/// </summary>
internal class DefaultRightItem : HolderRightItem
{
	#region constructors
	public DefaultRightItem(RightStateResolverBase resolver, TreeUgoObjectAdvBase treeObject, RightType rightType, Guid itemId, Guid holderId)
		: base(resolver, treeObject, rightType, itemId, holderId)
	{
	}
	#endregion

	public override IEnumerable<RightTreeItem> GetRights()
	{
		return Provider.GetRights(TreeObject, RightType, ItemId, HolderId);
	}

	public override RightStateAdvanced GetRightState()
	{
		return Provider.GetRightState(TreeObject, RightType, ItemId, HolderId);
	}

	protected override bool IsBlocked()
	{
		// The right is unblocked only when the state carries both the Inherited and the Allow
		// flags, and lacking either flag blocks it.
		RightStateAdvanced state = Provider.GetRightState(TreeObject, RightType, ItemId, HolderId);
		if ((state & RightStateAdvanced.Inherited) == 0)
			return true;
		return (state & RightStateAdvanced.Allow) == 0;
	}

	protected override void ApplyRight()
	{
		TreelikeScheme scheme;
		TreeObject.SchemeRights.TryGetValue(ItemId, out scheme);

		SchemeTreeNode node;
		scheme.NodeLookup.TryGetValue(HolderId, out node);

		// Reads the node's current state for this right, advances it with CycleRightState, and
		// writes the result back into the same rights list.
		RightStateAdvanced state = RightRuleBase.CycleRightState(SchemeItemRightsHolderImplements.May(node.Rights, RightType));
		SchemeItemRightsHolderImplements.SetRight(node.Rights, RightType, state);
	}
}
