using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Threading.Tasks;
using System.Collections.Generic;
using AutoGRAPHShell;
using AutoGRAPHShell.UI.Classes;
using AutoGRAPHShell.Classes;
using DataLoader;
using GlobalSettings = AutoGRAPHShell.Classes.GlobalSettings;

/// <summary>
/// Предоставляет функционал для синхронизации схем с сервером.
/// </summary>
internal sealed partial class SchemeSynchronizer
{
	/// <summary>
	/// Экземпляр загрузчика для работы с БД сервера и SFTP сервером схем.
	/// </summary>
	private readonly IDataLoader m_Loader = null;

	/// <summary>
	/// Путь к рабочей папке программы по умолчанию.
	/// </summary>
	internal static string DefaultLocalFolder = @"Data\";

	/// <summary>
	/// Список окончаний имен файлов, которые также следует учитывать при синхронизации.
	/// </summary>
	private readonly string[] m_AcceptedSuffixes = { "Notes_", "ExamObj_", "TI_Schemas", "Schemas4WEB", "-aux.spk" };

	/// <summary>
	/// Типы связанных файлов и правила их поиска.
	/// </summary>
	private readonly Dictionary<SyncFileType, SyncFileRule> m_Prefixes = new Dictionary<SyncFileType, SyncFileRule>();

	/// <summary>
	/// Префикс файлов схем.
	/// </summary>
	private readonly string m_SchemePrefix = $"Scheme{GlobalSettings.DSC}".ToLower();
	/// <summary>
	/// Префикс файлов отчетов.
	/// </summary>
	private readonly string m_ReportPrefix = $"Report{GlobalSettings.DSC}".ToLower();
	/// <summary>
	/// Префикс файлов карт.
	/// </summary>
	private readonly string m_MapPrefix = $"Map{GlobalSettings.DSC}".ToLower();
	/// <summary>
	/// Префикс файлов ярлыков рабочего стола.
	/// </summary>
	private readonly string m_DesktopPrefix = $"Desktop{GlobalSettings.DSC}".ToLower();

	/// <summary>
	/// Каталог, куда следует поместить схемы автограмм.
	/// </summary>
	private readonly string m_SchemePath = null;
	/// <summary>
	/// Каталог, куда следует поместить карты уровня графиков.
	/// </summary>
	private readonly string m_MapPath = null;
	/// <summary>
	/// Каталог, куда следует поместить данные отображения отчетов.
	/// </summary>
	private readonly string m_ReportPath = null;
	/// <summary>
	/// Каталог, куда следует поместить ярлыки рабочего стола.
	/// </summary>
	private readonly string m_DesktopPath = null;
	/// <summary>
	/// Каталог, куда следует поместить схемы БД.
	/// </summary>
	private readonly string m_ScriptPath = null;
	/// <summary>
	/// Родительская форма.
	/// </summary>
	private readonly Form m_Form = null;

	/// <summary>
	/// Конструктор класса.
	/// </summary>
	/// <param name="loader">Загрузчик.</param>
	/// <param name="schemePath">Путь для сохранения файлов схем.</param>
	/// <param name="documentPath">Путь для сохранения файлов документов.</param>
	/// <param name="infoPath">Путь для сохранения информационных файлов.</param>
	/// <param name="securityPath">Путь для сохранения файлов безопасности.</param>
	/// <param name="icoPath">Путь для сохранения иконки ярлыка для рабочего стола.</param>
	/// <param name="syncPath">Путь для сохранения файлов авто-синхронизации.</param>
	/// <param name="mapPath">Путь для сохранения файлов карт.</param>
	/// <param name="reportPath">Путь для сохранения файлов отчетов.</param>
	/// <param name="desktopPath">Путь для сохранения файлов для рабочего стола.</param>
	/// <param name="scriptPath">Путь для сохранения файлов скриптов.</param>
	/// <param name="form">Родительская форма.</param>
	internal SchemeSynchronizer(IDataLoader loader, string schemePath, string documentPath, string infoPath, string securityPath, string icoPath, string syncPath, string mapPath, string reportPath, string desktopPath, string scriptPath, Form form)
	{
		m_Loader = loader;

		m_Prefixes.Add(SyncFileType.Document, new SyncFileRule($"Document{GlobalSettings.DSC}".ToLower(), new[] { "composition.v2", "section_list" }, documentPath));
		m_Prefixes.Add(SyncFileType.Info, new SyncFileRule($"Info{GlobalSettings.DSC}".ToLower(), new[] { ".data", ".lic" }, infoPath));
		m_Prefixes.Add(SyncFileType.Ico, new SyncFileRule($"Ico{GlobalSettings.DSC}".ToLower(), new[] { ".ico" }, icoPath));
		m_Prefixes.Add(SyncFileType.Desktop, new SyncFileRule($"Desktop{GlobalSettings.DSC}".ToLower(), new[] { ".lnk" }, syncPath));
		m_Prefixes.Add(SyncFileType.Security, new SyncFileRule($"Security{GlobalSettings.DSC}".ToLower(), new[] { ".json" }, securityPath));
		m_Prefixes.Add(SyncFileType.Scheme, new SyncFileRule($"Scheme{GlobalSettings.DSC}".ToLower(), new[] { ".docx" }, schemePath));

		m_SchemePath = schemePath;
		m_MapPath = mapPath;
		m_ReportPath = reportPath;
		m_DesktopPath = desktopPath;
		m_ScriptPath = scriptPath;

		m_Form = form;
	}

