/*
 * Passes rights and state reads to the wrapped item, but reports the right as not inherited.
 */
using System.Collections.Generic;

using AutoGRAPHShell.UI.SchemeUserRightsManager;

using ServerProtocol.Universal;

/// <summary>
/// Обёртка над правом, которое не наследуется.
/// </summary>
internal partial class RightItemWrapper : IRightItem
{
	private readonly IRightItem _item;

	public TreeUgoObjectAdvBase WrappedScheme => _item.TreeObject;

	public RightType Right => _item.RightType;

	#region constructors
	public RightItemWrapper(IRightItem item)
	{
		_item = item;
	}
	#endregion

	public IEnumerable<RightTreeItem> EnumerateRights()
	{
		return _item.GetRights();
	}

	public RightStateAdvanced GetRightState()
	{
		return _item.GetRightState();
	}

	public bool IsInheritedRight()
	{
		// Always false, whatever the wrapped item's own state.
		return false;
	}
}
