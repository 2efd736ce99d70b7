/*
 * Keeps each scheme as one zip archive in the generator's schemes directory, named by the scheme's
 * Guid plus the ".agzip" suffix, with element files stored as entries inside it. Reads open the
 * archive, select entries by a path pattern and extract them into memory. Writes add, replace or
 * remove entries and then rewrite the whole archive. When a delete or save fails with
 * UnauthorizedAccessException, the work is redone through UACOperations. GetSchemeFileName maps a
 * scheme id to its archive path for every member except GetSchemeIds.
 */
namespace AutoGRAPHShell.UI.SchemesSynchronization
{
	public class ZipFilesSchemeContentStorage : FilesSchemeContentStorage
	{
		#region Fields
		protected const string ZipFileSuffix = ".agzip";
		#endregion
		public ZipFilesSchemeContentStorage(NLog.ILogger logger, IFullSchemeFileNameGenerator schemeFileNameGenerator) : base(logger, schemeFileNameGenerator)
		{
		}
		public override System.Collections.Generic.IEnumerable<System.Guid> GetSchemeIds()
		{
			// Only top-level files are scanned. A file whose name without its extension is not a
			// Guid, such as "backup.agzip", is skipped.
			foreach (System.IO.FileInfo data in new System.IO.DirectoryInfo(SchemeFileNameGenerator.SchemesDir).EnumerateFiles("*" + ZipFileSuffix, System.IO.SearchOption.TopDirectoryOnly))
			{
				System.Guid schemeId;
				if (!System.Guid.TryParse(System.IO.Path.GetFileNameWithoutExtension(data.Name), out schemeId))
				{
					continue;
				}
				yield return schemeId;
			}
		}
		public override System.Collections.Generic.List<ItemContent> GetItems(System.Guid schemeId, ServerProtocol.Universal.Version5.SchemeItems.SectionType sectionType, bool withContent)
		{
			string schemeFileName = GetSchemeFileName(schemeId);
			if (!System.IO.File.Exists(schemeFileName))
			{
				return new System.Collections.Generic.List<ItemContent>();
			}
			using (Ionic.Zip.ZipFile zip = Ionic.Zip.ZipFile.Read(schemeFileName))
			{
				// The pattern joins the section's element directory with "*" and the section
				// suffix, so only entries of that section match.
				string pattern = System.IO.Path.Combine(((ISchemeFileNameGenerator)SchemeFileNameGenerator).GetElementsDirectory(sectionType), "*" + SchemeFileNameGenerator.GetElementFileSuffix(sectionType));
				System.Collections.Generic.ICollection<Ionic.Zip.ZipEntry> selectEntries = zip.SelectEntries(pattern);
				// The count of matched entries is passed as the list's starting capacity.
				return AutoGRAPHShell.Extenders.EnumerableExtenders.ToList<ItemContent>(System.Linq.Enumerable.Select<Ionic.Zip.ZipEntry, ItemContent>(selectEntries, delegate (Ionic.Zip.ZipEntry e)
				{
					System.Guid elementId = GetElementId(e.FileName);
					// An entry whose name gives Guid.Empty yields null, so the returned list can
					// hold null items.
					if (elementId == System.Guid.Empty)
					{
						return null;
					}
					byte[] item = null;
					// Without withContent the ItemContent carries a null byte array and nothing is
					// extracted.
					if (withContent)
					{
						using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream((int)e.UncompressedSize))
						{
							e.Extract(memoryStream);
							item = memoryStream.ToArray();
						}
					}
					return new ItemContent(elementId, sectionType, item);
				}), selectEntries.Count);
			}
		}
		public override void RemoveScheme(System.Guid schemeId)
		{
			string schemeFileName = GetSchemeFileName(schemeId);
			try
			{
				if (System.IO.File.Exists(schemeFileName))
				{
					System.IO.File.Delete(schemeFileName);
				}
			}
			catch (System.UnauthorizedAccessException)
			{
				// When access is denied, the deletion is handed to UACOperations.
				AutoGRAPHShell.Classes.UACOperations.Delete(new string[]
				{
					schemeFileName
				});
			}
		}
		public override bool ExistsStorage(System.Guid schemeId)
		{
			return System.IO.File.Exists(GetSchemeFileName(schemeId));
		}
		protected override byte[] GetContent(System.Guid schemeId, string fileName)
		{
			string schemeFileName;
			// A null path or a missing archive gives null instead of an exception.
			if ((schemeFileName = GetSchemeFileName(schemeId)) == null || !System.IO.File.Exists(schemeFileName))
			{
				return null;
			}
			using (Ionic.Zip.ZipFile zipFile = Ionic.Zip.ZipFile.Read(schemeFileName))
			{
				// fileName is used as a selection pattern, and the first matching entry is the one
				// returned.
				System.Collections.Generic.ICollection<Ionic.Zip.ZipEntry> source = zipFile.SelectEntries(fileName);
				Ionic.Zip.ZipEntry zipEntry = System.Linq.Enumerable.FirstOrDefault<Ionic.Zip.ZipEntry>(source);
				if (zipEntry != null)
				{
					using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream())
					{
						zipEntry.Extract(memoryStream);
						return memoryStream.ToArray();
					}
				}
			}
			return null;
		}
		protected override void Save(System.Guid schemeId, System.Collections.Generic.IEnumerable<FilesSchemeContentStorage.SavableItem> items)
		{
			string schemeFileName = GetSchemeFileName(schemeId);
			string directoryName = System.IO.Path.GetDirectoryName(schemeFileName);
			if (!System.IO.Directory.Exists(directoryName))
			{
				System.IO.Directory.CreateDirectory(directoryName);
			}
			// An existing archive is reopened so entries not in items are kept. UpdateEntry
			// replaces an entry with the same name or adds a new one.
			Ionic.Zip.ZipFile zipFile = System.IO.File.Exists(schemeFileName) ? Ionic.Zip.ZipFile.Read(schemeFileName) : new Ionic.Zip.ZipFile(schemeFileName);
			using (zipFile)
			{
				foreach (FilesSchemeContentStorage.SavableItem savableItem in items)
				{
					zipFile.UpdateEntry(savableItem.FileName, savableItem.Content);
				}
				Save(zipFile, schemeFileName);
			}
		}
		protected override void Remove(System.Guid schemeId, params string[] fileNames)
		{
			string schemeFileName = GetSchemeFileName(schemeId);
			// The archive must already exist, because it is read without an existence check.
			using (Ionic.Zip.ZipFile zipFile = Ionic.Zip.ZipFile.Read(schemeFileName))
			{
				zipFile.RemoveEntries(fileNames);
				Save(zipFile, schemeFileName);
			}
		}
		protected virtual string GetSchemeFileName(System.Guid schemeId)
		{
			return System.IO.Path.Combine(SchemeFileNameGenerator.SchemesDir, schemeId.ToString() + ZipFileSuffix);
		}
		protected void Save(Ionic.Zip.ZipFile zipFile, string fileName)
		{
			try
			{
				zipFile.Save(fileName);
			}
			catch (System.UnauthorizedAccessException)
			{
				// Fallback: the archive is written to a fresh temporary file and then moved over
				// the target by UACOperations. Any result other than Success rethrows the original
				// UnauthorizedAccessException.
				string tempFileName = System.IO.Path.GetTempFileName();
				try
				{
					zipFile.Save(tempFileName);
					if (AutoGRAPHShell.Classes.UACOperations.Move(tempFileName, fileName) != AutoGRAPHShell.Classes.UACResult.Success)
					{
						throw;
					}
				}
				finally
				{
					// The temporary file is deleted here if it is still present after the move,
					// whether the move succeeded or not.
					if (System.IO.File.Exists(tempFileName))
					{
						System.IO.File.Delete(tempFileName);
					}
				}
			}
		}
	}
}
