using AutoGRAPHShell.SchemeStorage;
using AutoGRAPHShell.UI.SchemesSynchronization;
using NLog;
using System;
using System.IO;

namespace AutoGRAPHShell.UI.SchemeStorage
{
    public class BackUpQuantSchemeStorage : QuantSchemeStorage
    {
        private class BackUpZipSchemeContentStorage : ZipFilesSchemeContentStorage
        {
            private const string TimeStampFormat = "yyyyMMddHHmmss";
            private const string ZipSuffix = ".zip";
            private const string ZipNameTemplate = "{0:" + TimeStampFormat + "}_auto" + ZipSuffix;
            
            private readonly string _schemeFileName;

            public BackUpZipSchemeContentStorage(ILogger logger, IFullSchemeFileNameGenerator schemeFileNameGenerator, DateTime backupStart)
                : base(logger, schemeFileNameGenerator)
            {
                _schemeFileName = string.Format(ZipNameTemplate, backupStart);
            }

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
    }
}