	/// <summary>
	/// Заполнить сведения о локальной копии синхронизируемого файла.
	/// </summary>
	/// <param name="sfi">Синхронизируемый файл.</param>
	/// <param name="path">Путь для сохранения.</param>
	private void FillLocalInfo(SyncFileItem sfi, string path)
	{
		sfi.LocalFullName = path;

		if (!File.Exists(path)) return;

		var fi = new FileInfo(path);

		sfi.LocalDT = fi.LastWriteTime;
		sfi.LocalLength = (int)fi.Length;
	}

	/// <summary>
	/// Получение списка файлов с сервера.
	/// </summary>
	/// <param name="path">Путь к файлу на сервере.</param>
	/// <returns>Объект асинхронной задачи, результатом которой является список информации о файлах.</returns>
	internal Task<SyncSelection> LoadFileListAsync(string path = null)
	{
		return m_Loader.GetFileListAsync(path).ContinueWith<SyncSelection>(ProcessFileList);
	}

	/// <summary>
	/// Скачать проверенный список с сервера.
	/// </summary>
	/// <param name="parsed">Проверенный список синхронизируемых файлов.</param>
	private void Download(Dictionary<SyncFileItem, ResponseFileItem> parsed)
	{
		GetFileItem[] fileItems = null;

		try
		{
			fileItems = m_Loader.GetFile(parsed.Values.ToArray(), null).ToArray();
		}
		catch (Exception)
		{
			GlobalSettings.LogError("Не считался файл с сервера", Array.Empty<Object>());
		}

		if (fileItems == null) return;

		var array = parsed.Keys.ToArray();

		for (var i = 0; i < fileItems.Length; ++i)
		{
			var sfi = array[i];

			try
			{
				using (var m_Stream = new MemoryStream(fileItems[i].Data))
				{
					var schemeInfo = new AGSchemeInfo(m_Stream, false);

					sfi.ServerDT = schemeInfo.Modified.ToLocalTime();
				}
			}
			catch (Exception)
			{
				((GetFileItem)parsed[sfi]).Length = default;

				fileItems[i].Data = m_Loader.GetFile(parsed[sfi], null);

				try
				{
					using (var m_Stream = new MemoryStream(fileItems[i].Data))
					{
						var schemeInfo = new AGSchemeInfo(m_Stream, false);

						sfi.ServerDT = schemeInfo.Modified.ToLocalTime();
					}
				}
				catch (Exception e)
				{
					GlobalSettings.LogError("Ошибка работы с файлом схемы:\n" + sfi.SchemaName, e, null, Array.Empty<object>());
				}
			}

			try
			{
				if (!string.IsNullOrWhiteSpace(sfi.LocalFullName) && File.Exists(sfi.LocalFullName))
				{
					var schemeInfo = new AGSchemeInfo(sfi.LocalFullName);

					sfi.LocalDT = schemeInfo.Modified.ToLocalTime();
				}
			}
			catch (Exception exception)
			{
				GlobalSettings.LogError("Ошибка работы с файлом схемы:\n" + sfi.SchemaName, exception, null, Array.Empty<object>());
			}
		}
	}

