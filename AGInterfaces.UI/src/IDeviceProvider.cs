/*
 * Declares the requests a device module serves through the shell: fetching data for elements,
 * asking a camera for a photo, and setting a route status.
 */
using System;
using System.Reflection;

namespace AGInterfaces.UI
{
    [Obfuscation(Exclude = true)]
    public interface IDeviceProvider : IAutoGRAPHModule
    {
        void RequestDataForElements(IAutoGRAPHShell shellProvider, GroupOrElementInfo[] elements);

        void PhotoMakeRequest(IAutoGRAPHShell shellProvider, Guid deviceGuid, int CameraNum, CameraType CameraType);
        void SetRouteStatus(IAutoGRAPHShell shellProvider, Guid deviceGuid, int Status);
    }
}
