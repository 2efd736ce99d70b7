// Plain stand-in for the program's server (see StandInServer): changes to one scheme gathered until
// Commit applies them as a new revision of it.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using ServerProtocol.Universal.Version5.Scheme;
using ServerProtocol.Universal.Version5.SchemeItems;

namespace ServerProtocol.Universal.DataLoaders
{
    internal class StandInSchemeTransaction : ISchemeTransaction
    {
        private readonly Dictionary<Guid, SchemeItem> _added = new Dictionary<Guid, SchemeItem>();
        private readonly HashSet<Guid> _deleted = new HashSet<Guid>();
        private string _header;
        private bool _open = true;

        public StandInSchemeTransaction(StandInScheme scheme, int baseRevision)
        {
            Scheme = scheme;
            BaseRevision = baseRevision;
        }

        public StandInScheme Scheme { get; }

        public int BaseRevision { get; }

        public SchemeAccessResult AddScheme(string header)
        {
            if (!_open)
                return SchemeAccessResult.AccessDenied;
            if (string.IsNullOrEmpty(header))
                return SchemeAccessResult.UploadError;
            _header = header;
            return SchemeAccessResult.OK;
        }

        public Task<SchemeAccessResult> AddItems(List<SchemeItem> items, Action<int, int> progress, ManualResetEventSlim resetEvent = null)
        {
            if (!_open)
                return Task.FromResult(SchemeAccessResult.AccessDenied);
            for (var i = 0; i < items.Count; i++)
            {
                resetEvent.ThrowCancelIfSet();
                _deleted.Remove(items[i].Id);
                _added[items[i].Id] = items[i];
                progress?.Invoke(i + 1, items.Count);
            }
            return Task.FromResult(SchemeAccessResult.OK);
        }

        public Task<SchemeAccessResult> DeleteItems(List<SchemeItem> items, Action<int, int> progress, ManualResetEventSlim resetEvent = null)
        {
            if (!_open)
                return Task.FromResult(SchemeAccessResult.AccessDenied);
            for (var i = 0; i < items.Count; i++)
            {
                resetEvent.ThrowCancelIfSet();
                _added.Remove(items[i].Id);
                _deleted.Add(items[i].Id);
                progress?.Invoke(i + 1, items.Count);
            }
            return Task.FromResult(SchemeAccessResult.OK);
        }

        public SchemeAccessResult Commit()
        {
            lock (StandInSchemeStore.Lock)
            {
                if (!_open)
                    return SchemeAccessResult.AccessDenied;
                Close();
                return StandInSchemeStore.Commit(this, _header, _deleted, _added.Values);
            }
        }

        public void Rollback()
        {
            lock (StandInSchemeStore.Lock)
            {
                if (_open)
                    Close();
            }
        }

        private void Close()
        {
            _open = false;
            if (Scheme.OpenTransaction == this)
                Scheme.OpenTransaction = null;
        }
    }
}
