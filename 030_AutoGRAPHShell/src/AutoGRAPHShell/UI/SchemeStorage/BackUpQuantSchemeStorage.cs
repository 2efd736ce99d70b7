/*
 * Saves a scheme twice at once: the inherited quant storage save and a local copy run on separate
 * tasks, and Save returns only after both finish. The nested zip storage fixes its archive name
 * from the time given at construction, so one instance writes one "_auto.zip" file whichever
 * scheme is saved.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using AGInterfaces.Logger;
using AutoGRAPHShell.SchemeStorage;
using NLog;
using AutoGRAPHShell.UI.SchemesSynchronization;

namespace AutoGRAPHShell.UI.SchemeStorage
{
    public partial class BackUpQuantSchemeStorage : QuantSchemeStorage
    {
        /// <summary>
        /// Zip content storage whose archive name is fixed per instance by the time passed in.
        /// </summary>
        private class BackUpZipStorage : ZipFilesSchemeContentStorage
        {
            private const string DateTimeFormat = "yyyyMMddHHmmss";
            private const string FileExtension = ".zip";
            private const string FileNameFormat = "{0:yyyyMMddHHmmss}_auto.zip";

            /// <summary>
            /// Fourteen timestamp digits, year to second, then "_auto.zip"; computed once so
            /// repeated saves through one instance reuse the name.
            /// </summary>
            private readonly string _dateTimeStr;

            public BackUpZipStorage(ILogger logger,
                                    IFullSchemeFileNameGenerator fullSchemeFileNameGenerator,
                                    DateTime now)
                : base(logger, fullSchemeFileNameGenerator)
            {
                _dateTimeStr = string.Format("{0:yyyyMMddHHmmss}_auto.zip", now);
            }

            protected override string GetSchemeFileName(Guid schemeId)
            {
                // The scheme id is ignored, so every scheme saved through one instance lands in
                // the same archive under SchemesDir.
                return Path.Combine(SchemeFileNameGenerator.SchemesDir, _dateTimeStr);
            }
        }

        public BackUpQuantSchemeStorage(ILogger logger,
                                        IFullSchemeFileNameGenerator fullSchemeFileNameGenerator,
                                        ISchemeContentStorage schemeContentStorage,
                                        ISchemeContentStorage syncSchemeContentStorage,
                                        ISchemeSerializer schemeSerializer,
                                        IElementSerializer elementSerializer)
            : base(logger,
                   fullSchemeFileNameGenerator,
                   schemeContentStorage,
                   syncSchemeContentStorage,
                   schemeSerializer,
                   elementSerializer)
        {
        }

        protected override void Save(Guid schemeId,
                                     List<ItemContent> savingItems,
                                     List<ItemContent> removingItems,
                                     TimeLogger timeLogger)
        {
            var subTask = Task.Factory.StartNew(() => base.Save(schemeId, savingItems, removingItems, timeLogger));

            // SaveLocal gets only the items being saved, not the removed ones, and runs alongside
            // the base save.
            var subTask2 = Task.Factory.StartNew(() => SaveLocal(schemeId, savingItems, timeLogger));
            // Both waits come before returning, so callers never go on while either write is still
            // running.
            subTask.Wait();
            subTask2.Wait();

            if (subTask.IsFaulted && subTask.Exception?.InnerException != null)
                throw subTask.Exception.InnerException;
        }
    }
}
