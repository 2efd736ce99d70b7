using System;
using AGInterfaces;
using RennoNo.Module.Settings;

namespace RennoNo.UI.Module
{
  public partial class DeviceDataLoaderModule
  {
    private ModIndSettings appliedSettings;

    /// <summary>
    /// The shell tells the module of changes (its panels made at the scheme's load, its options applied, the devices
    /// changed): the panel shows the scheme's devices again; the module's own settings, when they are others than those
    /// applied, are applied (the servers loaded from them and signed in again); the first ones also start the module (the
    /// saved tasks restored once the servers are signed in).
    /// </summary>
    public override void FireChanges(AGInterfaces.IAutoGRAPHShell shellProvider, SettingsType types, ElementType element,
      PrevSettingsDelegates previousSettings, Guid senderGuid) {
      base.FireChanges(shellProvider, types, element, previousSettings, senderGuid);
      this.baseShellProvider = shellProvider as AGInterfaces.UI.IAutoGRAPHShell;
      if (element == ElementType.Device) {
        _serverDeviceProvider.UpdateServerPanels();
      }

      var settings = AutoGraphSettingsExtensions.FirstSettingOfType<ModIndSettings>(
        shellProvider.GetMySettings(SettingsType.AutoGRAPH, ElementType.AutoGRAPH));
      if (settings is null || ReferenceEquals(settings, appliedSettings)) {
        return;
      }

      var oldSettings = appliedSettings;
      appliedSettings = settings;
      LoadInnerModuleSettings(settings);
      Settings_SettingsChanged(settings, oldSettings);

      var signedIn = _serverDeviceProvider.UpdateServers();
      if (oldSettings is null) {
        signedIn.ContinueWith(OnStartupCompleted);
      }
    }
  }
}
