/*
 * Stores and reads per-device binary files in a local data folder supplied by the shell. Each file
 * is named from the device number, a date and a type extension. Reads (GetFile, GetLastFileInfo,
 * GetFileNames) find the device folder through GetDirectoryPath. That method adds a sorted-folder
 * suffix only for devices in sortedDevices, a set that UpdateSortSettings rebuilds from the
 * shell's device settings whenever a different ShellProvider is assigned. CreateFile first moves
 * an existing copy aside as a .bak file, and both CreateFile and AppendFile write through
 * WriteFile, which checks the final length against the server's size; for log files the compressor
 * may shrink the older or the new data. GetFile and GetLastFileInfo return null, and writes throw,
 * when IsAvailable is false.
 */
namespace RennoNo.UI.Module.Loading {
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using AGInterfaces;
	using AGInterfaces.UI;
	using RennoNo.Module.Settings;
    using RennoNo.UI.Module.Sorting;
    using ServerProtocol;
    using ServerProtocol.Structure;

    public partial class LocalFileProvider : IFileProvider {
        private const string BakFileExtension = ".bak";
        private const string InvalidFileExtension = ".invalid";
        /// <summary>
        /// Composite format built once: the number placeholder uses
        /// BinaryFile.NumberParameterFormat and the date placeholder uses DateTimeFormat, joined by
        /// '-'. GetFileName fills both and appends the extension. EnumerateFileNames passes '*' as
        /// the second argument, and since a char ignores the format string this yields a
        /// "&lt;number&gt;-*" search pattern.
        /// </summary>
        private static readonly string FileNameFormat = string.Format(
                "{{0:{0}}}{1}{{1:{2}}}", BinaryFile.NumberParameterFormat, '-', DateTimeFormat);

        private AGInterfaces.IAutoGRAPHShell shellProvider;
        private readonly ISortTypeController sortTypeController;
        private readonly IFileCompressor fileCompressor;
        /// <summary>
        /// volatile so a change made on another thread is seen by the next CreateFile without
        /// locking.
        /// </summary>
        private volatile bool compressCompletedFiles;

        public AGInterfaces.IAutoGRAPHShell ShellProvider {
            get { return shellProvider; }
            set {
                // Null and the current value are ignored, so the sorted-device set is rebuilt only
                // when a different shell is assigned. Assigning null never clears the provider.
                if (value != null && shellProvider != value) {
                    shellProvider = value;
                    UpdateSortSettings();
                }
            }
        }

        public bool CompressCompletedFiles {
            get { return compressCompletedFiles; }
            set { compressCompletedFiles = value; }
        }

        public bool IsAvailable {
            get {
                // An explicit cast: a shell object that does not implement the UI interface makes
                // this throw InvalidCastException rather than report unavailable.
                var tmpProvider = (AGInterfaces.UI.IAutoGRAPHShell)ShellProvider;
                return tmpProvider != null && tmpProvider.DevicesProvider.IsConnected() && (!string.IsNullOrEmpty(DataPath));
            }
        }

        public string DataPath {
            get {
                var tmpProvider = (AGInterfaces.UI.IAutoGRAPHShell)ShellProvider;
                // Null when no shell has been set; otherwise the folder reported by the devices
                // provider.
                return (tmpProvider?.DevicesProvider.GetDataFolder());
            }
        }

        /// <summary>
        /// The Obsolete attribute makes each use raise an obsolete warning. All access locks on the
        /// set itself because UpdateSortSettings replaces its contents while IsSortedDevice reads
        /// it.
        /// </summary>
        [Obsolete("Использовать только в методах Обновление и ТребуетсяСортировка")]
        private readonly HashSet<int> sortedDevices = new HashSet<int>();


        public LocalFileProvider(ISortTypeController sortTypeController, IFileCompressor fileCompressor) {
            this.sortTypeController = sortTypeController;
            this.fileCompressor = fileCompressor;
        }

        public BinaryFile GetFile(BinaryFile binaryFile, bool withData = false) {
            return (GetFile(binaryFile.DeviceSerialNumber, binaryFile.Date, binaryFile.Type, withData));
        }

