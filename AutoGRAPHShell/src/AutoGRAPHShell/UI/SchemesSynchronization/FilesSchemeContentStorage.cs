/*
 * Keeps scheme synchronization data as files on disk, one directory per scheme id under the
 * generator's SchemesDir, holding the scheme, info and security files, element files per section
 * and a last-revision file. Every path comes from the injected file name generator, so the layout
 * is decided there and not here. Reads return null or an empty list when a file or folder is
 * missing. Writes and deletes first touch the files directly and, only when access is denied, hand
 * the work to UACOperations; writes are then checked by file size.
 */
using AGInterfaces.UI;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Extenders;
using NLog;
using ServerProtocol.Universal.Version5.SchemeItems;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace AutoGRAPHShell.UI.SchemesSynchronization
{
    public class FilesSchemeContentStorage : ISchemeContentStorage
    {
        /// <summary>
        /// Fixed name, relative to the scheme directory, of the file holding the last synchronized
        /// revision as encoded integers.
        /// </summary>
        protected const string LastRevisionFileName = "lastRevision";
        private readonly NLog.ILogger logger;
        protected readonly IFullSchemeFileNameGenerator SchemeFileNameGenerator;

        public FilesSchemeContentStorage(ILogger logger, IFullSchemeFileNameGenerator schemeFileNameGenerator)
        {
            this.logger = logger;
            SchemeFileNameGenerator = schemeFileNameGenerator;
        }

        /// <summary>
        /// Lazy iterator, so the disk is read only when the caller enumerates. Only top-level
        /// subfolders whose names parse as a Guid count as schemes; other folders are skipped
        /// silently.
        /// </summary>
        public virtual IEnumerable<Guid> GetSchemeIds()
        {
            var root = SchemeFileNameGenerator.SchemesDir;
            if (Directory.Exists(root) == false)
                yield break;

            var directory = new DirectoryInfo(root);

            foreach (var schemeDir in directory.GetDirectories("*", SearchOption.TopDirectoryOnly))
            {
                if (Guid.TryParse(schemeDir.Name, out var schemeId))
                {
                    yield return schemeId;
                }
            }
        }

        public byte[] GetSchemeContent(Guid schemeId)
        {
            return GetContent(schemeId, SchemeFileNameGenerator.GetSchemeFileName(schemeId));
        }

        public byte[] GetInfoContent(Guid schemeId)
        {
            return GetContent(schemeId, SchemeFileNameGenerator.GetInfoFileName(schemeId));
        }

        public byte[] GetSecurityContent(Guid schemeId)
        {
            return GetContent(schemeId, SchemeFileNameGenerator.GetSecurityFileName(schemeId));
        }

        /// <summary>
        /// Takes the part of the file name before the first dot as the id, so
        /// "&lt;guid&gt;.ext.bak" yields the guid. A name without a dot is parsed whole. Returns
        /// Guid.Empty when the prefix is not a Guid, which callers treat as "not an element".
        /// </summary>
        protected Guid GetElementId(string fullFileName)
        {
            var fileName = Path.GetFileName(fullFileName);

            if (fileName.Contains('.'))
            {
                fileName = fileName.Substring(0, fileName.IndexOf('.'));
            }

            if (Guid.TryParse(fileName, out var id) == false)
                return Guid.Empty;

            return id;
        }

        /// <summary>
        /// Lists every file in the section's elements folder that ends with the section's suffix.
        /// With withContent false the items carry null content, and SaveItems skips null content,
        /// so such a list cannot overwrite files.
        /// </summary>
        public virtual List<ItemContent> GetItems(Guid schemeId, SectionType sectionType, bool withContent = true)
        {
            var directory = Path.Combine(GetDirectory(schemeId), ((ISchemeFileNameGenerator)SchemeFileNameGenerator).GetElementsDirectory(sectionType));
            if (Directory.Exists(directory) == false)
                return new List<ItemContent>();

            return Directory.GetFiles(directory, "*" + SchemeFileNameGenerator.GetElementFileSuffix(sectionType))
                            .Select(path =>
                                {
                                    var id = GetElementId(Path.GetFileName(path));
                                    // Files whose names don't start with a Guid are dropped here
                                    // and removed by WhereNotNull below.
                                    if (id == Guid.Empty)
                                        return null;
                                    return new ItemContent(id, sectionType, withContent ? File.ReadAllBytes(path) : null);
                                })
                            .WhereNotNull()
                            .ToList();
        }

        /// <summary>
        /// Reads only the requested ids. Ids whose file is absent are left out rather than returned
        /// empty, so the result can be shorter than itemIds.
        /// </summary>
        public virtual List<ItemContent> GetItems(Guid schemeId, SectionType sectionType,
            IEnumerable<Guid> itemIds)
        {
            var root = GetDirectory(schemeId);
            var result = new List<ItemContent>();

            var selectItemsContents = itemIds.Select
                (id =>
                    {
                        var path = Path.Combine(root,
                            SchemeFileNameGenerator.GetElementFileName(id, sectionType));

                        if (File.Exists(path) == false)
                            return null;

                        var content = File.ReadAllBytes(path);

                        return new ItemContent(id, sectionType, content);
                    }
                );

            result.AddRange(selectItemsContents.WhereNotNull());
            return result;
        }

        /// <summary>
        /// Returns -1 both when the revision file is missing and when it decodes to no integers;
        /// otherwise only the first decoded integer is used.
        /// </summary>
        public int GetSchemeLastRevision(Guid schemeId)
        {
            var content = GetContent(schemeId, LastRevisionFileName);

            if (content == null)
            {
                return -1;
            }

            var revisionNumbers = content.GetIntsFromBytes();

            if (revisionNumbers.Any() == false)
            {
                return -1;
            }

            var revision = revisionNumbers[0];

            return revision;
        }

        public void SaveSchemeContent(Guid schemeId, byte[] content)
        {
            Save(schemeId,
                new SavableItem(SchemeFileNameGenerator.GetSchemeFileName(schemeId),
                    content)
            );
        }

        public void SaveInfoContent(Guid schemeId, byte[] content)
        {
            Save(schemeId, new SavableItem(SchemeFileNameGenerator.GetInfoFileName(schemeId), content)
            );
        }

        public void SaveSecurityContent(Guid schemeId, byte[] content)
        {
            Save(schemeId, new SavableItem(SchemeFileNameGenerator.GetSecurityFileName(schemeId), content)
            );
        }

        /// <summary>
        /// Items with null content are skipped, and Save further skips empty arrays, so neither
        /// case touches the file already on disk.
        /// </summary>
        public void SaveItems(Guid schemeId, IEnumerable<ItemContent> items)
        {
            var savableItems = items.Where(x => x.Content != null).Select(item => GetSavableItem(schemeId, item));

            Save(schemeId, savableItems);
        }

        /// <summary>
        /// Stored as a one-element integer array, which GetSchemeLastRevision reads back as its
        /// first element.
        /// </summary>
        public void SaveLastRevision(Guid schemeId, int revisionNumber)
        {
            var content = new[] {revisionNumber}.GetBytesFromInts();

            Save(schemeId,
                new SavableItem(
                    LastRevisionFileName,
                    content)
            );
        }

        /// <summary>
        /// Deletes the whole scheme folder recursively. On access denial it retries through
        /// UACOperations.DeleteDirectory and rethrows the original exception unless that returns
        /// OK.
        /// </summary>
        public virtual void RemoveScheme(Guid schemeId)
        {
            var path = SchemeFileNameGenerator.GetSchemeDirectory(SchemeFileNameGenerator.SchemesDir, schemeId);

            if (Directory.Exists(path) == false)
            {
                return;
            }

            try
            {
                Directory.Delete(path, true);
            }
            catch (UnauthorizedAccessException e)
            {
                logger.Error(e, $@"Ошибка доступа при удалении папки {path}");
                var result = UACOperations.DeleteDirectory(path);

                if (result != UACResult.OK)
                {
                    throw;
                }

                logger.Info($@"Не удалось удалить папку {path}");
            }
        }

        /// <summary>
        /// Items in the DataSources section are never deleted by this method. The others are mapped
        /// to their element file names.
        /// </summary>
        public void RemoveItems(Guid schemeId, IEnumerable<ItemContent> items)
        {
            var fileNames = items
                .Where(x => x.SectionType != SectionType.DataSources)
                .Select(x => SchemeFileNameGenerator.GetElementFileName(x.Id, x.SectionType))
                .ToArray();

            Remove(schemeId, fileNames);
        }

        public void RemoveLastRevision(Guid schemeId)
        {
            Remove(schemeId, LastRevisionFileName);
        }

        public virtual bool ExistsStorage(Guid schemeId)
        {
            var root = SchemeFileNameGenerator.SchemesDir;
            return Directory.Exists(SchemeFileNameGenerator.GetSchemeDirectory(root, schemeId));
        }

        /// <summary>
        /// Null, not an empty array, signals a missing file; the public getters pass this on
        /// unchanged.
        /// </summary>
        protected virtual byte[] GetContent(Guid schemeId, string fileName)
        {
            var fullPath = Path.Combine(GetDirectory(schemeId), fileName);

            if (File.Exists(fullPath) == false)
            {
                return null;
            }

            return File.ReadAllBytes(fullPath);
        }

        private void Save(Guid schemeId, params SavableItem[] items)
        {
            // The cast picks the IEnumerable overload; without it the call would bind back to this
            // params overload.
            Save(schemeId, (IEnumerable<SavableItem>) items);
        }

        protected virtual void Save(Guid schemeId, IEnumerable<SavableItem> items)
        {
            var directory = GetDirectory(schemeId);
            // Null or zero-length content is dropped, so saving an empty array leaves any existing
            // file as it is.
            var files = items.Where(x => x.Content != null && x.Content.Length != 0).Select(
                    x => new TempFileBackup(Path.Combine(directory, x.FileName), x.Content)
                );

            // The query is materialized once on purpose: each TempFileBackup creates its temp name
            // lazily, so enumerating twice would make new objects whose temp files differ from the
            // ones written and moved below.
            var savableItems = items is ICollection<SavableItem> collection
                ? files.ToArray(collection.Count)
                : files.ToArray();

            try
            {
                foreach (var file in savableItems)
                {
                    file.Content2.Write(file.TargetPath, false);
                }
            }
            catch (Exception e)
            {
                logger.Error("Error while saving content: " +
                             GetMessageWithInner(e));

                logger.Error(e.StackTrace);
                // Only access denial gets the fallback; any other failure is rethrown after
                // logging.
                if (e is UnauthorizedAccessException == false)
                    throw;

                try
                {
                    // Fallback path: every item, including any already written directly, is
                    // written to its own temp file and then all are moved to their targets in a
                    // single UACOperations.Move call.
                    foreach (var file in savableItems)
                    {
                        file.Content2.Write(file.TempFileName, true);
                    }

                    var uacResult =
                        UACOperations.Move(savableItems.Select(x => x.ToUacItem()).ToArray());

                    if (uacResult != UACResult.OK)
                    {
                        // On a failed move the temp files are deleted at once and the original
                        // UnauthorizedAccessException is rethrown.
                        foreach (var file in savableItems)
                        {
                            if (File.Exists(file.TempFileName))
                                File.Delete(file.TempFileName);
                        }

                        throw;
                    }

                    // The move is checked only by existence and byte length of each target, not by
                    // comparing content.
                    foreach (var file in savableItems)
                    {
                        if (file.MatchesTargetFile == false) throw new Exception("Couldn't write to file " + file.TargetPath);
                    }
                }
                catch (Exception exception)
                {
                    logger.Fatal(exception, "Saving cancelled");
                    throw;
                }
            }
        }

        /// <summary>
        /// File names are relative to the scheme directory. Missing files are skipped. On access
        /// denial the whole list, including files already deleted in this loop, is passed to
        /// UACOperations.Delete.
        /// </summary>
        protected virtual void Remove(Guid schemeId, params string[] fileNames)
        {
            if (fileNames is null)
            {
                throw new ArgumentNullException(nameof(fileNames));
            }

            var directory = SchemeFileNameGenerator.SchemesDir;
            var schemeDir = SchemeFileNameGenerator.GetSchemeDirectory(directory, schemeId);

            fileNames = fileNames
                .Select(x => Path.Combine(schemeDir, x))
                .ToArray(fileNames.Length);

            try
            {
                for (var i = 0; i < fileNames.Length; i++)
                {
                    var file = fileNames[i];

                    if (!File.Exists(file))
                        continue;

                    File.Delete(file);
                }
            }
            catch (UnauthorizedAccessException)
            {
                UACOperations.Delete(fileNames);
            }
        }

        private string GetDirectory(Guid schemeId)
        {
            var schemesDir = SchemeFileNameGenerator.SchemesDir;

            return SchemeFileNameGenerator.GetSchemeDirectory(schemesDir, schemeId);
        }

        /// <summary>
        /// Joins the message of the exception and of each inner exception, one per line, outermost
        /// first.
        /// </summary>
        private static string GetMessageWithInner(Exception exception)
        {
            return exception.Message +
                   (exception.InnerException != null
                       ? Environment.NewLine + GetMessageWithInner(exception.InnerException)
                       : string.Empty);
        }

        private SavableItem GetSavableItem(Guid schemeId, ItemContent item)
        {
            // The scheme's own file, its security and info files are kept under the scheme's id, as
            // SaveSchemeContent, SaveSecurityContent and SaveInfoContent keep them.
            switch (item.SectionType)
            {
                case SectionType.Common:
                    return new SavableItem(SchemeFileNameGenerator.GetSchemeFileName(schemeId), item.Content);
                case SectionType.Security:
                    return new SavableItem(SchemeFileNameGenerator.GetSecurityFileName(schemeId), item.Content);
                case SectionType.InformationCommon:
                    return new SavableItem(SchemeFileNameGenerator.GetInfoFileName(schemeId), item.Content);
            }

            // Every other section, DataSources included, is stored as an element file named from
            // the item's own id.
            return new SavableItem(
                SchemeFileNameGenerator.GetElementFileName(item.Id, item.SectionType),
                item.Content);
        }

        /// <summary>
        /// A file name relative to the scheme directory plus the bytes to write there.
        /// </summary>
        protected class SavableItem
        {
            public string FileName { get; set; }
            public byte[] Content { get; set; }

            public SavableItem()
            {
            }

            public SavableItem(string fileName, byte[] content)
            {
                FileName = fileName;
                Content = content;
            }
        }

        /// <summary>
        /// Pairs a target path with its bytes and, only if the fallback path needs one, a temp file
        /// created on first access to TempFileName.
        /// </summary>
        private class TempFileBackup
        {
            public readonly string TargetPath;
            public readonly byte[] Content2;
            private string tempFileName;

            public string TempFileName
            {
                get
                {
                    if (string.IsNullOrEmpty(tempFileName))
                    {
                        tempFileName = Path.GetTempFileName();
                    }

                    return tempFileName;
                }
            }

            /// <summary>
            /// True when the target exists with the expected byte count; the same length with
            /// different bytes still counts as a match.
            /// </summary>
            public bool MatchesTargetFile
            {
                get
                {
                    return File.Exists(TargetPath) && new FileInfo(TargetPath).Length == Content2.Length;
                }
            }

            public TempFileBackup(string targetPath, byte[] content)
            {
                TargetPath = targetPath;
                Content2 = content;
            }

            /// <summary>
            /// Reading TempFileName here creates the temp file if it does not exist yet.
            /// </summary>
            public UACItem ToUacItem()
            {
                return new UACItem(TempFileName, TargetPath);
            }

            /// <summary>
            /// Removes a temp file still left behind, for example after a failed write, once the
            /// object is collected. Nothing happens if no temp name was ever created.
            /// </summary>
            ~TempFileBackup()
            {
                if (string.IsNullOrEmpty(tempFileName))
                {
                    return;
                }

                if (File.Exists(tempFileName))
                {
                    File.Delete(tempFileName);
                }
            }
        }
    }
}
