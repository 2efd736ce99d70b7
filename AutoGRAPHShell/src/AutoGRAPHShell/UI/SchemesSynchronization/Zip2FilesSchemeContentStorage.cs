/*
 * Keeps each scheme as one zip archive named after its Guid in the schemes directory, with every
 * scheme item stored as an entry inside it. GetSchemeFileName maps an id to the archive path, and
 * the read, save and removal methods go through it before opening the archive. Reads open the
 * archive read-only and copy entry bytes out with GetContent while it is still open. Save and
 * Remove open it in update mode, so their changes reach disk when the archive is disposed. Entry
 * paths inside the archive come from SchemeFileNameGenerator.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Extenders;
using NLog;
using ServerProtocol.Universal.Version5.SchemeItems;

namespace AutoGRAPHShell.UI.SchemesSynchronization
{
    /// <summary>
    /// Zip-backed variant of FilesSchemeContentStorage that redirects the base class's file
    /// operations into entries of a single archive per scheme.
    /// </summary>
    public class Zip2FilesSchemeContentStorage : FilesSchemeContentStorage
    {
        #region Руководящие переменные

        /// <summary>
        /// Used both to filter the schemes directory and to build archive paths, so the two stay
        /// consistent.
        /// </summary>
        private const String ZipExtension = ".zip";

        #endregion

        #region Конструкторы

        public Zip2FilesSchemeContentStorage(ILogger logger, IFullSchemeFileNameGenerator schemeFileNameGenerator)
            : base(logger, schemeFileNameGenerator)
        { }

        #endregion

        #region Методы

        /// <summary>
        /// Enumerates lazily and yields only top-level .zip files whose name without extension
        /// parses as a Guid, so "backup.zip" is skipped while "&lt;guid&gt;.zip" yields that Guid.
        /// </summary>
        public override IEnumerable<Guid> GetSchemeIds()
        {
            var schemesDirInfo = new DirectoryInfo(SchemeFileNameGenerator.SchemesDir);
            foreach (var schemeFileInfo in schemesDirInfo.EnumerateFiles("*" + ZipExtension, SearchOption.TopDirectoryOnly))
            {
                Guid schemeId;
                if (!Guid.TryParse(Path.GetFileNameWithoutExtension(schemeFileInfo.Name), out schemeId))
                    continue;

                yield return schemeId;
            }
        }

        public override List<ItemContent> GetItems(Guid schemeId, SectionType sectionType, Boolean withContent)
        {
            // A scheme without an archive yields an empty list rather than an error.
            string schemeFileName = GetSchemeFileName(schemeId);
            if (!File.Exists(schemeFileName))
                return new List<ItemContent>();

            using (ZipArchive schemeArchive = ZipFile.OpenRead(schemeFileName))
            {
                // Entry names in a zip use forward slashes, so the slash is appended to match only
                // entries under the section's directory, deeper ones included; the cast throws if
                // the generator does not implement ISchemeFileNameGenerator.
                string elementsDir = ((ISchemeFileNameGenerator)SchemeFileNameGenerator).GetElementsDirectory(sectionType) + "/";
                string elementFileSuffix = SchemeFileNameGenerator.GetElementFileSuffix(sectionType);
                var items = schemeArchive.Entries.Where(entry => entry.FullName.StartsWith(elementsDir) && entry.FullName.EndsWith(elementFileSuffix))
                                         .Select(entry =>
                                         {
                                             // Entries whose name gives Guid.Empty produce a null
                                             // element in the query.
                                             Guid itemId = GetElementId(entry.Name);
                                             if (itemId == Guid.Empty)
                                                 return null;

                                             byte[] content = null;
                                             // Without content, only ids are returned and no entry
                                             // is decompressed.
                                             if (withContent)
                                             {
                                                 content = GetContent(entry);
                                             }
                                             return new ItemContent(itemId, sectionType, content);
                                         });

                // The query is lazy and reads from the archive, so it must be materialized here,
                // before the using block disposes the archive.
                return items.ToList();
            }
        }

        public override List<ItemContent> GetItems(Guid schemeId, SectionType sectionType, IEnumerable<Guid> itemIds)
        {
            var result = new List<ItemContent>();
            string schemeFileName = GetSchemeFileName(schemeId);
            if (!File.Exists(schemeFileName))
                return result;

            using (ZipArchive schemeArchive = ZipFile.OpenRead(schemeFileName))
            {
                // Looks up each requested id by its exact entry path instead of scanning all
                // entries; ids with no entry map to null and are passed through WhereNotNull.
                var items = itemIds.Select(itemId =>
                {
                    string elementFileName = ((ISchemeFileNameGenerator)SchemeFileNameGenerator).GetElementFileName(itemId, sectionType);
                    ZipArchiveEntry entry = schemeArchive.GetEntry(elementFileName);
                    if (entry == null)
                        return null;

                    byte[] bytes = GetContent(entry);
                    return new ItemContent(itemId, sectionType, bytes);
                })
                    .WhereNotNull();

                // AddRange runs the lazy query while the archive is still open.
                result.AddRange(items);
            }

            return result;
        }

        public override void RemoveScheme(Guid schemeId)
        {
            string schemeFileName = GetSchemeFileName(schemeId);
            // A missing file is skipped; if the delete is refused with
            // UnauthorizedAccessException, the path is handed to UACOperations.Delete instead.
            try
            {
                if (File.Exists(schemeFileName))
                    File.Delete(schemeFileName);
            }
            catch (UnauthorizedAccessException)
            {
                UACOperations.Delete(schemeFileName);
            }
        }

        public override Boolean ExistsStorage(Guid schemeId)
        {
            String schemeFileName = this.GetSchemeFileName(schemeId);

            return File.Exists(schemeFileName);
        }

        /// <summary>
        /// Метод для загрузки контента конкретного файла в указанной схеме.
        /// </summary>
        /// <param name="schemeId">Идентификатор схемы</param>
        /// <param name="fileName">Имя файла</param>
        /// <returns>Контент файла</returns>
        protected override Byte[] GetContent(Guid schemeId, String fileName)
        {
            // Null is returned both for a missing archive and for a missing entry, so callers
            // cannot tell the two apart.
            String schemaFileName = GetSchemeFileName(schemeId);
            if (!File.Exists(schemaFileName))
                return null;

            using (ZipArchive rSchemeArchive = ZipFile.OpenRead(schemaFileName))
            {
                ZipArchiveEntry rEntry = rSchemeArchive.GetEntry(fileName);
                if (rEntry == null)
                    return null;

                return GetContent(rEntry);
            }
        }

        protected override void Save(Guid schemeId, IEnumerable<SavableItem> items)
        {
            string schemeFileName = GetSchemeFileName(schemeId);
            string schemeDir = Path.GetDirectoryName(schemeFileName);
            // ZipFile.Open in update mode creates a missing archive file but not a missing
            // directory, so the directory is created first.
            if (!Directory.Exists(schemeDir))
                Directory.CreateDirectory(schemeDir);

            using (ZipArchive schemeArchive = ZipFile.Open(schemeFileName, ZipArchiveMode.Update))
            {
                foreach (SavableItem item in items)
                {
                    // Reusing an existing entry avoids adding a second entry with the same name;
                    // its old bytes are replaced in SaveContentByEntry.
                    ZipArchiveEntry entry = schemeArchive.GetEntry(item.FileName) ?? schemeArchive.CreateEntry(item.FileName);

                    SaveContentByEntry(entry, item.Content);
                }
            }
        }

        protected override void Remove(Guid schemeId, params String[] fileNames)
        {
            String schemeFileName = GetSchemeFileName(schemeId);
            if (!File.Exists(schemeFileName))
                return;

            // These checks return before opening, so an absent archive is never created just to
            // remove nothing.
            if (fileNames == null || !fileNames.Any())
                return;

            using (ZipArchive schemeArchive = ZipFile.Open(schemeFileName, ZipArchiveMode.Update))
            {
                for (Int32 i = 0; i < fileNames.Length; i++)
                {
                    String fileName = fileNames[i];
                    ZipArchiveEntry zipArchiveEntry = schemeArchive.GetEntry(fileName);
                    // Names with no matching entry are ignored.
                    if (zipArchiveEntry == null)
                        continue;

                    zipArchiveEntry.Delete();
                }
            }
        }

        /// <summary>
        /// Возвращает полное имя файла схемы.
        /// </summary>
        /// <param name="schemeId">Идентификатор схемы</param>
        /// <returns>Полное имя файла схемы</returns>
        protected virtual String GetSchemeFileName(Guid schemeId)
        {
            // For SchemesDir "C:\Schemes" and a given id this gives "C:\Schemes\<id>.zip";
            // overriding it moves every archive operation in the class.
            String schemeFileName = Path.Combine(SchemeFileNameGenerator.SchemesDir, schemeId + ZipExtension);

            return schemeFileName;
        }

        /// <summary>
        /// Метод для загрузки контента конкретного файла схемы.
        /// </summary>
        /// <param name="entry">Файл схемы</param>
        /// <returns>Контент файла</returns>
        private Byte[] GetContent(ZipArchiveEntry entry)
        {
            // The entry's uncompressed Length sets how many bytes are read; the stream and reader
            // close when the method returns.
            using (BinaryReader reader = new BinaryReader(entry.Open()))
            {
                Byte[] bytes = reader.ReadBytes((Int32)entry.Length);

                return bytes;
            }
        }

        /// <summary>
        /// Сохраняет контент в файл.
        /// </summary>
        /// <param name="entry">Файл</param>
        /// <param name="content">Контент</param>
        private void SaveContentByEntry(ZipArchiveEntry entry, Byte[] content)
        {
            using (BinaryWriter writer = new BinaryWriter(entry.Open()))
            {
                // An existing entry still holds its previous data, so truncating first keeps a
                // shorter new content from leaving old bytes at the end.
                writer.BaseStream.SetLength(0);
                writer.Write(content);
            }
        }

        #endregion
    }
}
