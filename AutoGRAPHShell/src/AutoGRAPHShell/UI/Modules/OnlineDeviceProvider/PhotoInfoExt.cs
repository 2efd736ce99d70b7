/*
 * Wraps a photo record with its file metadata, data loader, device identity and grid state, so one
 * object can feed a grid row and a download. One constructor starts from a file item and parses
 * its short file name for camera number, time and photo number. The other starts from a photo list
 * entry, copies those values directly and builds a matching device-sourced file item from the
 * entry's size. Read-only properties derive display values such as size in kilobytes, local time
 * and a device alias.
 */
using AGInterfaces;
using DataLoader;
using DevExpress.XtraEditors.Controls;
using System;
using System.IO;

namespace AutoGRAPHShell.UI.Modules.OnlineDeviceProvider
{
    public class PhotoInfoExt : PhotoInfo
    {
        public ResponseFileItem FileItem;
        public PhotoRequestResult PhotoRequestResult;

        public IDataLoader Loader;

        public string ShortFileName
        {
            get { return Path.GetFileName(FullFileName); }
        }

        public double FileSizeKB
        {
            get
            {
                // Zero when there is no file item; otherwise bytes divided by 1024, so a Length of
                // 2048 gives 2.0.
                return FileItem != null ? FileItem.Length / 1024.0 : 0;
            }
        }

        public DateTime DateTimeLocal
        {
            get { return DT.ToLocalTime(); }
        }

        //Properties for grid binding
        private bool fSelected;
        public bool Selected
        {
            get { return fSelected; }
            // A photo already in the Loaded status can't be marked selected, but setting Status to
            // Loaded later does not clear a selection made earlier.
            set { fSelected = (Status != PhotoStatuses.Loaded) && value; }
        }

        private PhotoStatuses fStatus;
        public PhotoStatuses Status
        {
            get { return fStatus; }
            set { fStatus = value; }
        }

        private double fPercent;
        public double Percent
        {
            get { return fPercent; }
            set { fPercent = value; }
        }

        private string fDeviceName;
        public string DeviceName
        {
            get { return fDeviceName; }
            set { fDeviceName = value; }
        }

        private string fDeviceNumber;
        public string DeviceNumber
        {
            get { return fDeviceNumber; }
            set { fDeviceNumber = value; }
        }

        public string DeviceAlias
        {
            // For example, name "Truck" and number "12" give "Truck #12"; a null or empty number
            // gives just "Truck".
            get { return DeviceName + (!String.IsNullOrEmpty(DeviceNumber) ? " #" + DeviceNumber : ""); }
        }

        public int RowHandle = -1;

        public PhotoInfoExt(ResponseFileItem fileItem, int serialNo, string deviceName, string deviceNumber, IDataLoader loader)
        {
            this.FileItem = fileItem;
            // FullFileName must be set before the parse below, because ShortFileName is read from
            // it.
            FullFileName = fileItem.FileName;
            SerialNo = serialNo;
            Loader = loader;
            DeviceName = deviceName;
            DeviceNumber = deviceNumber;

            //Определяем доп. информацию
            var PI = ParsePhotoFileName(ShortFileName);
            // If the name does not parse, CameraNum, DT and PhotoNum keep whatever values the base
            // type starts with.
            if (PI != null)
            {
                CameraNum = PI.CameraNum;
                DT = PI.DT;
                PhotoNum = PI.PhotoNum;
            }
        }

        public PhotoInfoExt(PhotoListEntry photoListEntry, int serialNo, string deviceName, string deviceNumber, IDataLoader loader, PhotoRequestResult photoRequestResult)
        {
            PhotoRequestResult = photoRequestResult;
            FullFileName = photoListEntry.AggregateFullFileName(serialNo);
            this.SerialNo = serialNo;
            Loader = loader;
            DeviceName = deviceName;
            DeviceNumber = deviceNumber;

            CameraNum = (int)photoListEntry.Camera;
            DT = photoListEntry.DT;
            PhotoNum = photoListEntry.Id;

            // Builds a file item so that FileSizeKB and other users of FileItem work for list
            // entries just as for the file-list constructor; its length comes from the entry's
            // size.
            FileItem = new ResponseFileItem("", FullFileName);
            FileItem.DeviceID = serialNo;
            FileItem.Source = FileSource.Device;
            FileItem.Length = photoListEntry.Size;
        }
    }
}
