/*
 * Internal contract for the view above the device panels. It is attached to an
 * OnlineDeviceProvider with a view mode, receives items per host, and exposes panels by host and
 * items by host plus serial.
 */
using System;
using AGInterfaces;
using AutoGRAPHShell.UI.Modules.OnlineDeviceProvider;

internal interface IDeviceProviderView
{
    void SetItems(string host, PDeviceItem[] items);
    void Attach(AutoGRAPHShell.UI.Modules.OnlineDeviceProvider.OnlineDeviceProvider provider, AutoGRAPHShell.Modules.OnlineDeviceProvider.ViewMode viewMode);
    void Stop();
    void UpdateState();

    PDeviceItem this[string host, int serial] { get; }
    IDevicePanel this[string host] { get; }

    /// <summary>
    /// Time is write-only, so callers cannot read the value back through this interface.
    /// </summary>
    TimeSpan Time { set; }
    bool InAuthenticate { get; set; }

    void ClearPanels();
    void ServerDelete(string host);
    void UpdateItem(string host, PDeviceItem item);
    void RequestDataForElements(GroupOrElementInfo[] elements);
}
