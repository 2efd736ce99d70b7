/*
 * Works out a user's effective state for one right type on a tree object, optionally narrowed to a
 * scheme and then to a section of it. The GetUserRights overloads lazily walk the object's
 * ancestors, a group's parameters, and then the object's own global, scheme and section rights,
 * yielding RightStateEntry values in that order. GetRightStateAdvanced folds such a sequence into
 * one flags value: later object-bound entries replace earlier ones, and the fold stops at the
 * first one carrying Disable. Because every sequence is built with yield, stopping the fold early
 * also stops the walk, so later sources are never queried.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoGRAPHShell.UI.SchemeUserRightsManager;
using ServerProtocol.Structure;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Version5.SchemeItems;

internal class RightsResolver : RightsContext
{
	/// <summary>
	/// Folds entries in arrival order. Object-bound entries overwrite enableState, which starts as
	/// Enable. Entries with no tree object set accumulateState. For an empty collection the result
	/// is Enable.
	/// </summary>
	public RightStateAdvanced GetRightStateAdvanced(IEnumerable<RightStateEntry> collection)
	{
		RightStateAdvanced accumulateState = RightStateAdvanced.Undefined;
		bool wasDependenciesChanged = false;
		RightStateAdvanced enableState = RightStateAdvanced.Enable;

		foreach (RightStateEntry userSchemeRight in collection)
		{
			RightStateAdvanced isEnabled = userSchemeRight.IsGranted ? RightStateAdvanced.Enable : RightStateAdvanced.Undefined;
			RightStateAdvanced isDisabled = userSchemeRight.State == RightState.Disabled ? RightStateAdvanced.Disable : RightStateAdvanced.Locked;

			// Each entry maps to two flags. For example, a granted entry in state Disabled gives
			// Enable | Disable, and an ungranted entry in any other state gives Undefined |
			// Locked.
			RightStateAdvanced rightState = isEnabled | isDisabled;

			// In the sequences built below, only the placeholder scheme entries have a null
			// TreeObject. They feed accumulateState and leave enableState unchanged.
			if (userSchemeRight.TreeObject == null)
			{
				accumulateState = rightState | isEnabled;
			}
			else
			{
				// Once any object-bound entry comes from a scheme or section rather than a global
				// right, the result is taken from enableState instead of accumulateState.
				wasDependenciesChanged = wasDependenciesChanged || userSchemeRight.SourceType != RightSourceType.Global;
				enableState = rightState;
			}

			// Only enableState is tested. A null-object entry therefore cannot end the loop, while
			// an inherited disabling entry, which arrives before the object's own rights, ends it
			// before those rights are read.
			if ((enableState & RightStateAdvanced.Disable) == RightStateAdvanced.Disable)
			{
				break;
			}
		}

		// When no null-object entry was seen, the last object-bound state, or Enable if there was
		// none, is the answer.
		if (accumulateState == RightStateAdvanced.Undefined)
		{
			return enableState;
		}

		if (wasDependenciesChanged)
		{
			return enableState;
		}

		return accumulateState;
	}

	public RightStateAdvanced GetRightStateAdvanced(TreeUgoObjectAdvBase currentObject, RightType rightType)
	{
		return GetRightStateAdvanced(GetUserRights(currentObject, rightType));
	}

	public RightStateAdvanced GetRightStateAdvanced(TreeUgoObjectAdvBase currentObject, RightType rightType, Guid schemeId)
	{
		return GetRightStateAdvanced(GetUserRights(currentObject, rightType, schemeId));
	}

	public RightStateAdvanced GetRightStateAdvanced(TreeUgoObjectAdvBase currentObject, RightType rightType, Guid schemeId, Guid sectionId)
	{
		return GetRightStateAdvanced(GetUserRights(currentObject, rightType, schemeId, sectionId));
	}

	/// <summary>
	/// Recursion puts the root-most ancestor's entries first, then each parameter's entries, then
	/// this object's own global rights. A null object yields nothing.
	/// </summary>
	public IEnumerable<RightStateEntry> GetUserRights(TreeUgoObjectAdvBase currentObject, RightType rightType)
	{
		if (currentObject == null)
		{
			yield break;
		}
		// Scheme items never climb to their parent. This also keeps the descent into a group's
		// parameters from walking back up to the group.
		if (!(currentObject is SchemeItem2) && currentObject.Parent != null)
		{
			foreach (RightStateEntry rightData in GetUserRights((TreeUgoObjectAdvBase)currentObject.Parent, rightType))
			{
				// Everything reached through an ancestor or a parameter is marked granted before
				// it is passed on. This includes placeholder entries that come from the scheme
				// overloads.
				rightData.IsGranted = true;
				yield return rightData;
			}
		}
		SchemeGroup schemeGroup = currentObject as SchemeGroup;
		IList<SchemeItem2> list = schemeGroup?.Parameters;
		if (list != null)
		{
			foreach (SchemeItem2 schemeItem in list)
			{
				foreach (RightStateEntry rightData2 in GetUserRights((TreeUgoObjectAdvBase)schemeItem, rightType))
				{
					rightData2.IsGranted = true;
					yield return rightData2;
				}
			}
		}
		foreach (RightStateEntry rightData3 in GetGlobalRights(currentObject, rightType))
		{
			yield return rightData3;
		}
	}

	public IEnumerable<RightStateEntry> GetUserRights(TreeUgoObjectAdvBase currentObject, RightType rightType, Guid schemeId)
	{
		if (currentObject == null)
		{
			yield break;
		}
		if (!(currentObject is SchemeItem2) && currentObject.Parent != null)
		{
			foreach (RightStateEntry rightData in GetUserRights((TreeUgoObjectAdvBase)currentObject.Parent, rightType, schemeId))
			{
				rightData.IsGranted = true;
				yield return rightData;
			}
		}
		SchemeGroup schemeGroup = currentObject as SchemeGroup;
		IList<SchemeItem2> list = schemeGroup?.Parameters;
		if (list != null)
		{
			foreach (SchemeItem2 schemeItem in list)
			{
				foreach (RightStateEntry rightData2 in GetUserRights((TreeUgoObjectAdvBase)schemeItem, rightType, schemeId))
				{
					rightData2.IsGranted = true;
					yield return rightData2;
				}
			}
		}
		foreach (RightStateEntry rightData3 in GetGlobalRights(currentObject, rightType))
		{
			rightData3.IsGranted = true;
			yield return rightData3;
		}

		// IsMissingRights is evaluated even when the object has no entry for this scheme. The
		// scheme rights are materialised so they can be tested for emptiness and then replayed.
		bool flag = IsMissingRights(currentObject, schemeId);
		List<RightStateEntry> schemeRights = GetSchemeRights(currentObject, rightType, schemeId).ToList();
		if (!flag && !schemeRights.Any())
		{
			// With no scheme rights and no missing-rights mark, a Disabled placeholder with no
			// tree object stands in for the scheme's rights and ends the sequence.
			yield return new RightStateEntry(null, RightSourceType.Scheme, schemeId, default(SectionType), Guid.Empty,
				rightType, RightState.Disabled, true);
			yield break;
		}

		foreach (RightStateEntry rightData4 in schemeRights)
		{
			yield return rightData4;
		}
	}

	public IEnumerable<RightStateEntry> GetUserRights(TreeUgoObjectAdvBase currentObject, RightType rightType, Guid schemeId, Guid sectionId)
	{
		if (currentObject == null)
		{
			yield break;
		}
		if (!(currentObject is SchemeItem2) && currentObject.Parent != null)
		{
			foreach (RightStateEntry rightData in GetUserRights((TreeUgoObjectAdvBase)currentObject.Parent, rightType, schemeId, sectionId))
			{
				rightData.IsGranted = true;
				yield return rightData;
			}
		}
		SchemeGroup schemeGroup = currentObject as SchemeGroup;
		IList<SchemeItem2> list = schemeGroup?.Parameters;
		if (list != null)
		{
			foreach (SchemeItem2 schemeItem in list)
			{
				foreach (RightStateEntry rightData2 in GetUserRights((TreeUgoObjectAdvBase)schemeItem, rightType, schemeId, sectionId))
				{
					rightData2.IsGranted = true;
					yield return rightData2;
				}
			}
		}
		foreach (RightStateEntry rightData3 in GetGlobalRights(currentObject, rightType))
		{
			rightData3.IsGranted = true;
			yield return rightData3;
		}

		bool flag = IsMissingRights(currentObject, schemeId);
		List<RightStateEntry> schemeRights = GetSchemeRights(currentObject, rightType, schemeId).ToList();
		if (!flag && !schemeRights.Any())
		{
			// Unlike the scheme-only overload, this one does not stop after the placeholder, so
			// the section rights are still yielded after it.
			yield return new RightStateEntry(null, RightSourceType.Scheme, schemeId, default(SectionType), Guid.Empty,
				rightType, RightState.Disabled, true);
		}
		else
		{
			foreach (RightStateEntry rightData4 in schemeRights)
			{
				rightData4.IsGranted = true;
				yield return rightData4;
			}
		}

		// Section rights come last, and they are the only ones here that are not re-marked as
		// granted.
		foreach (RightStateEntry rightData5 in GetSectionRights(currentObject, rightType, schemeId, sectionId))
		{
			yield return rightData5;
		}
	}

	private static IEnumerable<RightStateEntry> GetGlobalRights(TreeUgoObjectAdvBase currentObject, RightType rightType)
	{
		// Filters the object's global rights by type. Each match becomes an entry bound to the
		// object, with empty scheme and section ids.
		var zz = from right in currentObject.GlobalRights
		         where right.RightType == rightType
		         select right;

		foreach (UserRight right in zz)
		{
			yield return new RightStateEntry(currentObject, RightSourceType.Global, Guid.Empty, default(SectionType), Guid.Empty,
				rightType, right.RightState, false);
		}
	}

	private static IEnumerable<RightStateEntry> GetSchemeRights(TreeUgoObjectAdvBase currentObject, RightType rightType, Guid schemeId)
	{
		SchemeRoot schemeRoot;
		// An object with no rights stored for this scheme contributes nothing.
		if (!currentObject.SchemeRights.TryGetValue(schemeId, out schemeRoot))
		{
			yield break;
		}

		var zz = from right in schemeRoot.Rights
		         where right.RightType == rightType
		         select right;

		foreach (UserRight right in zz)
		{
			yield return new RightStateEntry(currentObject, RightSourceType.Scheme, schemeId, default(SectionType), Guid.Empty,
				rightType, right.RightState, false);
		}
	}

	private static IEnumerable<RightStateEntry> GetSectionRights(TreeUgoObjectAdvBase currentObject, RightType rightType, Guid schemeId, Guid sectionId)
	{
		SchemeRoot schemeRoot;
		if (!currentObject.SchemeRights.TryGetValue(schemeId, out schemeRoot))
		{
			yield break;
		}

		SchemeSectionNode sectionNode;
		// An unknown section id yields nothing, even when the scheme itself exists.
		if (!schemeRoot.NodesById.TryGetValue(sectionId, out sectionNode))
		{
			yield break;
		}

		// Walks upward from the section's parent while the parent is still a treelike section. The
		// nearest ancestor's rights come first and the top-most ancestor's rights come last.
		for (ITreelikeSchemeSection section = sectionNode.Parent as ITreelikeSchemeSection; section != null; section = section.Parent as ITreelikeSchemeSection)
		{
			var inherited = from right in section.Rights
			                where right.RightType == rightType
			                select right;

			foreach (UserRight right in inherited)
			{
				yield return new RightStateEntry(currentObject, RightSourceType.Section, schemeId, section.SectionType, section.Id,
					rightType, right.RightState, true);
			}
		}

		// The section's own rights follow all inherited ones, so they are the last object-bound
		// entries the fold sees.
		var own = from right in sectionNode.Rights
		          where right.RightType == rightType
		          select right;

		foreach (UserRight right in own)
		{
			yield return new RightStateEntry(currentObject, RightSourceType.Section, schemeId, sectionNode.SectionType, sectionId,
				rightType, right.RightState, false);
		}
	}

	private static bool IsMissingRights(TreeUgoObjectAdvBase currentObject, Guid schemeId)
	{
		// The cast requires the object to be a UgoObject. Non-group objects count as missing
		// rights when they are the root or when their parent lists the scheme as missing.
		if (((UgoObject)currentObject).Type != ObjectType.Group)
		{
			if (currentObject.IsRoot)
			{
				return true;
			}
			if (currentObject.Parent != null && currentObject.Parent.MissingRights.Contains(schemeId))
			{
				return true;
			}
			return false;
		}

		// Groups consult only their own missing-rights set, and only when they are RightsScopeNode
		// instances. Any other group returns false.
		RightsScopeNode scopeNode = currentObject as RightsScopeNode;
		if (scopeNode != null)
		{
			return scopeNode.MissingRights.Contains(schemeId);
		}
		return false;
	}
}