        public virtual BinaryFile GetFile(
                int deviceNumber, DateTime date, FileType fileType, bool withData = false) {
            // Returns null rather than throwing, both when storage is unavailable and when no file
            // exists under the computed name.
            if (!IsAvailable) return (null);

            var fileFullName = Path.Combine(GetDirectoryPath(deviceNumber, fileType), GetFileName(deviceNumber, date, fileType));

            if (!File.Exists(fileFullName)) return (null);

            var fileInfo = new FileInfo(fileFullName);
            // SizeOnClient is the on-disk length; the content is loaded only when withData is
            // true.
            var result = new BinaryFile(deviceNumber, date, fileType) {
                SizeOnClient = (int)fileInfo.Length,
                BinaryData = withData ? File.ReadAllBytes(fileFullName) : null
            };

            return (result);
        }

        public virtual BinaryFile GetLastFileInfo(int deviceNumber, RequestFileType fileType) {
            if (!IsAvailable) return (null);

            // Takes the candidate chosen by GetLatestFilePath and rebuilds the BinaryFile from its
            // name alone.
            var fileFullName = GetLatestFilePath(deviceNumber, fileType);

            if (fileFullName == null) return (null);

            // The date is the text after the first '-' in the name without extension, parsed as
            // UTC; ParseFileType throws for an extension it does not know.
            var date = ParseDate(Path.GetFileNameWithoutExtension(fileFullName).Split(new[] { '-' })[1]);
            var type = ParseFileType(Path.GetExtension(fileFullName));

            var result = new BinaryFile(deviceNumber, date, type) {
                SizeOnClient = (int)new FileInfo(fileFullName).Length
            };

            return (result);
        }

        public virtual void CreateFile(BinaryFile binaryFile, bool rewriteOnly) {
            // Unless rewriteOnly is set, an existing file that already begins with the new data is
            // kept. Example: existing 100 bytes and new 80 bytes with the same first 80 gives a
            // return. If only 50 matching bytes exist, ReadFileStart returns 50, the length test
            // fails and the file is rewritten. A null from a failed read also forces a rewrite.
            if (!rewriteOnly) {
                var fileFullName = GetFullFileName(binaryFile);

                if (File.Exists(fileFullName)) {

                    var arrayForCompare = ReadFileStart(fileFullName, binaryFile.BinaryData.Length);

                    if (arrayForCompare != null && StartsEqual(arrayForCompare, binaryFile.BinaryData) &&
                            arrayForCompare.Length >= binaryFile.BinaryData.Length) {

                        return;
                    }
                }
            }

            // The current file is renamed to .bak before anything is written, replacing an earlier
            // backup, and this happens before the previous-log lookup below.
            SetAsBakFile(binaryFile);

            // With compression on and a previous log for the device: if that log is older, it is
            // compressed in place and the new file is written plainly; otherwise the new file is
            // written with stream compression. Files of other types, or logs with no previous log,
            // are written uncompressed.
            if (CompressCompletedFiles && IsLogFile(binaryFile) &&
                    GetLastFileInfo(binaryFile.DeviceSerialNumber, binaryFile.Type.ToRequestFileType()) is BinaryFile fileInfo) {

                if (fileInfo.Date < binaryFile.Date) {

                    CompressFile(GetFullFileName(fileInfo));
                    WriteFile(binaryFile, FileMode.Create);

                } else {
                    WriteFile(binaryFile, FileMode.Create, true);
                }

            } else {

                WriteFile(binaryFile, FileMode.Create);
            }
        }

        public virtual void AppendFile(BinaryFile binaryFile) {
            // WriteFile's size check then compares the whole file length, not just the appended
            // part, with SizeOnServer.
            WriteFile(binaryFile, FileMode.Append);
        }

        public void SetAsBakFile(BinaryFile binaryFile) {
            if (!IsAvailable) throw new InvalidOperationException("Внутреннее хранилище данных недоступно");

            var fileFullName = Path.Combine(GetDirectoryPath(binaryFile.DeviceSerialNumber, binaryFile.Type), GetFileName(binaryFile));

            // Having nothing to back up is not an error.
            if (!File.Exists(fileFullName)) return;

            var destinationFileName = fileFullName + BakFileExtension;

            // File.Move fails when the target exists, so the older backup is deleted first; only
            // one .bak copy per file is kept.
            if (File.Exists(destinationFileName))
                File.Delete(destinationFileName);

            File.Move(fileFullName, destinationFileName);
        }

        public IEnumerable<string> GetFileNames(
                int deviceNumber, string directory, bool includeInvalid, params FileType[] fileTypes) {
            // Each type contributes one suffix; the RequestFileType overload below may contribute
            // several per type through ToFileExtensions.
            var possibleExtensions = fileTypes.Select(e => ".*" + e.ToFileExtension()).ToArray();
            return (EnumerateFileNames(deviceNumber, directory, includeInvalid, possibleExtensions));
        }

