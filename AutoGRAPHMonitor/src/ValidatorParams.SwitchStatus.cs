using AGInterfaces;
using System;
using System.Linq;

namespace AutoGRAPHMonitor
{
    public partial class ValidatorParams
    {
        /// <summary>
        /// The switch status a reading falls in: the index of the first status (in index order) whose operation holds
        /// for it against the status's value (equality within Epsilon); 0 where none holds.
        /// </summary>
        public int hv(double value)
        {
            foreach (var status in SwitchStatuses.Values.OrderBy(s => s.Index))
            {
                bool holds = status.Operation == Operator.Equal
                    ? Math.Abs(value - status.Value) < Epsilon
                    : CompareOperations.compare[(int)status.Operation](value, status.Value);
                if (holds)
                    return status.Index;
            }
            return 0;
        }
    }
}
