using System;
using AGInterfaces;

namespace AutoGRAPHShell.UI.Classes.ModuleProviders
{
  using InstalledModule = AutoGRAPHShell.InstalledModule;

  public partial class DeviceSelectorProvider
  {
    /// <summary>The device's parameter groups, as the device data handler the selector links to gives them.</summary>
    public DevPrmsGroupInfo[] GetDevPrmsGroupInfoArray(Guid guid, DevPrmsType type, ImagesSize imagesSize)
    {
      return this.Shell.InCrossWorking<DevPrmsGroupInfo[]>(() =>
      {
        InstalledModule moduleWhichLinkTo = this.InstalledModule.GetModuleWhichLinkTo(typeof (AGInterfaces.IDeviceDataHandler));
        return moduleWhichLinkTo?.Module is AGInterfaces.UI.IDeviceDataHandler handler
          ? handler.GetDevPrmsGroupInfoArray((AGInterfaces.UI.IAutoGRAPHShell) moduleWhichLinkTo.CreateShellProvider(this.Shell), guid, type, imagesSize)
          : null;
      }, typeof (AGInterfaces.UI.IDeviceSelector));
    }
  }
}
