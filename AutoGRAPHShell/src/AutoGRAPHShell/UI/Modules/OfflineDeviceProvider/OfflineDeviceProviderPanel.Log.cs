using System;
using AutoGRAPHShell.Modules.OfflineDeviceProvider;
using USB;

namespace AutoGRAPHShell.UI.Modules.OfflineDeviceProvider
{
  /// <summary>
  /// The log line of IOfflineInfoProgress the panel does not hold: it lists the message under the
  /// device's serial number, as Init does.
  /// </summary>
  public partial class OfflineDeviceProviderPanel
  {
    void IOfflineInfoProgress.AddLog(DeviceInfo device, string msg)
    {
      if (!IsHandleCreated)
        return;
      Invoke(new Action(() =>
      {
        this.listBoxControl.Items.Add(device.Item.Serial + " : " + msg);
      }
      ));
    }
  }
}
