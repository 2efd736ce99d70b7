/*
 * Builds and evaluates per-section access-right entries for a tree object within a scheme. Create
 * checks its arguments, looks the scheme up in the tree object's SchemeRights and returns null
 * when it is absent. Otherwise it returns a RightEntry, wrapped in DelegatingRightEntry when the
 * right is RightType.Right and the section has Object type. Entries get their state by passing the
 * tree object, right, item id and section id to DataSource, and RightEntry uses that state to
 * decide whether the right can be granted.
 */
using System;
using System.Collections.Generic;
using AutoGRAPHShell.UI.SchemeUserRightsManager;
using ServerProtocol.Universal;

// вызывает специальный метод расчета и возвращает расчитанный доступ
internal abstract class RightEntryBase : RightsRuleBase
{
	private readonly Guid _itemId;
	private readonly Guid _sectionId;

	public Guid ItemId => _itemId;
	public Guid SectionId => _sectionId;

	protected RightEntryBase(RightsContext context, TreeUgoObjectAdvBase treeObject, RightType rightType,
			Guid itemId, Guid sectionId)
		: base(context, treeObject, rightType)
	{
		// The constructor repeats the checks in Create, so subclasses built directly also get
		// non-empty ids.
		if (itemId == Guid.Empty)
			throw new ArgumentException(StringResolver.Decode("", 61272), StringResolver.Decode("", 63630));
		if (sectionId == Guid.Empty)
			throw new ArgumentException(StringResolver.Decode("", 61272), StringResolver.Decode("", 60737));

		_itemId = itemId;
		_sectionId = sectionId;
	}

	public static IRightEntry Create(RightsContext context, TreeUgoObjectAdvBase treeObject, RightType rightType,
			Guid itemId, Guid sectionId)
	{
		if (treeObject == null)
			throw new ArgumentNullException(StringResolver.Decode("", 60059));
		if (itemId == Guid.Empty)
			throw new ArgumentException(StringResolver.Decode("", 59234), StringResolver.Decode("", 57598));
		if (sectionId == Guid.Empty)
			throw new ArgumentException(StringResolver.Decode("", 59234), StringResolver.Decode("", 61109));

		SchemeRoot scheme;
		// itemId is the key into SchemeRights, and an unknown id yields null rather than an
		// exception, so callers must check the result.
		if (!treeObject.SchemeRights.TryGetValue(itemId, out scheme))
			return null;

		// building object right for RightType RightType.Right
		if (rightType == RightType.Right)
		{
			// A section that is missing from NodesById, or that is not of Object type, falls
			// through to the plain RightEntry.
			if (scheme.NodesById.TryGetValue(sectionId, out SchemeSectionNode section))
				if (section.SectionType == ServerProtocol.Universal.Version5.SchemeItems.SectionType.Object)
					return new DelegatingRightEntry(new RightEntry(context, treeObject, rightType, itemId, sectionId));
		}

		// COMMON CASE
		return new RightEntry(context, treeObject, rightType, itemId, sectionId);
	}

	public override IEnumerable<RightStateEntry> EnumerateRights()
		=> DataSource.EnumerateRights(TreeObject, Right, ItemId, SectionId);
	public override RightStateAdvanced GetAdvancedState() => DataSource.GetAdvancedState(TreeObject, Right, ItemId, SectionId);
}

// класс для самостоятельной работы, расчет прав производит сам
internal class RightEntry : RightEntryBase
{
	public RightEntry(RightsContext context,
		TreeUgoObjectAdvBase treeObject, RightType rightType, Guid itemId, Guid sectionId)
		: base(context, treeObject, rightType, itemId, sectionId) { }

	public override IEnumerable<RightStateEntry> EnumerateRights()
		=> DataSource.EnumerateRights(TreeObject, Right, ItemId, SectionId);
	public override RightStateAdvanced GetAdvancedState() => DataSource.GetAdvancedState(TreeObject, Right, ItemId, SectionId);

	protected override bool CanGrant()
	{
		RightStateAdvanced state = DataSource.GetAdvancedState(TreeObject, Right, ItemId, SectionId);
		// A state without the Inherited flag is set explicitly, so granting is allowed. An
		// inherited state allows granting only when it lacks Allowed: Inherited|Allowed gives
		// false, while Inherited alone gives true.
		if ((state & RightStateAdvanced.Inherited) == 0)
			return true;
		return (state & RightStateAdvanced.Allowed) == 0;
	}
}

// особенностью данного класса является возможность делегировать получение расчета прав
// другому объекту, при этом наследование прав не допускается
internal class DelegatingRightEntry : IRightEntry
{
	private readonly IRightEntry _inner;

	public TreeUgoObjectAdvBase Target => _inner.TreeObject;
	public RightType RightType => _inner.Right;

	public DelegatingRightEntry(IRightEntry inner)
	{
		_inner = inner;
	}

	/// <summary>
	/// Both queries go to the wrapped entry, so a delegated entry reports the same items and state
	/// as the RightEntry it holds.
	/// </summary>
	public IEnumerable<RightStateEntry> GetRightItems() => _inner.EnumerateRights();
	public RightStateAdvanced GetRightState() => _inner.GetAdvancedState();
	/// <summary>
	/// This is always false, so an entry for an Object section never inherits, whatever the inner
	/// entry allows.
	/// </summary>
	public bool CanInherit() => false;
}
