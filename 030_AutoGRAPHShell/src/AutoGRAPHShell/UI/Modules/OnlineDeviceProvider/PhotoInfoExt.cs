/*
 * Wraps a photo descriptor with the file item, data loader and grid bookkeeping (row handle,
 * selection, status, progress percent) needed to list and download photos from a device. One
 * constructor starts from a ResponseFileItem and parses camera number, time and photo number from
 * its file name. The other starts from a PhotoListEntry and builds a device-sourced
 * ResponseFileItem itself. Both constructors leave FileItem non-null, which the size property
 * relies on.
 */
using System;
using System.IO;
using AG.CommonGUI;
using AGInterfaces;
using DataLoader;

namespace AutoGRAPHShell.UI.Modules.OnlineDeviceProvider
{
    public class PhotoInfoExt : PhotoInfo
    {
        public ResponseFileItem FileItem;
        public PhotoRequestResult PhotoRequestResult;
        public IDataLoader Loader;
        public int RowHandle = -1;

        private bool selected;
        private PhotoStatuses status;
        private double percent;
        private string deviceName;
        private string deviceNumber;

        /// <summary>
        /// FullFileName is assigned before parsing because ShortFileName is derived from it; if
        /// ParsePhotoFileName returns null, CameraNum, DT and PhotoNum keep their defaults.
        /// </summary>
        public PhotoInfoExt(ResponseFileItem fileItem, int serialNo, string deviceName, string deviceNumber, IDataLoader loader)
        {
            FileItem = fileItem;
            FullFileName = FileItem.FileName;
            SerialNo = serialNo;
            DeviceName = deviceName;
            DeviceNumber = deviceNumber;
            Loader = loader;

            PhotoInfo parsed = PhotoInfo.ParsePhotoFileName(ShortFileName);
            if (parsed != null)
            {
                CameraNum = parsed.CameraNum;
                DT = parsed.DT;
                PhotoNum = parsed.PhotoNum;
            }
        }

        /// <summary>
        /// PhotoRequestResult is set only by this constructor and stays null for photos built from
        /// a ResponseFileItem.
        /// </summary>
        public PhotoInfoExt(PhotoListEntry photoListEntry, int serialNo, string deviceName, string deviceNumber, IDataLoader loader, PhotoRequestResult photoRequestResult)
        {
            PhotoRequestResult = photoRequestResult;
            FullFileName = photoListEntry.AggregateFullFileName(serialNo);
            SerialNo = serialNo;
            DeviceName = deviceName;
            DeviceNumber = deviceNumber;
            Loader = loader;
            CameraNum = (int)photoListEntry.Camera;
            DT = photoListEntry.DT;
            PhotoNum = photoListEntry.Id;

            // The synthetic item gets the device serial, a Device source and the entry's size, so
            // FileSizeKB works the same as for the other constructor.
            ResponseFileItem item = new ResponseFileItem("", FullFileName);
            item.DeviceID = serialNo;
            item.Source = FileSource.Device;
            item.Length = photoListEntry.Size;
            FileItem = item;
        }

        public string ShortFileName
        {
            get { return Path.GetFileName(FullFileName); }
        }

        public double FileSizeKB
        {
            get
            {
                if (FileItem == null)
                    return 0d;
                // The result is in kilobytes of 1024 bytes; for example, a Length of 3072 gives
                // 3.0.
                return FileItem.Length / 1024d;
            }
        }

        public DateTime DateTimeLocal
        {
            get { return DT.ToLocalTime(); }
        }

        public bool Selected
        {
            get { return selected; }
            // Selection can't be turned on while Status is Loaded, so setting true on a loaded
            // photo stores false; changing Status to Loaded later doesn't clear a selection
            // already made.
            set { selected = Status != PhotoStatuses.Loaded && value; }
        }

        public PhotoStatuses Status
        {
            get { return status; }
            set { status = value; }
        }

        public double Percent
        {
            get { return percent; }
            set { percent = value; }
        }

        public string DeviceName
        {
            get { return deviceName; }
            set { deviceName = value; }
        }

        public string DeviceNumber
        {
            get { return deviceNumber; }
            set { deviceNumber = value; }
        }

        public string DeviceAlias
        {
            get
            {
                // The decoded separator and the number are appended only when DeviceNumber is
                // non-empty; otherwise the alias is just DeviceName.
                return DeviceName + (!string.IsNullOrEmpty(DeviceNumber)
                    ? StringResolver.Decode("", 62495) + DeviceNumber
                    : "");
            }
        }
    }
}
