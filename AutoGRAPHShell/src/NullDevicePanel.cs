/*
 * Implements IDevicePanel with no behaviour. Setters discard their values, getters return zero,
 * empty or default values, and commands do nothing. Callers can use it without null checks.
 */
using System;
using System.Collections.Generic;
using AutoGRAPHShell.Modules.OnlineDeviceProvider;
using AutoGRAPHShell.UI.Modules.OnlineDeviceProvider;

internal sealed class NullDevicePanel : IDevicePanel
{
	void IDevicePanel.StartLoading(string host, string path)
	{
	}

	string IDevicePanel.Host
	{
		get { return ""; }
		set { }
	}

	LoaderState IDevicePanel.State
	{
		get { return default(LoaderState); }
		set { }
	}

	int IDevicePanel.Progress
	{
		get { return 0; }
		set { }
	}

	bool IDevicePanel.ShowCaption
	{
		get { return false; }
		set { }
	}

	PDeviceItem IDevicePanel.this[int serial]
	{
		// Every lookup returns a new blank item with serial 0, whatever serial is asked for.
		get { return new PDeviceItem(0, null, "", 0); }
	}

	PDeviceItem[] IDevicePanel.GetItems()
	{
		return new PDeviceItem[0];
	}

	void IDevicePanel.LoadItems(Dictionary<int, PDeviceItem> items)
	{
	}

	void IDevicePanel.AddItem(PDeviceItem item)
	{
	}

	IDeviceProviderView IDevicePanel.View
	{
		// A new NullDeviceProviderView is returned on each read, so chained calls stay inside null
		// objects.
		get { return new NullDeviceProviderView(); }
		set { }
	}
}
