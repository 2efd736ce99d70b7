/*
 * Represents one file in a synchronization list, pairing its server-side path, time and size with
 * local-side values that callers set later. Each of the three constructors fills the server side
 * from a different server listing item: a general file response, a device schema or a map. Each
 * also starts LinkedFiles as an empty list. Action compares the server and local timestamps to
 * choose a sync direction. The two size-total properties add the linked files' sizes to the item's
 * own and format the sum for display.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

using DataLoader;
using AutoGRAPHShell.Classes;
using AGInterfaces.Classes;

namespace AutoGRAPHShell.UI.Classes
{
    public sealed class SyncFileItem
    {
        private SyncFileType _fileType;
        public SyncFileType FileType
        {
            get { return this._fileType; }
            set { this._fileType = value; }
        }

        private string _schemaName;
        public string SchemaName
        {
            get { return this._schemaName; }
            set { this._schemaName = value; }
        }

        private string _fileName;
        public string FileName
        {
            get { return this._fileName; }
            set { this._fileName = value; }
        }
        public bool NewFormat { get; set; }

        private string _serverFullName;
        public string ServerFullName
        {
            get { return this._serverFullName; }
            set { this._serverFullName = value; }
        }
        private DateTime? _serverDT;
        public DateTime? ServerDT
        {
            get { return this._serverDT; }
            set { this._serverDT = value; }
        }
        private DateTime? _uploadedDT;
        public DateTime? UploadedDT
        {
            get { return this._uploadedDT; }
            set { this._uploadedDT = value; }
        }
        private int? _serverLength;
        public int? ServerLength
        {
            get { return this._serverLength; }
            set { this._serverLength = value; }
        }
        public string ServerLengthTotal
        {
            get
            {
                // A null own length counts as 0. For example, an own 3000 bytes plus linked
                // lengths of 2120 and null sum to 5120, which shows as "5 KB".
                Int32 length = _serverLength == null ? 0 : (Int32)this._serverLength;
                // LinkedFiles may be replaced through its setter, so a null list is tolerated
                // here. Linked entries with no server length are skipped.
                if (LinkedFiles != null && LinkedFiles.Any(e => e.ServerLength != null))
                    length += this.LinkedFiles.Where(e => e.ServerLength != null).Sum(e => (Int32)e.ServerLength);
                // "n0" rounds to whole kilobytes with group separators. A total of exactly 0 gives
                // an empty string rather than "0 KB".
                return length == 0 ? "" : ((Double)length / 1024).ToString("n0") + " KB";
            }
        }

        private string _localFullName;
        public string LocalFullName
        {
            get { return this._localFullName; }
            set { this._localFullName = value; }
        }
        private DateTime? _localDT;
        public DateTime? LocalDT
        {
            get { return this._localDT; }
            set { this._localDT = value; }
        }
        private int? _localLength;
        public int? LocalLength
        {
            get { return this._localLength; }
            set { this._localLength = value; }
        }
        public string LocalLengthTotal
        {
            get
            {
                // Mirrors ServerLengthTotal but uses local lengths, so items or links with no
                // local copy add nothing.
                Int32 length = _localLength == null ? 0 : (Int32)this._localLength;
                if (LinkedFiles != null && LinkedFiles.Any(e => e.LocalLength != null))
                    length += this.LinkedFiles.Where(e => e.LocalLength != null).Sum(e => (Int32)e.LocalLength);
                return length == 0 ? "" : ((Double)length / 1024).ToString("n0") + " KB";
            }
        }

        private string _owner;
        public string Owner
        {
            get { return this._owner; }
            set { this._owner = value; }
        }

        /// <summary>
        ///		Difference action:
        ///			NoChange = 0
        ///			NewerFile = 1
        ///			OlderFile = 2
        /// </summary>
        public int Action
        {
            get
            {
                // A missing server time wins over everything, so an item with neither time yields
                // 2. The checks run in order: with ServerDT at 10:05 and LocalDT at 10:00, the
                // first three fail and the fourth returns 1.
                if (this.ServerDT == null)
                    return 2;
                if (this.LocalDT == null)
                    return 1;
                if (this.ServerDT == this.LocalDT)
                    return 0;
                if (this.ServerDT > this.LocalDT)
                    return 1;
                return 2;
            }
        }

        internal Guid identifier;
        internal Int32 position;

        private Boolean _isChecked;
        public Boolean IsChecked
        {
            get { return this._isChecked; }
            set { this._isChecked = value; }
        }

        private List<SyncFileItem> _linkedFiles;
        public List<SyncFileItem> LinkedFiles
        {
            get { return this._linkedFiles; }
            set { this._linkedFiles = value; }
        }

        /// <summary>
        /// The server-side name may embed a schema and a file name split by GlobalSettings.DSC.
        /// SchemaName, FileName and NewFormat are derived from that.
        /// </summary>
        public SyncFileItem(ResponseFileItem from, SyncFileType fileType)
        {
            this.ServerFullName = from.FileName;
            this.Owner = from.User;
            this.ServerLength = from.Length;
            //Remove extension
            this.SchemaName = Path.GetFileNameWithoutExtension(from.FileName);
            // Converted to local time because Action compares it directly with LocalDT.
            this.ServerDT = from.Modified.ToLocalTime();
            this.UploadedDT = from.Modified.ToLocalTime();
            this.FileType = fileType;
            this.LinkedFiles = new List<SyncFileItem>();
            // Without the separator, SchemaName keeps the extension-less whole name, FileName
            // stays null and NewFormat stays false. Otherwise parsing restarts from the text after
            // the first separator.
            Int32 separator = from.FileName.IndexOf(GlobalSettings.DSC);
            if (separator < 0)
                return;
            //Get rid of extension (if any)
            String fileName = Path.ChangeExtension(from.FileName.Substring(separator + 1), "");
            if (fileName.EndsWith("."))
            {
                fileName = fileName.Substring(0, fileName.Length - 1);
            }
            this.SchemaName = fileName;
            //Check for Server based report and map
            if (this.FileType != SyncFileType.Report && this.FileType != SyncFileType.Map)
            {
                // Reports and maps keep the whole remainder as SchemaName. For other types,
                // "x<sep>y<sep>z.ext" leaves the remainder "y<sep>z", so SchemaName becomes "y",
                // FileName becomes "z" and NewFormat is set.
                Int32 index = fileName.IndexOf(GlobalSettings.DSC);
                if (index >= 0)
                {	//New format
                    this.NewFormat = true;
                    this.SchemaName = fileName.Substring(0, index);
                    this.FileName = fileName.Substring(index + 1);
                }
            }
        }

        public SyncFileItem(ServerSchemaItem from)
        {
            // The device path has the schema extension appended, whereas the map constructor uses
            // the name as given. SchemaName keeps only the last segment of Name. No file-name
            // split is done, so FileName stays null.
            this.ServerFullName = Path.Combine(AuxiliaryData.GetDevicePath(""), from.Name + GlobalSettings.AmgFileExtension);
            this.SchemaName = Path.GetFileName(from.Name);
            this.FileType = SyncFileType.Devices;
            DateTime updated = from.Updated;
            this.ServerDT = updated.ToLocalTime();
            this.UploadedDT = updated.ToLocalTime();
            this.ServerLength = from.Length;
            this.LinkedFiles = new List<SyncFileItem>();
        }

        public SyncFileItem(ServerMapItem from)
        {
            this.ServerFullName = Path.Combine(AuxiliaryData.GetMapsPath(""), from.Name);
            this.SchemaName = Path.GetFileName(from.Name);
            this.FileType = SyncFileType.Map;
            DateTime updated = from.Updated;
            this.ServerDT = updated.ToLocalTime();
            this.UploadedDT = updated.ToLocalTime();
            this.ServerLength = from.Length;
            this.LinkedFiles = new List<SyncFileItem>();
        }
    }
}
