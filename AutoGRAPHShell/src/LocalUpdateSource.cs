using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using AutoGRAPHShell.UI.Classes.AutoUpdater;

/// <summary>
/// Провайдер для получения изменений из файла
/// </summary>
internal sealed partial class LocalUpdateSource : UpdateApplication
{
	internal LocalUpdateSource(string aChangesProviderSourcePath)
		: base(aChangesProviderSourcePath, null)
	{ }

	/// <summary>
	/// Загрузить версию приложения
	/// </summary>
	/// <returns></returns>
	internal override VersionApplication ReadApplication()
	{
		return File.Exists(Location) ? ManifestSerializer.Deserialize(new MemoryStream(File.ReadAllBytes(Location))) as VersionApplication : null;
	}

	private string GetFilePath(string source)
	{
		if (Path.IsPathRooted(source)) return source;
		//объединяем пути до файла по ссылке, если файл относительный
		return Path.Combine(Path.GetDirectoryName(Location), source);
	}

	/// <summary>
	/// Загрузить указанные файлы
	/// </summary>
	/// <param name="packages"></param>
	/// <returns></returns>
	internal override StageResult StagePackages(VersionApplicationPackage[] packages)
	{
		RaiseCompleted();

		string tempPath = Path.GetTempPath();
		Error = null;
		List<VersionApplicationPackage> successLoadedPackages = new List<VersionApplicationPackage>();

		for (int i = 0; i < packages.Length; i++)
		{
			VersionApplicationPackage package = packages[i];
			try
			{
				//формируем путь к локальной копии файла
				string localPath = GetFilePath(package.href);
				string tempFileName = Path.Combine(tempPath, Path.GetFileName(package.href));

				Trace.WriteLine(string.Format("Copied file '{0}' into temp '{1}'", localPath, tempFileName), "AutoUpdater");
				//копируем файл
				File.Copy(localPath, tempFileName, true);

				//файл успешно скачен
				RaisePackageChecking(package, package.Length, package.Length, 100);
				package.LocalFileName = tempFileName;
				successLoadedPackages.Add(package);
			}
			catch (Exception packageHandleException)
			{
				//ошибка при разрешении пути до файла / копировании файла
				Error = packageHandleException;
				RaiseFailed(false, packageHandleException);
				return new StageResult(successLoadedPackages, false, packageHandleException);
			}
		}

		//интерфейс обновить перед завершением
		RaiseFailed(true, null);
		return new StageResult(successLoadedPackages, true, null);

	}
}
