using System;
using System.Collections.Generic;
using System.Diagnostics;
using AutoGRAPHShell.SchemeStorage.ServerInfoProvider;
using DataLoader;

namespace AutoGRAPHShell.SchemeStorage
{
    /// <summary>
    /// Passes each call on to another scheme storage and writes to the log how long it took.
    /// </summary>
    public class LogTimeSchemeStorage : ISchemeStorage, IServerInfoProvider
    {
        private readonly NLog.ILogger logger;

        private readonly ISchemeStorage storage;

        public LogTimeSchemeStorage(NLog.ILogger logger, ISchemeStorage storage)
        {
            this.logger = logger ?? throw new ArgumentNullException(nameof(logger));
            this.storage = storage ?? throw new ArgumentNullException(nameof(storage));
        }

        private T Measure<T>(string operation, Guid schemeId, Func<T> action)
        {
            Stopwatch stopwatch = Stopwatch.StartNew();
            try
            {
                return action();
            }
            finally
            {
                logger.Debug("{0} {1}: {2} ms", operation, schemeId, stopwatch.ElapsedMilliseconds);
            }
        }

        public IEnumerable<AGScheme> GetSchemes()
        {
            return Measure(nameof(GetSchemes), Guid.Empty, () => storage.GetSchemes());
        }

        public bool Exists(Guid schemeId)
        {
            return Measure(nameof(Exists), schemeId, () => storage.Exists(schemeId));
        }

        public SchemeOpeningResult Load(Guid schemeId)
        {
            return Measure(nameof(Load), schemeId, () => storage.Load(schemeId));
        }

        public bool Save(Guid schemeId, SchemeOpeningResult schemeResult)
        {
            return Measure(nameof(Save), schemeId, () => storage.Save(schemeId, schemeResult));
        }

        public bool Save(Guid schemeId, DesktopStore desktopStore)
        {
            return Measure(nameof(Save), schemeId, () => storage.Save(schemeId, desktopStore));
        }

        public void Remove(Guid schemeId)
        {
            Measure(nameof(Remove), schemeId, () =>
            {
                storage.Remove(schemeId);
                return true;
            });
        }

        public ServerInfo GetServerInfo(Guid schemeId)
        {
            return (storage as IServerInfoProvider)?.GetServerInfo(schemeId);
        }

        public void SetServerInfo(Guid schemeId, ServerInfo serverInfo)
        {
            (storage as IServerInfoProvider)?.SetServerInfo(schemeId, serverInfo);
        }
    }
}
