/*
 * Base for rights tied to one holder node inside one scheme, keyed by the scheme id ItemId and the
 * node id HolderId. Create picks the concrete item: null when the tree object has no such scheme,
 * a wrapped item for viewing folder contents, and otherwise a DefaultRightItem. Reads of rights
 * and state go through the resolver's Provider.
 */
using System;
using System.Collections.Generic;

using AutoGRAPHShell.UI.SchemeUserRightsManager;

using ServerProtocol.Universal;
using ServerProtocol.Universal.Version5.SchemeItems;

/// <summary>
/// Право для держателя прав внутри схемы.
/// </summary>
internal abstract class HolderRightItem : RightRuleBase
{
	private readonly Guid _itemId;
	private readonly Guid _holderId;

	public Guid ItemId => _itemId;

	public Guid HolderId => _holderId;

	#region constructors
	protected HolderRightItem(RightStateResolverBase resolver, TreeUgoObjectAdvBase treeObject, RightType rightType, Guid itemId, Guid holderId)
		: base(resolver, treeObject, rightType)
	{
		// Both ids must be non-empty because they are the keys passed to the provider and used for
		// the scheme and node lookups.
		if (itemId == Guid.Empty)
			throw new ArgumentException(StringDecoder.DecodeString("", 58674), StringDecoder.DecodeString("", 59346));
		if (holderId == Guid.Empty)
			throw new ArgumentException(StringDecoder.DecodeString("", 58674), StringDecoder.DecodeString("", 60940));

		_itemId = itemId;
		_holderId = holderId;
	}
	#endregion

	public static IRightItem Create(RightStateResolverBase resolver, TreeUgoObjectAdvBase treeObject, RightType rightType, Guid itemId, Guid holderId)
	{
		if (treeObject == null)
			throw new ArgumentNullException(StringDecoder.DecodeString("", 61024));
		if (itemId == Guid.Empty)
			throw new ArgumentException(StringDecoder.DecodeString("", 60099), StringDecoder.DecodeString("", 59863));
		if (holderId == Guid.Empty)
			throw new ArgumentException(StringDecoder.DecodeString("", 60099), StringDecoder.DecodeString("", 60609));

		TreelikeScheme scheme;
		// An unknown scheme id yields null rather than an exception, so callers must check the
		// result.
		if (!treeObject.SchemeRights.TryGetValue(itemId, out scheme))
			return null;

		if (rightType == RightType.ViewContent)
		{
			SchemeTreeNode node;
			scheme.NodeLookup.TryGetValue(holderId, out node);
			// For folder sections, ViewContent is wrapped so that the item reports itself as not
			// inherited.
			if (node.SectionType == SectionType.Folder)
				return new RightItemWrapper(new DefaultRightItem(resolver, treeObject, rightType, itemId, holderId));
		}

		return new DefaultRightItem(resolver, treeObject, rightType, itemId, holderId);
	}

	public override IEnumerable<RightTreeItem> GetRights()
	{
		return Provider.GetRights(TreeObject, RightType, ItemId, HolderId);
	}

	public override RightStateAdvanced GetRightState()
	{
		return Provider.GetRightState(TreeObject, RightType, ItemId, HolderId);
	}
}