        public IEnumerable<string> GetFileNames(
                int deviceNumber, string directory, bool includeInvalid, params RequestFileType[] fileTypes) {
            var possibleExtensions = fileTypes.Select(e => e.ToFileExtensions()).SelectMany(e => e).Select(e => ".*" + e).ToArray();
            return (EnumerateFileNames(deviceNumber, directory, includeInvalid, possibleExtensions));
        }

        public IEnumerable<string> GetFileNames(
                int deviceNumber, string directory, params FileType[] fileTypes) {
            // These shorthand overloads never include invalid-marked files.
            return (GetFileNames(deviceNumber, directory, false, fileTypes));
        }

        public IEnumerable<string> GetFileNames(
                int deviceNumber, string directory, params RequestFileType[] fileTypes) {
            return (GetFileNames(deviceNumber, directory, false, fileTypes));
        }

        public IEnumerable<string> GetFileNames(
                int deviceNumber, FileType fileType, bool includeInvalid = false) {
            // The ShouldBeSorted result is passed as GetDirectoryPath's unsortedRequired flag, so
            // true selects the folder without the sorted suffix.
            var directoryPath = GetDirectoryPath(deviceNumber, sortTypeController.ShouldBeSorted(fileType));
            return (GetFileNames(deviceNumber, directoryPath, includeInvalid, fileType));
        }

        public IEnumerable<string> GetFileNames(
                int deviceNumber, RequestFileType fileType, bool includeInvalid = false) {
            var directoryPath = GetDirectoryPath(deviceNumber, sortTypeController.ShouldBeSorted(fileType));
            return (GetFileNames(deviceNumber, directoryPath, includeInvalid, fileType));
        }

        public void UpdateSortSettings() {
            var tmpProvider = ShellProvider;

            if (tmpProvider != null) {
                var devices = tmpProvider.GetElementNodes(ElementType.Device, default, true);
                // The query is deferred, so GetSerialNumber and the settings lookup for each
                // device run during the foreach, inside the lock. Nodes without a serial number
                // become null and IsSortingEnabled drops them; a null node list yields an empty
                // set.
                var newSortedDevices = devices?.Where(e => e.Type == GroupNodeType.Element)
                        .Select(GetSerialNumberAndGuid).Where(IsSortingEnabled).Select(e => e.Item1) ?? new int[0];

                // Cleared and refilled under one lock so IsSortedDevice never sees a half-built
                // set.
                lock (sortedDevices) {
                    sortedDevices.Clear();

                    foreach (var sortedSerialNumber in newSortedDevices) {
                        sortedDevices.Add(sortedSerialNumber);
                    }
                }

            } else {
                // With no shell, no device counts as sorted.
                lock (sortedDevices) {
                    sortedDevices.Clear();
                }
            }
        }

        /// <summary>
        /// Returns up to maxArraySize bytes from the start of the file, fewer when the file is
        /// shorter; any exception gives null.
        /// </summary>
        private byte[] ReadFileStart(string filePath, int maxArraySize) {
            byte[] fileStart;

            try {
                using (var fileStream = File.OpenRead(filePath)) {
                    maxArraySize = (int)Math.Min(fileStream.Length, maxArraySize);

                    var numberOfBytesRead = 0;
                    fileStart = new byte[maxArraySize];
                    // Read may return fewer bytes than requested, so the loop continues until the
                    // buffer is full.
                    while (numberOfBytesRead < maxArraySize) {
                        numberOfBytesRead += fileStream.Read(
                            fileStart, numberOfBytesRead, maxArraySize - numberOfBytesRead);
                    }
                }
            } catch (Exception ) {
                fileStart = null;
            }

            return (fileStart);
        }

        /// <summary>
        /// Only the common prefix is compared, and the caller checks lengths separately. An empty
        /// array matches anything.
        /// </summary>
        private bool StartsEqual(byte[] array1, byte[] array2) {
            var minArraySize = Math.Min(array1.Length, array2.Length);
            for (var i = 0; i < minArraySize; i++) {
                if (array1[i] != array2[i]) return (false);
            }

            return (true);
        }

