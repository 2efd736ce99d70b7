/*
 * Wraps a protocol BinaryFile as an explorer item, with its properties reading and writing
 * straight through to the wrapped object. The wrapped file's PropertyChanged events are re-raised
 * with this item as sender, so bindings on the item see changes made to the underlying file.
 */
namespace RennoNo.UI.Module.Form.ExplorerItems
{
    using System;
    using System.ComponentModel;
    using ServerProtocol.Structure;

    public class BinaryFileItem : INamedItem, INotifyPropertyChanged, IBinaryFile
    {
        /// <summary>
        /// Set once in the constructor and never null, so every pass-through member can dereference
        /// it without checks.
        /// </summary>
        private readonly BinaryFile _binaryFile;

        public BinaryFile BinaryFile => this._binaryFile;

        public event PropertyChangedEventHandler PropertyChanged;

        public int DeviceSerialNumber
        {
            get => this.BinaryFile.DeviceSerialNumber;
            set => this.BinaryFile.DeviceSerialNumber = value;
        }

        public string Name
        {
            get => this.BinaryFile.Name;
            set {}
        }

        /// <summary>
        /// Equals Name, so two files with the same name also share a unique name.
        /// </summary>
        public string UniqueName => this.Name;

        /// <summary>A device file is one of the device's list of all files.</summary>
        public RennoNo.UI.Module.Loading.LoadingTask.LogFileType LogFileType => RennoNo.UI.Module.Loading.LoadingTask.LogFileType.Bin;

        /// <summary>The kind of request the file is loaded by.</summary>
        public ServerProtocol.RequestFileType RequestFileType => this.Type.ToRequestFileType();

        /// <summary>The request for the part of the file not here yet (from the local size on).</summary>
        public ServerProtocol.Universal.Requests.FileRequest LocalRequest() =>
            new ServerProtocol.Universal.Requests.FileRequest(this.Date, this.SizeOnClient, Math.Max(0, this.SizeOnServer - this.SizeOnClient));

        /// <summary>
        /// RequestFileType is derived from this on every read, so changing Type also changes the
        /// kind of request used.
        /// </summary>
        public FileType Type
        {
            get => this.BinaryFile.Type;
            set => this.BinaryFile.Type = value;
        }

        public DateTime Date
        {
            get => this.BinaryFile.Date;
            set => this.BinaryFile.Date = value;
        }

        public FileSizeStatus Status => this.BinaryFile.Status;

        /// <summary>
        /// LocalRequest starts at this offset: with 300 bytes here and 1000 on the server it asks
        /// for 700 bytes from offset 300; if the client size exceeds the server size the length
        /// clamps to 0.
        /// </summary>
        public int SizeOnClient
        {
            get => this.BinaryFile.SizeOnClient;
            set => this.BinaryFile.SizeOnClient = value;
        }

        public int SizeOnServer
        {
            get => this.BinaryFile.SizeOnServer;
            set => this.BinaryFile.SizeOnServer = value;
        }

        public byte[] BinaryData
        {
            get => this.BinaryFile.BinaryData;
            set => this.BinaryFile.BinaryData = value;
        }

        public BinaryFileItem(BinaryFile binaryFile)
        {
            if (binaryFile == null)
            {
                throw new ArgumentNullException(nameof(binaryFile));
            }

            this._binaryFile = binaryFile;
            binaryFile.PropertyChanged += this.BinaryFile_PropertyChanged;
        }

        private void BinaryFile_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Event args are passed on unchanged, so property names match this item's pass-through
            // properties.
            this.PropertyChanged?.Invoke(this, e);
        }
    }
}
