// Plain stand-in for the maker's ServerProtocol: a set of changes to one scheme on the program's
// server that is applied all at once by Commit (a new revision) or dropped by Rollback.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using ServerProtocol.Universal.Version5.SchemeItems;

namespace ServerProtocol.Universal.Version5.Scheme
{
    public interface ISchemeTransaction
    {
        /// <summary>Sets the header (the stored scheme info) the scheme gets on commit; adds the scheme when new.</summary>
        SchemeAccessResult AddScheme(string header);

        /// <summary>Adds or replaces items; progress gets (done, total).</summary>
        Task<SchemeAccessResult> AddItems(List<SchemeItem> items, Action<int, int> progress, ManualResetEventSlim resetEvent = null);

        /// <summary>Removes items (with what lies under them); progress gets (done, total).</summary>
        Task<SchemeAccessResult> DeleteItems(List<SchemeItem> items, Action<int, int> progress, ManualResetEventSlim resetEvent = null);

        SchemeAccessResult Commit();

        void Rollback();
    }
}
