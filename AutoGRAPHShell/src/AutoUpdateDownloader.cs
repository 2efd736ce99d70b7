using AGInterfaces;
using AutoGRAPHShell;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Properties;
using AutoGRAPHShell.UI.Classes.AutoUpdater;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;

/// <summary>
/// Провайдер для получения изменений по http
/// </summary>
internal sealed partial class AutoUpdateDownloader : UpdateApplication
{
	private readonly WebClient _webClient;

	internal AutoUpdateDownloader(string aChangesProviderSourcePath, AGInterfaces.IAutoGRAPHShell aGApplication)
		: base(aChangesProviderSourcePath, aGApplication)
	{
		_webClient = ((AGInterfaces.UI.IAutoGRAPHShell)Shell).ProxyProvider.CreateWebClient(ProxyTarget.AutoUpdate);
		_webClient.DownloadFileCompleted += _webClient_DownloadFileCompleted;
		_webClient.DownloadProgressChanged += _webClient_DownloadProgressChanged;
	}

	void _webClient_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs args)
	{
		if (RaisePackageChecking(args.UserState as VersionApplicationPackage, (int)args.BytesReceived, (int)args.TotalBytesToReceive, args.ProgressPercentage))
			return;

		Error = new Exception(Resources.AutoUpdaterChangeSetLoadingError_Message, Error);

		//логируем ошибку.
		GlobalSettings.LogWarn(Caption, Error, null, Error.Message);

		//отменяем загрузку файлов
		_webClient.CancelAsync();
	}

	/// <summary>
	/// Загрузить версию приложения
	/// </summary>
	/// <returns></returns>
	internal override VersionApplication ReadApplication()
	{
#pragma warning disable CA1303 // Do not pass literals as localized parameters
		return ManifestSerializer.Deserialize(new MemoryStream(_webClient.DownloadData(Location))) as VersionApplication;
#pragma warning restore CA1303 // Do not pass literals as localized parameters
	}

	/// <summary>
	/// Получить полный путь к Uri
	/// </summary>
	/// <param name="url"></param>
	/// <returns></returns>
	private Uri GetDownloadPath(string url)
	{
		if (url.StartsWith("http"))
			return new Uri(url);

		var uri = new Uri(Location);
		string domain = uri.GetComponents(UriComponents.SchemeAndServer, UriFormat.Unescaped);
		if (url.StartsWith("\\"))
			return new Uri(domain + url);
		string filePath = uri.Segments.Length > 1 ? uri.Segments.Take(uri.Segments.Length - 1).Aggregate((i, j) => i + j) : string.Empty;

		return new Uri(domain + filePath + url);
	}

	/// <summary>
	/// Загрузить указанные файлы
	/// </summary>
	/// <param name="packages"></param>
	/// <returns></returns>
	internal override StageResult StagePackages(VersionApplicationPackage[] packages)
	{
		RaiseCompleted();

		// загрузить пакеты асинхронно. владелец - текущее приложение
		string tempPath = Path.GetTempPath();
		List<VersionApplicationPackage> successLoadedPackages = new List<VersionApplicationPackage>();

		foreach (VersionApplicationPackage package in packages.Where(x => x.Progress != 100))
		{
			try
			{
				Uri remotePath = GetDownloadPath(package.href);

				//путь до файла на диске
				string localPath = Path.Combine(tempPath, Path.GetFileName(package.href));

				// блокируем выполнение кода до тех пор, пока не будет получен ответ от сервера
				CompletedSignal.Reset();

				//устанавливаем признак выполнения загрузки файла по ссылке
				Error = null;

				GlobalSettings.LogInfo(Caption, null, null, package.href);

#pragma warning disable CA1303 // Do not pass literals as localized parameters
				_webClient.DownloadFileAsync(remotePath, localPath, package);
#pragma warning restore CA1303 // Do not pass literals as localized parameters

				CompletedSignal.WaitOne();
				if (Error != null)
					throw Error;

				package.LocalFileName = localPath;

				//Закачка одного файла пакета успешно завершена
				RaisePackageChecking(package, package.Length, package.Length, 100);

				successLoadedPackages.Add(package);
			}
			catch (Exception ex)
			{
				Error = ex;
				GlobalSettings.LogError(Caption, ex, null, ex.Message);
				RaiseFailed(false, ex);
				return new StageResult(successLoadedPackages, false, ex);
			}
		}

		if (packages.Any(package => string.IsNullOrEmpty(package.LocalFileName)))
		{
			var error = new Exception(Resources.AutoUpdate_UpdatePackageNotFoundError_Message);
			RaiseFailed(false, error);
			return new StageResult(successLoadedPackages, false, error);
		}

		RaiseFailed(true, null);
		return new StageResult(successLoadedPackages, true, null);

	}

	private void _webClient_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
	{
		Error = e.Error;

		if (e.Error != null)
		{
			VersionApplicationPackage package = e.UserState as VersionApplicationPackage;
			if (package != null)
			{
				//Ошибку отмены загрузки файла трактуем как ошибку обработки
				if (!(e.Error is WebException && (e.Error as WebException).Status == WebExceptionStatus.RequestCanceled))
				{
					//сохраняем ошибку в пакет
					package.RemoteFileError = e.Error;
				}
			}
		}

		//разблокируем приложение для ожидания следующих изменений
		CompletedSignal.Set();
	}
}
