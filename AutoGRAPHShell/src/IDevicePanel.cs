/*
 * Internal contract for one host's device panel. It carries loading caption, state and progress,
 * holds PDeviceItem entries looked up by serial number, and keeps a back-reference to its
 * IDeviceProviderView.
 */
using System.Collections.Generic;
using AutoGRAPHShell.UI.Modules.OnlineDeviceProvider;

internal interface IDevicePanel
{
    void StartLoading(string caption, string details = null);

    string Host { get; set; }
    AutoGRAPHShell.Modules.OnlineDeviceProvider.LoaderState State { get; set; }
    int Progress { get; set; }
    bool ShowCaption { get; set; }

    PDeviceItem this[int serial] { get; }

    void AddItem(PDeviceItem item);
    /// <summary>
    /// The dictionary is keyed by int, matching the serial indexer above.
    /// </summary>
    void LoadItems(Dictionary<int, PDeviceItem> items);
    PDeviceItem[] GetItems();

    IDeviceProviderView View { get; set; }
}
