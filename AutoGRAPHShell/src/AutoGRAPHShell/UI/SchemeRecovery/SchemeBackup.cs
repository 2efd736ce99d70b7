/*
 * Makes and restores zip backups of schemes, kept in the backups folder with one subfolder per
 * scheme GUID. Saving writes the scheme through a scheme storage into a fresh temp directory, zips
 * that directory in memory, writes the bytes as a timestamped file, and then trims the folder to a
 * configured count. Loading goes one of two ways. For archives read with code page 866, it first
 * tries to read the scheme straight from the archive by a GUID found in its entry names. Otherwise
 * it extracts the archive to a temp directory and loads the first scheme that a combined storage
 * finds there.
 */
namespace AutoGRAPHShell.UI.SchemeRecovery
{
	using System;
	using System.IO;
	using System.Globalization;
	using System.Text;
	using System.Linq;
	using System.Collections.Generic;
	using AGInterfaces.Logger;
	using Ionic.Zip;
	using DryIoc;
	using AutoGRAPHShell.Classes;
	using AutoGRAPHShell.UI.SchemesSynchronization;
	using AutoGRAPHShell.SchemeStorage;
	using AutoGRAPHShell.UI.SchemeStorage;
	using AGInterfaces;
	public static class SchemeBackup
	{
		public const string QuantBackupFileExtension = ".zip";
		/// <summary>
		/// Save builds file names from a literal copy of this pattern, so changing the constant
		/// alone does not change the names that get written.
		/// </summary>
		public const string TimeStampPattern = "yyyyMMddHHmmss";
		/// <summary>
		/// Used when the configured count is missing or does not parse as an int; this value is
		/// then written back to the config.
		/// </summary>
		private const int DefaultBackupCount = 5;
		/// <summary>
		/// Code page 866 is used for entry names when archives are written; Load reads them back
		/// with the encoding from GetArchiveEncoding.
		/// </summary>
		private static readonly System.Text.Encoding ArchiveEncoding = System.Text.Encoding.GetEncoding(866);
		private static System.Text.Encoding GetArchiveEncoding(string fileName)
		{
			// Code page 866 is chosen only when the extension equals the decoded value; any other
			// extension, including none, gets Unicode.
			if ((!(System.IO.Path.GetExtension(fileName) == StringDecoder.DecodeString("", 62802)) ? 0 : 1) == 0)
			{
				return System.Text.Encoding.Unicode;
			}
			else
			{
				return System.Text.Encoding.GetEncoding(866);
			}
		}
		/// <summary>
		/// Сохраняет схему, предварительно загрузив её.
		/// </summary>
		/// <param name="schemeId">Идентификатор схемы.</param>
		/// <param name="auto">Указывает использовать ли постфикс автоматического сохранения.</param>
		public static void Save(System.Guid schemeId, bool auto = false)
		{
			// Load resolves the storage from the container; a null result makes the other overload
			// return without writing anything.
			Save(GlobalSettings.Container.Resolve<ISchemeStorage>().Load(schemeId), auto);
		}
		/// <summary>
		/// Сохраняет схему.
		/// </summary>
		/// <param name="scheme">Информация об открытии для сохранения.</param>
		/// <param name="auto">Указывает использовать ли постфикс автоматического сохранения.</param>
		public static void Save(SchemeOpeningResult scheme, bool auto = false)
		{
			if (scheme == null)
			{
				return;
			}
			Guid schemeId = scheme.SchemeStore.GUID;
			GlobalSettings.LogInfo(StringDecoder.DecodeString("", 59638), schemeId.ToString());
			bool tryUac = false;
			try
			{
				using (MemoryStream ms = CreateSchemeArchive(scheme))
				{
					DateTime dt = System.DateTime.Now;
					string postfix = auto ? "_auto" : string.Empty;
					// The name is the local time stamp plus an optional "_auto" suffix and ".zip",
					// placed in backupsFolder\<schemeId>, which GetBackupFilePath creates if
					// needed.
					string backupFileName = GetBackupFilePath(schemeId, dt.ToString("yyyyMMddHHmmss") + postfix + ".zip");
					try
					{
						System.IO.File.WriteAllBytes(backupFileName, ms.ToArray());
					}
					catch (UnauthorizedAccessException)
					{
						// tryUac is set whenever the plain write is denied, whatever the elevated
						// write's outcome, so the clean-up below deletes through UACOperations as
						// well.
						WriteWithUac(ms, backupFileName);
						tryUac = true;
					}
				}
			}
			catch (Exception e)
			{
				GlobalSettings.LogError(StringDecoder.DecodeString("", 63585), e);
			}
			// This runs even when archiving or writing failed, because the catch above only logs.
			RemoveOldBackups(schemeId, tryUac);
		}
		private static void WriteWithUac(System.IO.MemoryStream stream, string fileName)
		{
			try
			{
				// An Error result is turned into an exception and caught here, so both failure
				// kinds are logged and never reach Save.
				if (UACOperations.Write(fileName, stream.ToArray(), null) == UACResult.Error)
				{
					throw new Exception();
				}
			}
			catch (Exception ex)
			{
				GlobalSettings.LogError(StringDecoder.DecodeString("", 61006), ex);
			}
		}
		internal static MemoryStream CreateSchemeArchive(SchemeOpeningResult scheme)
		{
			if (scheme == null)
			{
				throw new ArgumentNullException(StringDecoder.DecodeString("", 62698));
			}
			string tempDirectory;
			// Random names are drawn until one does not exist, so the storage below never writes
			// into a directory already in use.
			while (true)
			{
				tempDirectory = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
				if (!System.IO.Directory.Exists(tempDirectory))
				{
					break;
				}
			}
			IResolverContext context = GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope);
			ConstPrefixLogger logger = new ConstPrefixLogger(context.Resolve<NLog.ILogger>(), StringDecoder.DecodeString("", 61878));
			ManualFullSchemeFileNameGenerator generator = new ManualFullSchemeFileNameGenerator(tempDirectory);
			ISchemeSerializer schemeSerializer = context.Resolve<ISchemeSerializer>();
			IElementSerializer elementSerializer = context.Resolve<IElementSerializer>();
			// Both content storages write under the temp directory, the second through the sync
			// name generator; CanSaveToSync is off, so this copy never touches sync data.
			LogTimeSchemeStorage storage = new LogTimeSchemeStorage(logger, new QuantSchemeStorage(logger, generator, new FilesSchemeContentStorage(logger, generator), new FilesSchemeContentStorage(logger, new SyncFullSchemeFileNameGenerator(generator)), schemeSerializer, elementSerializer) { CanSaveToSync = false });
			Guid schemeId = scheme.SchemeStore.GUID;
			try
			{
				// A false result becomes an exception; Save's catch logs it and writes no file.
				if (!storage.Save(schemeId, scheme))
				{
					throw new Exception(StringDecoder.DecodeString("", 63396));
				}
				// Only this scheme's directory is zipped, so the archive holds just the files the
				// storage wrote for this GUID.
				string schemeDirectory = generator.GetSchemeDirectory(generator.SchemesDir, schemeId);
				MemoryStream ms = new MemoryStream();
				using (ZipFile zip = new ZipFile(ArchiveEncoding))
				{
					zip.AddDirectory(schemeDirectory);
					zip.Save(ms);
					// The stream is rewound so callers can read it from the start; the caller owns
					// and disposes it.
					ms.Position = 0;
				}
				return ms;
			}
			finally
			{
				// The temp directory is removed on success and failure alike, because the archive
				// already lives in memory.
				Directory.Delete(tempDirectory, true);
			}
		}
		internal static string GetBackupFilePath(System.Guid schemeId, string fileName)
		{
			return Path.Combine(GetBackupDirectory(schemeId, true), fileName);
		}
		private static string GetBackupDirectory(System.Guid schemeId, bool create = true)
		{
			// With create false the path is only computed, so RemoveOldBackups can check for the
			// folder without creating it.
			string directory = Path.Combine(GlobalSettings.backupsFolder, schemeId.ToString());
			if (create)
			{
				Directory.CreateDirectory(directory);
			}
			return directory;
		}
		/// <summary>
		/// Удаляет старые резервные копии схемы.
		/// </summary>
		/// <param name="schemeId">Идентификатор схемы.</param>
		/// <param name="tryUac">Указывает на возникшую необходимость в увеличения прав.</param>
		public static void RemoveOldBackups(Guid schemeId, bool tryUac)
		{
			string directory = GetBackupDirectory(schemeId, false);
			if (!Directory.Exists(directory))
			{
				return;
			}
			int maxCount;
			// The key is decoded at run time; a missing or non-numeric value falls back to
			// DefaultBackupCount.
			if (!int.TryParse(AppConfig.GetValue(StringDecoder.DecodeString("", 59300)), out maxCount))
			{
				GlobalSettings.LogInfo(StringDecoder.DecodeString("", 60836));
				maxCount = DefaultBackupCount;
				AppConfig.AddOrChange(StringDecoder.DecodeString("", 59300), DefaultBackupCount.ToString());
			}
			List<string> toDelete = new List<string>();
			int count = 0;
			// Files are walked from the end of the list GetFiles returns; the first maxCount are
			// kept and the rest are queued. For example, 7 files and maxCount 5 queue the first 2
			// in returned order, and maxCount 0 or less queues every file.
			foreach (string file in Enumerable.Reverse(Directory.GetFiles(directory)))
			{
				count++;
				if (count > maxCount)
				{
					toDelete.Add(file);
				}
			}
			if (!toDelete.Any())
			{
				return;
			}
			if (!tryUac)
			{
				foreach (string file in toDelete)
				{
					DeleteBackupFile(file);
				}
			}
			else
			{
				// After a denied write, the whole batch goes to the elevated delete in one call
				// instead of file by file.
				UACOperations.Delete(toDelete.ToArray());
			}
		}
		private static void DeleteBackupFile(string file)
		{
			try
			{
				File.Delete(file);
			}
			catch (Exception ex)
			{
				GlobalSettings.LogError(StringDecoder.DecodeString("", 61835), ex);
			}
		}
		/// <summary>
		/// Загружает схему из архива.
		/// </summary>
		/// <param name="file">Файл архива.</param>
		/// <returns>Результат открытия схемы.</returns>
		public static SchemeOpeningResult Load(string file)
		{
			// Blank input throws, while a path that does not exist returns null without an
			// exception.
			if (string.IsNullOrWhiteSpace(file))
			{
				throw new ArgumentNullException(StringDecoder.DecodeString("", 63087));
			}
			GlobalSettings.LogInfo(StringDecoder.DecodeString("", 59287), file);
			if (!File.Exists(file))
			{
				return null;
			}
			// Only code-page-866 archives try the direct GUID route; a null result there falls
			// through to full extraction with the same encoding.
			var encoding = GetArchiveEncoding(file);
			if (Equals(encoding, System.Text.Encoding.GetEncoding(866)))
			{
				SchemeOpeningResult result = LoadWithFixedFileName(file);
				if (result != null)
				{
					return result;
				}
			}
			using (FileStream stream = File.OpenRead(file))
			{
				ReadOptions options = new ReadOptions() { Encoding = encoding };
				using (ZipFile zip = ZipFile.Read(stream, options))
				{
					return Load(zip);
				}
			}
		}
		/// <summary>
		/// Загружает схему из архива.
		/// </summary>
		/// <param name="zf">Архив.</param>
		/// <returns>Результат открытия схемы.</returns>
		/// <exception cref="ArgumentNullException"/>
		public static SchemeOpeningResult Load(ZipFile zf)
		{
			if (zf is null)
			{
				throw new ArgumentNullException(StringDecoder.DecodeString("", 58564));
			}
			string tempDirectory;
			while (true)
			{
				tempDirectory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
				if (!Directory.Exists(tempDirectory))
				{
					break;
				}
			}
			var context = GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope);
			var logger = new ConstPrefixLogger(context.Resolve<NLog.ILogger>(), StringDecoder.DecodeString("", 58769));
			var generator = new ManualFullSchemeFileNameGenerator(tempDirectory);
			var schemeSerializer = context.Resolve<ISchemeSerializer>();
			var elementSerializer = context.Resolve<IElementSerializer>();
			// The combined storage wraps the current quant format and the legacy format, so
			// archives in either layout are recognized.
			var storage = new LogTimeSchemeStorage(logger, new SchemeStorageWrapper(new CombinedSchemeStorage(logger, new ISchemeStorage[] { new QuantSchemeStorage(logger, generator, new FilesSchemeContentStorage(logger, generator), new FilesSchemeContentStorage(logger, new SyncFullSchemeFileNameGenerator(generator)), schemeSerializer, elementSerializer) { CanSaveToSync = false }, new LegacySchemeStorage(logger, context.Resolve<IStorage>(), generator) }), generator));
			try
			{
				ExtractEntries(zf, tempDirectory);
				// Only the first scheme found is loaded; an archive with no scheme gives null.
				var scheme = storage.GetSchemes().FirstOrDefault();
				if (scheme is null)
				{
					return null;
				}
				return storage.Load(scheme.GUID);
			}
			catch (Exception e)
			{
				GlobalSettings.LogError(StringDecoder.DecodeString("", 62409), e);
				return null;
			}
			finally
			{
				Directory.Delete(tempDirectory, true);
			}
		}
		private static void ExtractEntries(ZipFile zf, string targetDirectory)
		{
			// A trailing separator is appended so that a sibling such as "tmpAB" cannot pass the
			// prefix test meant for "tmpA".
			string basePath = Path.GetFullPath(targetDirectory).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
			foreach (ZipEntry entry in zf)
			{
				string entryPath = Path.GetFullPath(Path.Combine(basePath, entry.FileName));
				// An entry whose resolved path leaves the base, such as one named "../x", throws;
				// Load's catch logs this and returns null, and nothing after it is extracted.
				if (!entryPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
				{
					throw new InvalidDataException(entry.FileName);
				}
				entry.Extract(targetDirectory);
			}
		}
		private static SchemeOpeningResult LoadWithFixedFileName(string file)
		{
			if (file is null)
			{
				throw new ArgumentNullException(StringDecoder.DecodeString("", 58081));
			}
			// Errors from opening or reading the archive here are not caught in this method and
			// propagate out of Load.
			var schemeId = FindSchemeGuid(file);
			if (schemeId == System.Guid.Empty)
			{
				return null;
			}
			IResolverContext context = GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope);
			var logger = new ConstPrefixLogger(context.Resolve<NLog.ILogger>(), StringDecoder.DecodeString("", 59902));
			var generator = new ManualFullSchemeFileNameGenerator(string.Empty);
			var schemeSerializer = context.Resolve<ISchemeSerializer>();
			var elementSerializer = context.Resolve<IElementSerializer>();
			// The fixed-file storage reads the scheme from the archive file itself; no sync
			// content storage is given.
			ISchemeStorage storage = new LogTimeSchemeStorage(logger, new QuantSchemeStorage(logger, generator, new FixedFileNameSchemeStorage(file, logger, generator), null, schemeSerializer, elementSerializer) { CanSaveToSync = false });
			try
			{
				return storage.Load(schemeId);
			}
			catch (Exception ex)
			{
				GlobalSettings.LogError(StringDecoder.DecodeString("", 63636), ex);
				return null;
			}
		}
		private static Guid FindSchemeGuid(string file)
		{
			using (FileStream stream = File.OpenRead(file))
			{
				ReadOptions options = new ReadOptions { Encoding = GetArchiveEncoding(file) };
				using (ZipFile zip = ZipFile.Read(stream, options))
				{
					// Entry names ending with the decoded suffix are parsed as GUIDs; names that
					// don't parse yield Guid.Empty and are dropped, and if none is left the result
					// is Guid.Empty.
					return zip.EntryFileNames.
						Where(name => name.EndsWith(StringDecoder.DecodeString("", 60885))).
						Select(name =>
						{
							Guid.TryParse(System.IO.Path.GetFileNameWithoutExtension(name), out Guid id);
							return id;
						}
						).
						Where(id => id != Guid.Empty).
						FirstOrDefault();
				}
			}
		}
		/// <summary>
		/// Удаляет резервные копии схемы
		/// </summary>
		/// <param name="scheme">Схема.</param>
		public static void Delete(AGScheme scheme)
		{
			bool newFormat = scheme.NewFormat;
			// New-format schemes keep backups under their GUID, older ones under their name.
			DirectoryInfo directory = new DirectoryInfo(newFormat ? Path.Combine(GlobalSettings.backupsFolder, scheme.GUID.ToString()) : Path.Combine(GlobalSettings.backupsFolder, scheme.Name));
			if (!directory.Exists)
			{
				return;
			}
			DeleteBackupDirectory(directory);
		}
		private static void DeleteBackupDirectory(System.IO.DirectoryInfo directory)
		{
			try
			{
				directory.Delete(true);
			}
			catch (UnauthorizedAccessException)
			{
				// When access is denied, the whole directory is handed to the elevated delete;
				// other errors are only logged.
				UACOperations.Delete(new[] { directory.FullName });
			}
			catch (Exception ex)
			{
				GlobalSettings.LogError(StringDecoder.DecodeString("", 59939), ex);
			}
		}
		/// <summary>
		/// Возвращает время сохранения файла.
		/// </summary>
		/// <param name="file">Файл.</param>
		/// <returns>Время.</returns>
		public static System.DateTime GetFileCreatingTime(string file)
		{
			string fileName = Path.GetFileNameWithoutExtension(file);
			string name = fileName;
			if (string.IsNullOrWhiteSpace(name))
			{
				return DateTime.MinValue;
			}
			// Only the part before the first '_' is parsed, so "<stamp>_auto" gives the stamp's
			// time. If parsing fails, TryParseExact leaves DateTime.MinValue.
			System.DateTime.TryParseExact(name.Split(new char[] { '_' })[0], StringDecoder.DecodeString("", 59335), CultureInfo.InvariantCulture, DateTimeStyles.None, out System.DateTime time);
			return time;
		}
	}
}
