using System;
using System.ComponentModel;
using System.IO;
using System.Net;

namespace JallaDex.UI
{
	// The download worker's handlers StartDownload hooks and no file holds, written from their
	// calls: the map file is fetched from its address into the maps folder; the result's
	// TargetPath carries the error text (empty on success), SelectedNames the maps written.
	public partial class ucDownloadFileFromServer
	{
		void worker_DoWork(object sender, DoWorkEventArgs e)
		{
			ProgressWorker worker = sender as ProgressWorker;
			DownloadJob job = (DownloadJob)e.Argument;
			string target = Path.Combine(job.SourcePath, Path.GetFileName(job.Map.Name));
			string part = target + ".part";
			try
			{
				HttpWebRequest request = CreateWebRequest(job.Map.SourceUrl);
				if (job.Attempts > 0)
					request.Timeout = job.Attempts;
				using (WebResponse response = request.GetResponse())
				using (Stream input = response.GetResponseStream())
				using (FileStream output = File.Create(part))
				{
					long total = response.ContentLength, done = 0;
					byte[] buffer = new byte[81920];
					int read;
					while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
					{
						if (worker.PollCancellation())
							break;
						output.Write(buffer, 0, read);
						done += read;
						if (total > 0)
							worker.ReportProgress((int)(done * 100 / total), job.Map);
					}
				}
				if (worker.CancellationRequested)
				{
					File.Delete(part);
					return;
				}
				if (File.Exists(target))
					File.Delete(target);
				File.Move(part, target);
				e.Result = new ImportRequest(default(ToggleState), null, string.Empty, new[] { Path.GetFileName(target) });
			}
			catch (Exception ex) when (ex is WebException || ex is IOException || ex is UnauthorizedAccessException)
			{
				if (File.Exists(part))
					File.Delete(part);
				e.Result = new ImportRequest(default(ToggleState), null, ex.Message, null);
			}
		}

		void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			FileTransferItem info = (sender as ProgressWorker).JobContext as FileTransferItem;
			if (e.ProgressPercentage < 0 || info == null)
				return;
			info.Progress = e.ProgressPercentage;
			UpdateProgress(info);
		}
	}
}