        private void WriteFile(BinaryFile binaryFile, FileMode fileMode, bool shouldBeCompressed = false) {
            if (!IsAvailable) throw new InvalidOperationException("Внутреннее хранилище данных недоступно");
            // Missing or empty data is rejected before any folder or file is touched.
            if ((binaryFile.BinaryData == null) || (binaryFile.BinaryData.Length == 0)) throw new ArgumentException();

            var deviceNumber = binaryFile.DeviceSerialNumber;
            var directoryPath = GetDirectoryPath(deviceNumber, binaryFile.Type);
            // Creates the device folder on first write; does nothing if it already exists.
            Directory.CreateDirectory(directoryPath);

            var fileFullName = Path.Combine(directoryPath, GetFileName(binaryFile));
            using (var fileStream = new FileStream(fileFullName, fileMode)) {
                // Compression is applied to the freshly opened stream before any data is written.
                if (shouldBeCompressed) {
                    CompressStream(fileStream);
                }
                using (var binaryWriter = new BinaryWriter(fileStream)) {
                    binaryWriter.Write(binaryFile.BinaryData);
                }
            }

            var finalFileInfo = new FileInfo(fileFullName);
            // On a size mismatch the just-written file is moved to .bak so it does not remain as
            // the current copy, and CheckSizeException then reports the expected and actual sizes.
            if (finalFileInfo.Length != binaryFile.SizeOnServer) {
                SetAsBakFile(binaryFile);
                throw new CheckSizeException(fileFullName, binaryFile.SizeOnServer, (int)finalFileInfo.Length);
            }
        }

