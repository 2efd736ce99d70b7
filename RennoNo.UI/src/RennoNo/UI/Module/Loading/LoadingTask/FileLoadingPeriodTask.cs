/*
 * Downloads files of one type from a data loader for a date range per device, keeping one
 * FilesRequestForPeriod per device serial number in both a list and a dictionary keyed by serial.
 * In fast mode the server's files are returned as they arrive. Otherwise the received list is
 * walked in chunks, each file's size is compared with the copy the file provider already has, and
 * only differing files are fetched again. Each handled file moves its device's DateFrom past the
 * file's date, so the snapshot built from the same request objects carries that progress.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Utils;
using NLog;
using ServerProtocol;
using ServerProtocol.Structure;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Requests;
using TKCommon.Extensions;

using ExclusiveDeviceDirectoryLocker = System.Object;
namespace RennoNo.UI.Module.Loading.LoadingTask
{
  public class FileLoadingPeriodTask : FileLoadingTask
  {
    /// <summary>
    /// Number of received files compared with local copies before their re-request is issued.
    /// </summary>
    private const int ChunkSize = 30;

    /// <summary>
    /// Fast mode skips the size comparison; Full mode is also passed to the file handler.
    /// </summary>
    protected LoadingMode LoadingMode;
    private readonly List<FilesRequestForPeriod> requests;
    /// <summary>
    /// Holds the same request objects as the list, so a DateFrom change made through it shows in
    /// the list and in snapshots.
    /// </summary>
    private readonly Dictionary<int, FilesRequestForPeriod> requestsDictionary;

    public override string Name { get; set; } = "Задача по загрузке файлов за период";

    /// <summary>Создает новый экземпляр класса <see cref="FileLoadingPeriodTask"/></summary>
    /// <param name="loadingMode">Режим загрузки</param>
    /// <param name="fileType">Тип файла</param>
    /// <param name="dataLoader">Устройство, с которого идет загрузка</param>
    /// <param name="fileProvider">Поставщик файлов</param>
    /// <param name="loadedFileHandler">Обработчик загруженных файлов</param>
    /// <param name="directoryLocker">Блокировщик каталогов</param>
    protected FileLoadingPeriodTask(
      LoadingMode loadingMode,
      RequestFileType fileType,
      IDataLoader dataLoader,
      IFileProvider fileProvider,
      ILoadedFileHandler loadedFileHandler,
      IDirectoryLocker directoryLocker) : base(fileProvider, loadedFileHandler, directoryLocker)
    {
      LoadingMode = loadingMode;
      FileType = fileType;
      DataLoader = dataLoader;
    }

    public FileLoadingPeriodTask(LoadingMode loadingMode, RequestFileType fileType, IDataLoader dataLoader, List<Device> devices, DateTime startPeriod,
      DateTime endPeriod, IFileProvider fileProvider, ILoadedFileHandler loadedFileHandler, IDirectoryLocker directoryLocker) :
      this(loadingMode, fileType, dataLoader, fileProvider, loadedFileHandler, directoryLocker)
    {
      if (devices == null)
        throw new ArgumentNullException(nameof(devices));
      if (!devices.Any())
        throw new ArgumentException("В параметре devices не передано ни одного прибора.", nameof(devices));

      //создаем запросы и распределяем их по приборам
      requests = dataLoader.GetFilesRequestsForPeriods(devices, startPeriod, endPeriod).ToList();
      try
      {
        // ToDictionary throws ArgumentException on a repeated key; it is rethrown with a message
        // naming duplicate serial numbers.
        requestsDictionary = requests.ToDictionary(e => e.DeviceSerialNumber);
      }
      catch (ArgumentException)
      {
        throw new ArgumentException("В параметре requests переданы запросы с одинаковыми серийными номерами.", nameof(devices));
      }
    }

    public FileLoadingPeriodTask(LoadingMode loadingMode, RequestFileType fileType, IDataLoader dataLoader, List<FilesRequestForPeriod> requests,
      IFileProvider fileProvider, ILoadedFileHandler loadedFileHandler, IDirectoryLocker directoryLocker) : this(loadingMode, fileType, dataLoader, fileProvider, loadedFileHandler, directoryLocker)
    {
      // A null list fails here with ArgumentNullException from Any; the list itself is kept, not
      // copied.
      if (!requests.Any())
        throw new ArgumentException("В параметре requests запросы не переданы.", nameof(requests));

      this.requests = requests;
      try
      {
        requestsDictionary = requests.ToDictionary(e => e.DeviceSerialNumber);
      }
      catch (ArgumentException)
      {
        throw new ArgumentException("В параметре requests переданы запросы с одинаковыми серийными номерами.", nameof(requests));
      }
    }

    /// <summary>
    /// Requests are already built by the constructors.
    /// </summary>
    protected override void PrepareRequests()
    {
    }

    protected override IEnumerable<BinaryFile> LoadFilesNoAttemptsControl()
    {
      // Fast mode yields the server's files directly, with no local size check.
      if (LoadingMode == LoadingMode.Fast)
        return DataLoader.GetFiles(RequestType.FilesFast, FileType, requests, ResetEvent).SelectMany(e => e);
      IEnumerable<BinaryFile> receivedFiles = DataLoader.GetFiles(RequestType.Files, FileType, requests, ResetEvent).SelectMany(e => e);
      // The result is lazy: no chunk is compared and no re-request is made until the caller
      // enumerates it.
      return ProcessReceivedFiles(receivedFiles);
    }

    private IEnumerable<BinaryFile> ProcessReceivedFiles(IEnumerable<BinaryFile> receivedFiles)
    {
      foreach (BinaryFile[] binaryFiles in receivedFiles.TakeBy(ChunkSize))
      {
        // An empty chunk ends the sequence.
        if (binaryFiles.Length == 0)
          yield break;
        // Cancellation is checked once per chunk, before any provider lookups.
        ThrowIfCancellationRequested();

        UpdateRequestsByChunk(binaryFiles);
        // Files whose client and server sizes match are dropped and never yielded.
        IEnumerable<DeviceFilesRequest> recallingRequests = binaryFiles
          .Where(e => e.SizeOnClient != e.SizeOnServer)
          .Select(GetRecallingRequest);
        IEnumerable<BinaryFile> recalledBinaryFiles = DataLoader.GetFiles(RequestType.FilesFast, FileType, recallingRequests, ResetEvent).SelectMany(e => e);

        foreach (BinaryFile binaryFile in recalledBinaryFiles)
          yield return binaryFile;
      }
    }

    protected override void UpdateRequests(BinaryFile loadedFile)
    {
      FilesRequestForPeriod request;
      // Files for serials not among the requests are ignored here.
      if (requestsDictionary.TryGetValue(loadedFile.DeviceSerialNumber, out request))
        request.DateFrom = loadedFile.Date.AddDays(1);
    }

    protected override void Handle(BinaryFile binaryFile)
    {
      LoadedFileHandler.Handle(binaryFile,
        LoadingMode == LoadingMode.Full);
      // The indexer requires the file's serial to be among the requests; a file dated on the 5th
      // moves DateFrom to the 6th.
      requestsDictionary[binaryFile.DeviceSerialNumber].DateFrom = binaryFile.Date.AddDays(1);
    }

    private void UpdateRequestsByChunk(BinaryFile[] binaryFiles)
    {
      for (int i = 0; i < binaryFiles.Length; i++)
      {
        BinaryFile binaryFile = binaryFiles[i];
        //Получаем информацию о загруженном ранее файле
        BinaryFile receivedBinaryFile = FileProvider.GetFile(binaryFile, false);
        // A file the provider does not have gets client size 0, so it differs from any nonzero
        // server size.
        binaryFile.SizeOnClient = receivedBinaryFile?.SizeOnClient ?? 0; //выставляем клиентский размер
      }
    }

    protected override void LockDeviceDirectories()
    {
      Logger logger = DeviceDataLoaderModule.Logger;
      string debugLogMessage = $"Запущен процесс получения монопольного доступа на присоединение каталогов для задачи {TaskId}. Получение доступа для приборов {requestsDictionary.Keys.Count}...";
      logger.Trace(debugLogMessage);

      OnLogMessageAppeared(new GettingExclusiveAccessLogMessageEventArgs(DataLoader.Host,
        LogFileType));

      int totalIgnored = 0;
      // Devices are locked in ascending serial order; devices already in Lockers are skipped.
      foreach (int deviceSerialNumber in requestsDictionary.Keys.OrderBy(e => e))
      {
        ThrowIfCancellationRequested();
        if (Lockers.ContainsKey(deviceSerialNumber))
          continue;

        // Counts the devices locked during this call, reported later next to the total number of
        // lockers held.
        totalIgnored++;
        //Пытаемся 30 мин получить монопольный доступ к каталогу
        ExclusiveDeviceDirectoryLocker directoryLocker = DirectoryLocker.LockDeviceDirectory(deviceSerialNumber, FileType, TimeSpan.FromMilliseconds(120), TimeSpan.FromMinutes(30), ResetEvent);
        // A null locker ends the whole task with TimeoutException; directories already locked stay
        // in Lockers.
        if (directoryLocker == null)
          throw new TimeoutException("Превышено время ожидания при попытке блокировки каталога прибора.");

        Lockers.Add(deviceSerialNumber, directoryLocker);
      }

      DeviceDataLoaderModule.Logger.Trace($"Задачи {TaskId} был получен монопольный доступ к каталогам: {requestsDictionary.Keys.Count} приборов.");

      OnLogMessageAppeared(
        new ExclusiveAccessObtainedLogMessageEventArgs(DataLoader.Host,
          LogFileType, totalIgnored, Lockers.Count));
    }

    protected override IFileLoadingTaskSnapshot GetTaskSnapshot()
    {
      // Gets the live request list, whose DateFrom values reflect files handled so far.
      return new PeriodSnapshot(DataLoader.Host, FileType, LoadingMode, requests);
    }

    protected override void Dispose(bool disposing)
    {
      // The Disposed flag makes repeated calls do nothing.
      if (Disposed) return;
      Disposed = true;
      base.Dispose(disposing);
    }

    private DeviceFilesRequest GetRecallingRequest(BinaryFile binaryFile)
    {
      // The second argument is the client size only when it is smaller than the server size,
      // otherwise 0: client 400, server 1000 gives (date, 400, 1000); client 1200, server 1000
      // gives (date, 0, 1000).
      FileRequest fileRequest = new FileRequest(binaryFile.Date, binaryFile.SizeOnClient < binaryFile.SizeOnServer ? binaryFile.SizeOnClient : 0, binaryFile.SizeOnServer);
      // The device password comes from the stored request, so the file's serial must be among the
      // requests.
      return new DeviceFilesRequest(binaryFile.DeviceSerialNumber,
        requestsDictionary[binaryFile.DeviceSerialNumber].DevicePassword, new[] { fileRequest });
    }
  }
}
