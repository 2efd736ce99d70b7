/*
 * Reads rows of MainGridView by row handle, finds the handle of a given photo, and pairs a
 * device's host name with its serial number.
 */
using System;

namespace AutoGRAPHShell.UI.Modules.OnlineDeviceProvider
{
    public partial class PhotoLoaderUC : System.Windows.Forms.UserControl
    {
        private Tuple<int, PhotoInfoExt> GetPhotoRow(int rowHandle)
        {
            // The as cast gives a null photo when the row is not a PhotoInfoExt, yet the tuple
            // still carries the handle.
            var photo = this.MainGridView.GetRow(rowHandle) as PhotoInfoExt;
            return new Tuple<int, PhotoInfoExt>(rowHandle, photo);
        }

        private object GetRowObject(int rowHandle)
        {
            return this.MainGridView.GetRow(rowHandle);
        }

        private int FindRowHandle(PhotoInfoExt photo)
        {
            return this.MainGridView.FindRow(photo);
        }

        private Tuple<string, int> ResolveHostAndIndex(Guid deviceId)
        {
            // Both lookups run before either check, so GetHostName is called even when no serial
            // number is found.
            int? serialNumber = ReadSerialNumber(deviceId);
            string hostName = GetHostName(deviceId);
            // Null is returned unless both a serial number and a non-empty host name exist.
            if (serialNumber == null)
            {
                return null;
            }
            if (string.IsNullOrEmpty(hostName))
            {
                return null;
            }
            return new Tuple<string, int>(hostName, serialNumber.Value);
        }
    }
}
