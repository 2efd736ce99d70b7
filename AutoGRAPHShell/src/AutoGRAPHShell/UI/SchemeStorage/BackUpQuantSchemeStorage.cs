/*
 * Saves a scheme through the inherited storage and then writes the same saved items a second time
 * into a zip under a per-scheme folder inside GlobalSettings.backupsFolder. A private nested
 * content storage replaces the per-file naming step, so every item of one save ends up in a single
 * archive named after the moment that save began. The normal save always runs first and the backup
 * copy second.
 */
using AutoGRAPHShell.SchemeStorage;
using AutoGRAPHShell.UI.SchemesSynchronization;
using NLog;
using System;
using System.Collections.Generic;
using System.IO;
using AGInterfaces.Logger;
using AutoGRAPHShell.Classes;

namespace AutoGRAPHShell.UI.SchemeStorage
{
    public class BackUpQuantSchemeStorage : QuantSchemeStorage
    {
        private class BackUpZipSchemeContentStorage : ZipFilesSchemeContentStorage
        {
            /// <summary>
            /// Fourteen digits ordered from year down to second, so the archive names sort in time
            /// order.
            /// </summary>
            private const string TimeStampFormat = "yyyyMMddHHmmss";
            private const string ZipSuffix = ".zip";
            /// <summary>
            /// Expands to the composite format "{0:yyyyMMddHHmmss}_auto.zip", which string.Format
            /// fills with the start time.
            /// </summary>
            private const string ZipNameTemplate = "{0:" + TimeStampFormat + "}_auto" + ZipSuffix;
            
            private readonly string _schemeFileName;

            public BackUpZipSchemeContentStorage(ILogger logger, IFullSchemeFileNameGenerator schemeFileNameGenerator, DateTime backupStart)
                : base(logger, schemeFileNameGenerator)
            {
                // The name is fixed once per instance, so everything saved through one instance
                // shares one archive.
                _schemeFileName = string.Format(ZipNameTemplate, backupStart);
            }

            /// <summary>
            /// The id is ignored: every item maps to the same path under the generator's
            /// SchemesDir.
            /// </summary>
            protected override string GetSchemeFileName(Guid schemeFileId)
            {
                return Path.Combine(SchemeFileNameGenerator.SchemesDir, _schemeFileName);
            }
        }

        public BackUpQuantSchemeStorage(ILogger logger, IFullSchemeFileNameGenerator fullSchemeFileNameGenerator,
            ISchemeContentStorage schemeContentStorage, ISchemeContentStorage syncSchemeContentStorage,
            ISchemeSerializer schemeSerializer, IElementSerializer elementSerializer)
            : base(logger, fullSchemeFileNameGenerator, schemeContentStorage, syncSchemeContentStorage, schemeSerializer, elementSerializer)
        { }

        /// <summary>The scheme saved is also kept as a backup (a zip in the scheme's backups folder, which the recovery window lists).</summary>
        protected override void Save(Guid schemeId, List<ItemContent> savingItems, List<ItemContent> removingItems, TimeLogger timeLogger)
        {
            // If the normal save throws, the backup line is never reached.
            base.Save(schemeId, savingItems, removingItems, timeLogger);
            // A new storage per call, stamped with local time, targets the folder named after the
            // scheme id. Only savingItems are archived, and removingItems are not passed on.
            new BackUpZipSchemeContentStorage(Logger, new ManualFullSchemeFileNameGenerator(Path.Combine(GlobalSettings.backupsFolder, schemeId.ToString())), DateTime.Now)
                .SaveItems(schemeId, savingItems);
        }
    }
}
