/*
 * Implements IDeviceProviderView with no behaviour. Setters and commands discard their input.
 * Lookups return new blank objects, so callers never receive null. Panel lookups give a
 * NullDevicePanel, and item lookups give an empty PDeviceItem.
 */
using System;
using AGInterfaces;
using AutoGRAPHShell.Modules.OnlineDeviceProvider;
using AutoGRAPHShell.UI.Modules.OnlineDeviceProvider;

internal sealed class NullDeviceProviderView : IDeviceProviderView
{
	bool IDeviceProviderView.InAuthenticate
	{
		get { return false; }
		set { }
	}

	PDeviceItem IDeviceProviderView.this[string panelName, int serial]
	{
		// The new item keeps the requested serial but has no ID, name or group, and it has an
		// empty file label.
		get { return new PDeviceItem(serial, null, "", 0); }
	}

	IDevicePanel IDeviceProviderView.this[string panelName]
	{
		// Each call creates a new panel, whatever panel name is given.
		get { return new NullDevicePanel(); }
	}

	void IDeviceProviderView.SetItems(string panelName, PDeviceItem[] items)
	{
	}

	void IDeviceProviderView.Attach(AutoGRAPHShell.UI.Modules.OnlineDeviceProvider.OnlineDeviceProvider provider, ViewMode mode)
	{
	}

	void IDeviceProviderView.Stop()
	{
	}

	void IDeviceProviderView.UpdateState()
	{
	}

	TimeSpan IDeviceProviderView.Time
	{
		set { }
	}

	void IDeviceProviderView.ClearPanels()
	{
	}

	void IDeviceProviderView.UpdateItem(string panelName, PDeviceItem item)
	{
	}

	/// <summary>
	/// This member is public rather than an explicit interface member, so it can be called on the
	/// class itself.
	/// </summary>
	public void RequestDataForElements(GroupOrElementInfo[] elements)
	{
	}

	void IDeviceProviderView.ServerDelete(string panelName)
	{
	}
}
