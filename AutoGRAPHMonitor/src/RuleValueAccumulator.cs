/*
 * Keeps the last value for each rule ID and, in a separate dictionary, the date it was set, with
 * each dictionary behind its own reader-writer lock.
 */
using System.Collections.Generic;
using System;
using TKCommon;
using System.Threading;
using System.Linq;

namespace AutoGRAPHMonitor
{
    public sealed partial class RuleValueAccumulator
    {

        readonly Dictionary<Guid, object> _dcValue = new Dictionary<Guid, object>();
        readonly ReaderWriterLockSlim _lockerValue = new ReaderWriterLockSlim();

        readonly Dictionary<Guid, DateTime> _dcDateInserted = new Dictionary<Guid, DateTime>();
        readonly ReaderWriterLockSlim _lockerDate = new ReaderWriterLockSlim();
        
        public bool GetValue(Guid ruleID, object defaultValue, out object outValue)
        {
            _lockerValue.EnterReadLock();
            bool found = _dcValue.TryGetValue(ruleID, out outValue);
            _lockerValue.ExitReadLock();
            if (found)
            {
                return true;
            }
            
            // A miss returns the caller's default along with false, so callers can tell it apart
            // from a stored value.
            outValue = defaultValue;
            return false;
        }

        public bool IsEmpty()
        {
            return _lockerValue.Read(() => !_dcValue.Any());
        }

    }
}
