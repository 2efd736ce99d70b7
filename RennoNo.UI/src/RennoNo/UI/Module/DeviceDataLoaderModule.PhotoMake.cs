using System;
using System.Linq;
using AGInterfaces;

namespace RennoNo.UI.Module
{
    public partial class DeviceDataLoaderModule
    {
        /// <summary>
        /// Asks the servers that list the device to have it take a photo, in turn until one does; a server that does
        /// not support the command is skipped. The popup says whether none supports it or the command failed.
        /// </summary>
        public void PhotoMakeRequest(AGInterfaces.UI.IAutoGRAPHShell shellProvider, Guid deviceGuid, int cameraNum, CameraType cameraType)
        {
            var serialNumber = baseShellProvider.GetSerialNumber(deviceGuid);
            if (serialNumber is null)
                return;

            var dataLoaders = _serverDeviceProvider.ServerKits.Where(it => it.Devices.Any(device => device.SerialNumber == serialNumber.Value))
                .Select(it => it.GetDataLoader()).ToList();
            if (!dataLoaders.Any())
                return;

            var isHaveServerSupported = false;
            foreach (var dataLoader in dataLoaders)
            {
                try
                {
                    dataLoader.PhotoMake(serialNumber.Value, cameraNum, (int)cameraType);
                    return;
                }
                catch (NotSupportedException)
                {
                }
                catch (Exception)
                {
                    isHaveServerSupported = true;
                }
            }

            baseShellProvider.ShowPopup(str_TranslatableModuleName,
                isHaveServerSupported ? str_CommandFailed : str_NoServersSupportingCommand, false);
        }
    }
}