        /// <summary>
        /// Failures are logged and swallowed, so CreateFile goes on writing the new file even if
        /// compressing the old one fails.
        /// </summary>
        private void CompressFile(string fileFullName) {
            try {
                var compressionResult = (fileCompressor.Compress(fileFullName, FileCompressionType.Lznt1));
                if (compressionResult != FileCompressorOperationResult.Success) {
                    ShellProvider.Logger.LogError(
                            "Произошла ошибка во время сжатия файла ресурса. Код ошибки: " +
                            compressionResult.ToString());
                }
            } catch (Exception ex) {
                ShellProvider.Logger.LogError(
                        "Произошла ошибка во время сжатия файла ресурса: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Same error handling as CompressFile, but logging is skipped when no shell is set.
        /// </summary>
        private void CompressStream(FileStream fileStream) {

            try {
                var compressionResult = fileCompressor.Compress(fileStream, FileCompressionType.Lznt1);

                if (compressionResult != FileCompressorOperationResult.Success) {
                    ShellProvider?.Logger.LogError(
                            "Произошла ошибка во время сжатия файла ресурса. Код ошибки: " +
                            compressionResult.ToString());
                }
            } catch (Exception ex) {
                ShellProvider?.Logger.LogError(
                        "Произошла ошибка во время сжатия файла ресурса: " + ex.Message, ex);
            }
        }

        private static IEnumerable<string> EnumerateFileNames(
                int deviceNumber, string directory, bool includeInvalid = false, params string[] possibleExtensions) {

            // A missing folder gives an empty result instead of an exception from EnumerateFiles.
            if (!Directory.Exists(directory)) return (new string[0]);

            // Each allowed suffix is duplicated with ".invalid" appended, so the filter also
            // accepts invalid-marked names.
            if (includeInvalid) {
                possibleExtensions = possibleExtensions
                        .Concat(possibleExtensions.Select(e => e + InvalidFileExtension)).ToArray();
            }

            var fileNameFormat = string.Format(FileNameFormat, deviceNumber, '*');

            // A file passes only if it ends in an allowed suffix and the part of its name before
            // the last dot is exactly 14 characters long.
            return Directory.EnumerateFiles(directory, fileNameFormat + ".*").Where(file => {
                var dotIndex = file.LastIndexOf('.');
                var slashIndex = file.LastIndexOf(Path.DirectorySeparatorChar);

                return possibleExtensions.Any(file.EndsWith) && dotIndex - slashIndex - 1 == 14;
            });
        }

        private string GetLatestFilePath(int deviceNumber, RequestFileType fileType) {
            var filePathes = GetFileNames(deviceNumber, fileType);

            if (filePathes == null) return (null);

            string latestFilePath = null;

            // Picks the greatest path by invariant, case-insensitive comparison. All candidates
            // share the folder and "<number>-" prefix, so the date text and extension decide the
            // result; the result is null when nothing matches.
            foreach (var filePath in filePathes) {
                if (latestFilePath == null ||
                        string.Compare(filePath, latestFilePath, StringComparison.InvariantCultureIgnoreCase)
                        > 0) {
                    latestFilePath = filePath;
                }
            }

            return latestFilePath;
        }
        
        /// <summary>
        /// Yields DataPath/&lt;device folder&gt;/&lt;suffix&gt;; Path.Combine with an empty suffix
        /// stops at the device folder. Example: a device in sortedDevices with unsortedRequired
        /// false gets the suffix subfolder, while the same device with unsortedRequired true, or an
        /// unlisted device, gets the device folder.
        /// </summary>
        public string GetDirectoryPath(int deviceNumber, bool unsortedRequired) {
            var outputDirectoryPath = DataPath;
            var folderName = deviceNumber.ToString(Settings.CommonFolderNameFormat);
            var postFix = unsortedRequired || !IsSortedDevice(deviceNumber)
                ? string.Empty : Settings.SortedFolderSuffix;

            return Path.Combine(outputDirectoryPath, folderName, postFix);
        }

        public string GetDirectoryPath(int deviceNumber, FileType fileType) {
            return (GetDirectoryPath(deviceNumber, sortTypeController.ShouldBeSorted(fileType)));
        }

        public string GetFileName(IBinaryFile binaryFile) {
            return (GetFileName(binaryFile.DeviceSerialNumber, binaryFile.Date, binaryFile.Type));
        }

        public string GetFileName(int deviceNumber, DateTime date, FileType fileType) {
            // Fills the number and date parts of FileNameFormat and adds the type's extension
            // through FileExtensionFormat.
            var result = string.Format(FileNameFormat + FileExtensionFormat, deviceNumber, date, fileType.ToFileExtension());
            return result;
        }

        public string GetFullFileName(IBinaryFile binaryFile) {
            return (GetFullFileName(binaryFile.DeviceSerialNumber, binaryFile.Date, binaryFile.Type));
        }

        public string GetFullFileName(int deviceNumber, DateTime date, FileType fileType) {
            return (Path.Combine(GetDirectoryPath(deviceNumber, fileType), GetFileName(deviceNumber, date, fileType)));
        }

        private bool IsSortedDevice(int deviceNumber) {
            lock (sortedDevices) {
                return (sortedDevices.Contains(deviceNumber));
            }
        }

        private static FileType ParseFileType(string fileExtension) {
            // Exact, case-sensitive matching against the configured extensions; anything else
            // throws.
            if (fileExtension == Settings.LogFileExtension) return (FileType.Log);
            if (fileExtension == Settings.BinaryFileExtension) return (FileType.BinaryEvs);
            if (fileExtension == Settings.JournalFileExtension) return (FileType.Journal);
            if (fileExtension == Settings.CalibrationFactorsFileExtension) return (FileType.CalibrationFactors);

            throw new ArgumentOutOfRangeException(nameof(fileExtension), fileExtension);
        }

        private static DateTime ParseDate(string value) {
            // AssumeUniversal treats the text as UTC, and ToUniversalTime keeps the result in UTC
            // rather than converting it to local time.
            return (DateTime.ParseExact(value,
                DateTimeFormat, null, DateTimeStyles.AssumeUniversal).ToUniversalTime());
        }

        private static bool IsLogFile(IBinaryFile binaryFile) {
            // Decided through the request-type mapping, so any FileType that maps to
            // RequestFileType.Log counts.
            return (binaryFile.Type.ToRequestFileType() == RequestFileType.Log);
        }

        private Tuple<int, Guid> GetSerialNumberAndGuid(GroupOrElementInfo elementInfo) {
            // Null when the shell has no serial number for this GUID; IsSortingEnabled then
            // rejects the entry.
            var serialNumber = ShellProvider.GetSerialNumber(elementInfo.GUID);
            if (!serialNumber.HasValue) return null;

            return new Tuple<int, Guid>((int) serialNumber, elementInfo.GUID);
        }

        private bool IsSortingEnabled(Tuple<int, Guid> serialNumberAndGuid) {
            if (serialNumberAndGuid == null) return false;

            // Uses the first DataSort setting the shell returns for the device's GUID.
            var settings = AutoGraphSettingsExtensions.FirstSettingOfType<DataSortSettings>(ShellProvider.GetMySettings(
                SettingsType.DataSort, ElementType.Device, serialNumberAndGuid.Item2));

            return settings.SortData;
        }
    }
}
