using System;

using AGInterfaces;
using AGInterfaces.UI.ModuleProviders;

namespace AutoGRAPHPhotoViewer.UI
{
    public partial class PhotoViewerPanel
    {
        /// <summary>
        /// Reloads the panel for the shell's current device: the photo folder, the device's serial
        /// number (the car folder photos are kept under), its time zone, and the photos of every
        /// camera at the current entry.
        /// </summary>
        internal void Init()
        {
            var viewer = (IViewerProvider)this.Shell.Viewer;

            this.RefreshPhotoFolder();

            this.vehicle = viewer.GetCurrentDSGroupOrDevice();
            this.SetViewerId(this.vehicle);

            this.carNumber = this.Shell.GetSerialNumber(this.vehicle).GetValueOrDefault();

            // Photo times are kept in UTC and shown in the device's time zone.
            ViewProperties props = viewer.GetGroupOrElementProps(ElementType.Device, this.vehicle, null);
            this.serverTZ = props != null && props.timeZoneInfo != null ? props.timeZoneInfo : TimeZoneInfo.Local;

            this.SetReferenceTime(viewer.GetCurrentUDT());
        }
    }
}
