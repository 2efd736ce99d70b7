using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Modules.OnlineDeviceProvider;
using AutoGRAPHShell.UI.Modules.OnlineDeviceProvider;
using DataLoader;

/// <summary>
/// The requests an online loader sends for its devices' data and how it keeps the answers: each
/// device's data go to its folder (the serial, five digits) in the data folder, after the last file
/// held there.
/// </summary>
internal sealed partial class OnlineDeviceLoader
{
    private string DeviceFolder(ServerDeviceItem device)
    {
        return Path.Combine(this.dataFolder ?? string.Empty, device.Serial.ToString("D5"));
    }

    /// <summary>
    /// One request per device: the full data when fullRequest is set, else the data after the last
    /// file held for it.
    /// </summary>
    private RequestData[] PrepareRequests(bool fullRequest)
    {
        return this.LoadDevices()
            .GroupBy(device => device.Serial)
            .Select(group => group.First())
            .Select(device =>
            {
                string folder = this.DeviceFolder(device);
                FileInfo last = (fullRequest || !Directory.Exists(folder))
                    ? null
                    : new DirectoryInfo(folder).GetFiles(device.Serial.ToString("D5") + "_*.bin").OrderByDescending(file => file.Name).FirstOrDefault();
                return new RequestData
                {
                    ID = device.Serial,
                    Tag = device,
                    path = device.Serial.ToString(),
                    type = DataQueryType.Data,
                    lastFileName = (last == null) ? string.Empty : last.Name,
                    lastFileLength = (last == null) ? 0L : last.Length
                };
            })
            .ToArray();
    }

    /// <summary>
    /// Writes the answers into the devices' folders: a file is continued when the answer says so,
    /// else the file held under its name is kept as a backup and the data start it anew.
    /// </summary>
    private TransferStats ProcessResults(Task<IEnumerable<ResponseData>> response, RequestData[] requests, out bool hasData, bool forceRetry)
    {
        TransferStats stats = new TransferStats();
        hasData = false;
        Dictionary<int, RequestData> bySerial = requests.GroupBy(request => request.ID).ToDictionary(group => group.Key, group => group.First());

        foreach (ResponseData answer in response.Result ?? Enumerable.Empty<ResponseData>())
        {
            RequestData request;
            bySerial.TryGetValue(answer.ID, out request);
            ServerDeviceItem device = (answer.Tag ?? (request == null ? null : request.Tag)) as ServerDeviceItem;
            if (answer.error != DataLoaderCommonError.Ok || device == null || string.IsNullOrEmpty(answer.fileName))
            {
                if (answer.error == DataLoaderCommonError.Error && forceRetry)
                    stats.RetryCount++;
                else if (answer.error != DataLoaderCommonError.Ok)
                    stats.FailedCount++;
                continue;
            }
            if (answer.data == null || answer.data.Length == 0)
                continue;

            string folder = this.DeviceFolder(device);
            Directory.CreateDirectory(folder);
            string fileName = Path.Combine(folder, Path.GetFileName(answer.fileName));
            try
            {
                if (!answer.append && File.Exists(fileName) && !this.BackupFile(fileName))
                {
                    stats.FailedCount++;
                    continue;
                }
                using (FileStream stream = new FileStream(fileName, answer.append ? FileMode.Append : FileMode.Create, FileAccess.Write, FileShare.Read))
                    stream.Write(answer.data, 0, answer.data.Length);
            }
            catch (IOException error)
            {
                GlobalSettings.LogWarn("FileSaveException", error, null);
                stats.FailedCount++;
                continue;
            }

            hasData = true;
            this.onFileWrite?.Invoke(device.ID, device.Serial, answer.data.Length, fileName);
            if (device.SortData)
                this.sortHandler.ResortBinaries(device.Serial, folder, fileName, answer.data);

            PDeviceItem item = this.State[device.Serial];
            if (item != null)
            {
                item.LastFileName = Path.GetFileName(fileName);
                item.RecvTotal += answer.data.Length;
                this.State.AddItem(item);
            }
        }
        return stats;
    }

    private sealed partial class BatchLoadState
    {
        /// <summary>Loads one batch of the requests, trying again up to PartIndex times (the attempts).</summary>
        internal void LoadPart(int part)
        {
            RequestData[] batch = this.Requests.Skip(part * this.BatchSize).Take(this.BatchSize).ToArray();
            if (!batch.Any())
                return;
            int tries = this.PartIndex;
            while (tries > 0 && !this.Owner.StopSignal.WaitOne(0))
            {
                try
                {
                    Task<IEnumerable<ResponseData>> response = this.Owner.CurrentLoader.GetDataAsync(
                        batch,
                        this.TotalInfoHandler ?? (this.TotalInfoHandler = this.ApplyExpectedCounts),
                        this.ProgressHandler ?? (this.ProgressHandler = this.ReportProgress),
                        this.ForceRetry);
                    bool hasData;
                    this.Owner.ProcessResults(response, batch, out hasData, this.ForceRetry);
                    if (hasData)
                        this.Succeeded = true;
                    this.Owner.State.View.Time = DateTime.Now.Subtract(this.StartedAt);
                    return;
                }
                catch (Exception error)
                {
                    this.Owner.State.StartLoading(string.Format(this.Owner.StatusCodes.Label03, this.Owner.CurrentLoader, error.Message), null);
                    tries--;
                }
            }
        }
    }
}