	/// <summary>
	/// Находит на сервере связанный со схемой файл по правилу и собирает информацию о нем.
	/// </summary>
	/// <param name="item">Информация о файле схемы.</param>
	/// <param name="response">Список файлов на сервере.</param>
	/// <param name="syncType">Тип связанного файла.</param>
	/// <param name="prefix">Правило поиска файлов данного типа.</param>
	/// <returns>Информация о связанном файле или null, если файл не найден.</returns>
	private SyncFileItem CreateLinkedItem(SyncFileItem item, ResponseFileItem[] response, SyncFileType syncType, SyncFileRule prefix)
	{
		var patterns = prefix.Patterns.Select(e => item.SchemaName + "\\" + e).ToArray();

		var respFileItem = response.FirstOrDefault(file => patterns.Any(e => string.Compare(((GetFileItem)file).FileName, prefix.Prefix + e, true) == 0));

		if (respFileItem == null)
		{
			return null;
		}

		var newItem = new SyncFileItem(respFileItem, syncType);

		FillLocalInfo(newItem, prefix.FolderName + Path.GetFileName(((GetFileItem)respFileItem).FileName));

		return newItem;
	}

	/// <summary>
	/// Правило поиска связанных файлов определенного типа.
	/// </summary>
	private class SyncFileRule
	{
		/// <summary>
		/// Префикс имени файла на сервере.
		/// </summary>
		internal readonly string Prefix;
		/// <summary>
		/// Каталог для сохранения файлов.
		/// </summary>
		internal readonly string FolderName;
		/// <summary>
		/// Шаблоны имен файлов.
		/// </summary>
		internal readonly string[] Patterns;

		internal SyncFileRule(string prefix, string[] patterns, string folderName)
		{
			Prefix = prefix;
			FolderName = folderName;
			Patterns = patterns;
		}
	}

	/// <summary>
	/// Фильтрация списка файлов сервера и построение информации о синхронизируемых файлах.
	/// </summary>
	private sealed class SyncFileFilter
	{
		public SchemeSynchronizer Owner;
		public Dictionary<SyncFileItem, ResponseFileItem> serverFileMap;
		public ResponseFileItem[] serverFiles;

		/// <summary>
		/// Проверяет, относится ли файл сервера к синхронизируемым.
		/// </summary>
		/// <param name="file">Файл на сервере.</param>
		/// <returns>Признак синхронизируемого файла.</returns>
		internal bool IsKnownFile(ResponseFileItem file)
		{
			return ((GetFileItem)file).FileName.StartsWith(Owner.m_SchemePrefix, StringComparison.CurrentCultureIgnoreCase) ||
				((GetFileItem)file).FileName.StartsWith(Owner.m_MapPrefix, StringComparison.CurrentCultureIgnoreCase) ||
				((GetFileItem)file).FileName.StartsWith(Owner.m_ReportPrefix, StringComparison.CurrentCultureIgnoreCase) ||
				((GetFileItem)file).FileName.StartsWith(Owner.m_DesktopPrefix, StringComparison.CurrentCultureIgnoreCase) ||
				Owner.m_Prefixes.Any(p => ((GetFileItem)file).FileName.StartsWith(p.Value.Prefix, StringComparison.CurrentCultureIgnoreCase)) ||
				Owner.m_AcceptedSuffixes.Any(v => ((GetFileItem)file).FileName.EndsWith(v, StringComparison.CurrentCultureIgnoreCase));
		}

