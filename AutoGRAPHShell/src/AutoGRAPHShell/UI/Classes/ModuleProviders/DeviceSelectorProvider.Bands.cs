using AGInterfaces;

namespace AutoGRAPHShell.UI.Classes.ModuleProviders
{
  using InstalledModule = AutoGRAPHShell.InstalledModule;

  public partial class DeviceSelectorProvider
  {
    /// <summary>The bands of a grid of the parameter groups, as the device data handler the selector links to lays them out; null without one.</summary>
    public AGBandInfo[] GetDevPrmBands(DevPrmsGroupInfo[] devPrmsGroupInfoArray, float columnsWidth)
    {
      return this.Shell.InCrossWorking<AGBandInfo[]>(() =>
      {
        InstalledModule moduleWhichLinkTo = this.InstalledModule.GetModuleWhichLinkTo(typeof (AGInterfaces.IDeviceDataHandler));
        return moduleWhichLinkTo != null
          ? ((AGInterfaces.IDeviceDataHandler) moduleWhichLinkTo.Module).GetDevPrmBands(moduleWhichLinkTo.CreateShellProvider(this.Shell), devPrmsGroupInfoArray, columnsWidth)
          : null;
      }, typeof (AGInterfaces.UI.IDeviceSelector));
    }
  }
}
