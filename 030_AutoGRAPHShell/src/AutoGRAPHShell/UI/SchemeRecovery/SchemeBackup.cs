/*
 * Creates, prunes, restores and deletes zip backups of schemes, kept under the backups folder in
 * one subfolder per scheme GUID. Save writes the scheme to a fresh temp directory through a quant
 * storage, zips that directory into memory, writes the bytes to a timestamped file, then trims the
 * folder to the configured count. Load extracts an archive into a temp directory and reads the
 * first scheme found there; for .qkschm files it first tries to read the scheme straight from the
 * archive. When direct file access is denied, writes and deletes go through UACOperations.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using DryIoc;
using Ionic.Zip;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.SchemeStorage;
using AutoGRAPHShell.UI.SchemesSynchronization;
using AutoGRAPHShell.UI.SchemeStorage;
using AGInterfaces.Logger;

namespace AutoGRAPHShell.UI.SchemeRecovery
{
	public static class SchemeBackup
	{
		public const string QuantBackupFileExtension = ".zip";

		public const string TimeStampPattern = "yyyyMMddHHmmss";

		private const int DefaultBackupCount = 5;

		/// <summary>
		/// Code page 866 is used when zipping new backups and when reading .qkschm archives, so
		/// entry names are encoded and decoded the same way.
		/// </summary>
		private static readonly Encoding ZipFileEncoding = Encoding.GetEncoding(866);

		private static Encoding GetEncoding(string file)
		{
			return (Path.GetExtension(file) == ".qkschm") ? ZipFileEncoding : Encoding.Unicode;
		}

		/// <summary>
		/// If the resolved storage returns null, the other overload returns without writing
		/// anything.
		/// </summary>
		public static void Save(Guid schemeId, bool auto = false)
		{
			SchemeOpeningResult openingResult = DryIoc.Resolver.Resolve<ISchemeStorage>(GlobalSettings.Container).Load(schemeId);
			Save(openingResult, auto);
		}

		/// <summary>
		/// Errors while building or writing the archive are only logged, and pruning still runs
		/// afterwards.
		/// </summary>
		public static void Save(SchemeOpeningResult scheme, bool auto = false)
		{
			if (scheme == null)
			{
				return;
			}
			Guid gUID = scheme.SchemeStore.GUID;
			GlobalSettings.LogInfo("Применена процедура сохранения бекапа для схемы {0}.", gUID.ToString());
			bool tryUac = false;
			try
			{
				using (MemoryStream backupData = GetBackupData(scheme))
				{
					// The "_auto" suffix marks automatic backups, and GetFileCreatingTime drops it
					// by splitting at '_'.
					string timeStamp = DateTime.Now.ToString("yyyyMMddHHmmss") + ((auto ? "_auto" : string.Empty));
					string text = CreateArchiveFileName(gUID, timeStamp + ".zip");
					try
					{
						File.WriteAllBytes(text, backupData.ToArray());
					}
					catch (UnauthorizedAccessException)
					{
						TryWriteBackup(backupData, text);
						tryUac = true;
					}
				}
			}
			catch (Exception e)
			{
				GlobalSettings.LogError("Не удалось создать резервную копию схемы.", e);
			}
			RemoveOldBackups(gUID, tryUac);
		}

		private static void TryWriteBackup(MemoryStream backupData, string fileFullName)
		{
			try
			{
				// An Error result is turned into an exception so that it is logged by the same
				// catch as other failures.
				if (UACOperations.Write(fileFullName, backupData.ToArray()) == UACResult.Error)
				{
					throw new Exception();
				}
			}
			catch (Exception e)
			{
				GlobalSettings.LogError("Не удалось создать резервную копию схемы.", e);
			}
		}

		/// <summary>
		/// The caller owns the returned stream and must dispose it. The stream holds the whole zip,
		/// and Save reads it with ToArray.
		/// </summary>
		internal static MemoryStream GetBackupData(SchemeOpeningResult scheme)
		{
			if (scheme == null)
			{
				throw new ArgumentNullException("scheme");
			}
			string text;
			// The loop draws random names until no directory with that name exists, so the scheme
			// is saved into a fresh location.
			do
			{
				text = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			}
			while (Directory.Exists(text));
			IResolverContext resolverContext = GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope);
			ConstPrefixLogger logger = new ConstPrefixLogger(DryIoc.Resolver.Resolve<NLog.ILogger>(resolverContext), "Резервное копирование");
			ManualFullSchemeFileNameGenerator fileNameGenerator = new ManualFullSchemeFileNameGenerator(text);
			ISchemeSerializer schemeSerializer = DryIoc.Resolver.Resolve<ISchemeSerializer>(resolverContext);
			IElementSerializer elementSerializer = DryIoc.Resolver.Resolve<IElementSerializer>(resolverContext);
			LogTimeSchemeStorage schemeStorage = new LogTimeSchemeStorage(logger, new QuantSchemeStorage(logger, fileNameGenerator, new FilesSchemeContentStorage(logger, fileNameGenerator), new FilesSchemeContentStorage(logger, new SyncFullSchemeFileNameGenerator(fileNameGenerator)), schemeSerializer, elementSerializer)
			{
				// Sync saving is disabled, so only the quant content storage is written for the
				// backup.
				CanSaveToSync = false
			});
			Guid gUID = scheme.SchemeStore.GUID;
			try
			{
				if (!schemeStorage.Save(gUID, scheme))
				{
					throw new Exception("Не удалось сохранить схему для резервного копирования.");
				}
				string schemeDirectory = fileNameGenerator.GetSchemeDirectory(fileNameGenerator.SchemesDir, gUID);
				MemoryStream memoryStream = new MemoryStream();
				// Only the scheme's own directory under the temp root is zipped.
				using (ZipFile zipFile = new ZipFile(ZipFileEncoding))
				{
					zipFile.AddDirectory(schemeDirectory);
					memoryStream.Position = 0L;
					zipFile.Save(memoryStream);
				}
				return memoryStream;
			}
			finally
			{
				// The temp tree is removed even when saving or zipping throws; the zip is already
				// in memory by then.
				Directory.Delete(text, true);
			}
		}

		internal static string CreateArchiveFileName(Guid schemeId, string timeStamp)
		{
			return Path.Combine(CreateBackupDirectory(schemeId), timeStamp);
		}

		/// <summary>
		/// RemoveOldBackups passes false here, so checking for old backups never creates an empty
		/// folder.
		/// </summary>
		private static string CreateBackupDirectory(Guid schemeId, bool createIfNotExists = true)
		{
			string text = Path.Combine(GlobalSettings.backupsFolder, schemeId.ToString());
			if (!createIfNotExists)
			{
				return text;
			}
			Directory.CreateDirectory(text);
			return text;
		}

		public static void RemoveOldBackups(Guid schemeId, bool tryUac)
		{
			string text = CreateBackupDirectory(schemeId, createIfNotExists: false);
			if (!Directory.Exists(text))
			{
				return;
			}
			// A missing or non-numeric SchemeBackupCount falls back to 5, and that value is
			// written to the config so later calls find it.
			if (!int.TryParse(AppConfig.GetValue("SchemeBackupCount"), out int result))
			{
				GlobalSettings.LogInfo("Отсуствует значение количества хранимых бекапов, устанавливаем максимальное - 5.");
				result = 5;
				AppConfig.AddOrChange("SchemeBackupCount", 5.ToString());
			}
			List<string> list = new List<string>();
			int num = 0;
			// Files are counted in reversed listing order, and every file after the first `result`
			// is marked for deletion. With a count of 5 and 7 files, the last two of the reversed
			// list go. Because names start with a yyyyMMddHHmmss stamp, an ascending name listing
			// puts the oldest files there.
			foreach (string item in Directory.GetFiles(text).Reverse())
			{
				num++;
				if (num > result)
				{
					list.Add(item);
				}
			}
			if (!list.Any())
			{
				return;
			}
			// The UAC path deletes all stale files in one call instead of one by one.
			if (tryUac)
			{
				UACOperations.Delete(list.ToArray());
				return;
			}
			foreach (string item2 in list)
			{
				RemoveBackup(item2);
			}
		}

		/// <summary>
		/// A failed delete is logged and does not stop the remaining deletions.
		/// </summary>
		private static void RemoveBackup(string pathToBackup)
		{
			try
			{
				File.Delete(pathToBackup);
			}
			catch (Exception e)
			{
				GlobalSettings.LogError("Не удалось удалить резервную копию схемы.", e);
			}
		}

		/// <summary>
		/// Returns null for a missing file. Whitespace or empty input throws instead.
		/// </summary>
		public static SchemeOpeningResult Load(string file)
		{
			if (string.IsNullOrWhiteSpace(file))
			{
				throw new ArgumentNullException("file");
			}
			GlobalSettings.LogInfo("Производим загрузку бекапа {0}.", file);
			if (!File.Exists(file))
			{
				return null;
			}
			Encoding encoding = GetEncoding(file);
			// Only .qkschm files get code page 866, so only they try the in-archive read first. A
			// null result there falls through to full extraction.
			if (object.Equals(encoding, Encoding.GetEncoding(866)))
			{
				SchemeOpeningResult result = LoadAutoGrapheHProtectedArchive(file);
				if (result != null)
				{
					return result;
				}
			}
			using (FileStream readStream = File.OpenRead(file))
			using (ZipFile zf = ZipFile.Read(readStream, new ReadOptions
			{
				Encoding = encoding
			}))
			{
				return Load(zf);
			}
		}

		/// <summary>
		/// Read and storage errors are logged and give null. The temp directory is deleted in every
		/// case.
		/// </summary>
		public static SchemeOpeningResult Load(ZipFile zf)
		{
			if (zf == null)
			{
				throw new ArgumentNullException("zf");
			}
			string schemePath;
			do
			{
				schemePath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			}
			while (Directory.Exists(schemePath));
			IResolverContext resolverContext = GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope);
			ConstPrefixLogger logger = new ConstPrefixLogger(DryIoc.Resolver.Resolve<NLog.ILogger>(resolverContext), "Выбор бекапа");
			ManualFullSchemeFileNameGenerator fileNameGenerator = new ManualFullSchemeFileNameGenerator(schemePath);
			ISchemeSerializer schemeSerializer = DryIoc.Resolver.Resolve<ISchemeSerializer>(resolverContext);
			IElementSerializer elementSerializer = DryIoc.Resolver.Resolve<IElementSerializer>(resolverContext);
			// Extracted content is read through both a quant storage and a legacy storage, so both
			// backup layouts can be found.
			ISchemeStorage schemeStorage = new LogTimeSchemeStorage(logger, new DirectorySchemeStorage(new CombinedSchemeStorage(logger, new ISchemeStorage[]
			{
				new QuantSchemeStorage(logger, fileNameGenerator, new FilesSchemeContentStorage(logger, fileNameGenerator), new FilesSchemeContentStorage(logger, new SyncFullSchemeFileNameGenerator(fileNameGenerator)), schemeSerializer, elementSerializer)
				{
					CanSaveToSync = false
				},
				new LegacySchemeStorage(logger, DryIoc.Resolver.Resolve<AGInterfaces.IStorage>(resolverContext), fileNameGenerator)
			}), fileNameGenerator));
			try
			{
				Directory.CreateDirectory(schemePath);
				// The trailing separator makes the prefix test match whole directory names. With
				// base "C:\t\abc\", an entry resolving to "C:\t\abc2\x" is rejected, while
				// "C:\t\abc\x" passes.
				string basePath = Path.GetFullPath(schemePath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
				// Every entry is checked before any extraction, so one bad path stops the archive
				// before anything is written.
				foreach (ZipEntry entry in zf)
				{
					string targetPath = Path.GetFullPath(Path.Combine(schemePath, entry.FileName));
					if (!targetPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
					{
						throw new InvalidDataException(string.Format("Архив содержит недопустимый путь: {0}", entry.FileName));
					}
				}
				zf.ExtractAll(schemePath);
				// Only the first scheme that storage reports is loaded, even if the archive holds
				// several.
				AGScheme aGScheme = schemeStorage.GetSchemes().FirstOrDefault();
				if (aGScheme == null)
				{
					return null;
				}
				return schemeStorage.Load(aGScheme.GUID);
			}
			catch (Exception e)
			{
				GlobalSettings.LogError("Произошла ошибка при чтении архива с бекапом.", e);
				return null;
			}
			finally
			{
				Directory.Delete(schemePath, true);
			}
		}

		/// <summary>
		/// Returns null when no GUID-named .qdscm entry exists or loading throws, which lets Load
		/// fall back to extraction.
		/// </summary>
		private static SchemeOpeningResult LoadAutoGrapheHProtectedArchive(string file)
		{
			if (file == null)
			{
				throw new ArgumentNullException("file");
			}
			Guid guid = GetGUIDFromAutoGrapheHProtectedArchive(file);
			if (guid == Guid.Empty)
			{
				return null;
			}
			IResolverContext resolverContext = GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope);
			ConstPrefixLogger logger = new ConstPrefixLogger(DryIoc.Resolver.Resolve<NLog.ILogger>(resolverContext), "Выбор бекапа");
			// The root is empty because content comes from the archive through
			// ArchiveSchemeContentStorage and not from disk. No sync content storage is supplied.
			ManualFullSchemeFileNameGenerator fileNameGenerator = new ManualFullSchemeFileNameGenerator(string.Empty);
			ISchemeSerializer schemeSerializer = DryIoc.Resolver.Resolve<ISchemeSerializer>(resolverContext);
			IElementSerializer elementSerializer = DryIoc.Resolver.Resolve<IElementSerializer>(resolverContext);
			ISchemeStorage schemeStorage = new LogTimeSchemeStorage(logger, new QuantSchemeStorage(logger, fileNameGenerator, new ArchiveSchemeContentStorage(file, logger, fileNameGenerator), null, schemeSerializer, elementSerializer)
			{
				CanSaveToSync = false
			});
			try
			{
				return schemeStorage.Load(guid);
			}
			catch (Exception e)
			{
				GlobalSettings.LogError("Произошла ошибка при чтении архива с бекапом.", e);
				return null;
			}
		}

		private static Guid GetGUIDFromAutoGrapheHProtectedArchive(string file)
		{
			using (FileStream readStream = File.OpenRead(file))
			using (ZipFile zipFile = ZipFile.Read(readStream, new ReadOptions
			{
				Encoding = GetEncoding(file)
			}))
			{
				// Takes the first .qdscm entry whose file name without extension parses as a GUID.
				// Entries that do not parse map to Guid.Empty and are skipped. If none parse, the
				// result is Guid.Empty.
				return zipFile.EntryFileNames
					.Where(e => e.EndsWith(".qdscm"))
					.Select(e => Guid.TryParse(Path.GetFileNameWithoutExtension(e), out Guid result) ? result : Guid.Empty)
					.FirstOrDefault(e => e != Guid.Empty);
			}
		}

		public static void Delete(AGScheme scheme)
		{
			// New-format schemes keep backups under their GUID, and older ones under their name.
			DirectoryInfo directoryInfo = new DirectoryInfo(scheme.NewFormat ? Path.Combine(GlobalSettings.backupsFolder, scheme.GUID.ToString()) : Path.Combine(GlobalSettings.backupsFolder, scheme.Name));
			if (!directoryInfo.Exists)
			{
				return;
			}
			try
			{
				directoryInfo.Delete(recursive: true);
			}
			catch (UnauthorizedAccessException)
			{
				// On access denial, removal of the whole folder is passed to UACOperations.
				UACOperations.Delete(new string[1] { directoryInfo.FullName });
			}
			catch (Exception e)
			{
				GlobalSettings.LogError("Не удалось удалить резервную копию схемы.", e);
			}
		}

		/// <summary>
		/// A name like "&lt;stamp&gt;_auto" parses its stamp part. An unparsable stamp leaves
		/// result at its default DateTime, and an empty name gives DateTime.MinValue.
		/// </summary>
		public static DateTime GetFileCreatingTime(string file)
		{
			string value = Path.GetFileNameWithoutExtension(file);
			if (!string.IsNullOrWhiteSpace(value))
			{
				DateTime.TryParseExact(value.Split('_')[0], "yyyyMMddHHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime result);
				return result;
			}
			return DateTime.MinValue;
		}
	}
}