		/// <summary>
		/// Строит информацию о синхронизируемом файле и связанных с ним файлах.
		/// </summary>
		/// <param name="file">Файл на сервере.</param>
		/// <returns>Информация о синхронизируемом файле или null.</returns>
		internal SyncFileItem CreateSyncFileItem(ResponseFileItem file)
		{
			if (((GetFileItem)file).FileName.StartsWith(Owner.m_SchemePrefix, StringComparison.CurrentCultureIgnoreCase) &&
				((GetFileItem)file).FileName.EndsWith(".spk", StringComparison.CurrentCultureIgnoreCase) &&
				!((GetFileItem)file).FileName.EndsWith("-aux.spk", StringComparison.CurrentCultureIgnoreCase))
			{
				var synchronizedItem = new SyncFileItem(file, SyncFileType.Scheme);

				if (synchronizedItem.NewFormat)
				{
					var deviceFolder = Owner.m_SchemePath + Path.GetFileNameWithoutExtension(((GetFileItem)file).FileName) + "\\";

					Owner.FillLocalInfo(synchronizedItem, deviceFolder + Path.GetFileName(((GetFileItem)file).FileName));

					((GetFileItem)file).Length = 1024;

					serverFileMap[synchronizedItem] = file;

					var schemaFiles = serverFiles.Where(e => ((GetFileItem)e).FileName.Contains($"{GlobalSettings.DSC}{synchronizedItem.SchemaName}{GlobalSettings.DSC}")).ToList();

					var infoFile = schemaFiles.FirstOrDefault(e => ((GetFileItem)e).FileName == "Info\\" + synchronizedItem.SchemaName + "\\" + synchronizedItem.FileName + ".lic");
					if (infoFile != null)
					{
						var infoItem = new SyncFileItem(infoFile, SyncFileType.Info);

						Owner.FillLocalInfo(infoItem, deviceFolder + Path.GetFileNameWithoutExtension(((GetFileItem)file).FileName) + ".lic");

						synchronizedItem.LinkedFiles.Add(infoItem);
					}

					foreach (var rule in Owner.m_Prefixes)
					{
						if (rule.Key == SyncFileType.Security)
						{
							var securityFile = schemaFiles.FirstOrDefault(e => ((GetFileItem)e).FileName == "Security\\" + synchronizedItem.SchemaName + "\\" + synchronizedItem.FileName + ".json");
							if (securityFile == null)
							{
								continue;
							}

							var securityItem = new SyncFileItem(securityFile, rule.Key);

							Owner.FillLocalInfo(securityItem, deviceFolder + Path.GetFileNameWithoutExtension(((GetFileItem)file).FileName) + ".json");

							synchronizedItem.LinkedFiles.Add(securityItem);
							continue;
						}

						foreach (var otherFile in schemaFiles.Where(e => ((GetFileItem)e).FileName.StartsWith(rule.Key.ToString())))
						{
							var linkedItem = new SyncFileItem(otherFile, rule.Key);

							Owner.FillLocalInfo(linkedItem, deviceFolder + rule.Value.Prefix + linkedItem.FileName + ".lic");

							synchronizedItem.LinkedFiles.Add(linkedItem);
						}
					}

					var desktopUrl = Path.Combine("AutoGRAPH\\", synchronizedItem.SchemaName, synchronizedItem.FileName + ".lnk");
					var desktopItem = serverFiles.FirstOrDefault(e => ((GetFileItem)e).FileName == desktopUrl);

					if (desktopItem != null)
					{
						var linkedItem = new SyncFileItem(desktopItem, SyncFileType.Desktop);

						Owner.FillLocalInfo(linkedItem, Owner.m_DesktopPath + Path.GetFileName(((GetFileItem)desktopItem).FileName));

						synchronizedItem.LinkedFiles.Add(linkedItem);
					}
				}
				else
				{
					Owner.FillLocalInfo(synchronizedItem, Owner.m_SchemePath + Path.GetFileName(((GetFileItem)file).FileName));

					((GetFileItem)file).Length = 1024;

					serverFileMap[synchronizedItem] = file;

					foreach (var rule in Owner.m_Prefixes)
					{
						var linkedItem = Owner.CreateLinkedItem(synchronizedItem, serverFiles, rule.Key, rule.Value);
						if (linkedItem != null)
						{
							synchronizedItem.LinkedFiles.Add(linkedItem);
						}
					}

					var desktopName = synchronizedItem.SchemaName + ".lnk";
					var desktopItem = serverFiles.FirstOrDefault(e => string.Compare(((GetFileItem)e).FileName, Owner.m_DesktopPrefix + desktopName, true) == 0);

					if (desktopItem != null)
					{
						var newDesktopItem = new SyncFileItem(desktopItem, SyncFileType.Desktop);

						Owner.FillLocalInfo(newDesktopItem, Owner.m_DesktopPath + Path.GetFileName(((GetFileItem)desktopItem).FileName));

						synchronizedItem.LinkedFiles.Add(newDesktopItem);
					}
				}

				return synchronizedItem;
			}

			if (((GetFileItem)file).FileName.StartsWith(Owner.m_MapPrefix, StringComparison.CurrentCultureIgnoreCase))
			{
				var syncFileItem = new SyncFileItem(file, SyncFileType.Map);
				Owner.FillLocalInfo(syncFileItem, Owner.m_MapPath + Path.GetFileName(((GetFileItem)file).FileName));
				return syncFileItem;
			}

			if (((GetFileItem)file).FileName.StartsWith(Owner.m_ReportPrefix, StringComparison.CurrentCultureIgnoreCase))
			{
				var syncFileItem = new SyncFileItem(file, SyncFileType.Report);
				Owner.FillLocalInfo(syncFileItem, Owner.m_ReportPath + Path.GetFileName(((GetFileItem)file).FileName));
				return syncFileItem;
			}

			return null;
		}
	}
}
