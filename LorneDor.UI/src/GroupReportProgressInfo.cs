using System;

namespace LorneDor.UI
{
    /// <summary>
    /// Progress of a group report: which device (guid, with the shell that names it) of how many is being worked
    /// out; the percentage of that device's part is turned into a position on the whole run.
    /// </summary>
    public class GroupReportProgressInfo
    {
        public IAutoGRAPHShell shellProvider;
        public Guid guid;
        public int index;
        public int count;

        public GroupReportProgressInfo(IAutoGRAPHShell shellProvider, Guid guid, int index, int count)
        {
            this.shellProvider = shellProvider;
            this.guid = guid;
            this.index = index;
            this.count = count;
        }

        /// <summary>Position (0..maximum) of the run when the current device is percentage percent done.</summary>
        public int getProgressPosition(int percentage, int maximum)
        {
            if (count <= 0)
                return 0;
            double done = (index + Math.Max(0, Math.Min(100, percentage)) / 100.0) / count;
            return (int)Math.Round(done * maximum);
        }
    }
}
