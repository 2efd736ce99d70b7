using System;

namespace AutoGRAPHShell.Modules.StagesViewer
{
    /// <summary>
    /// Where the stages grid stands: a place in the device's data (the file entry and its time) when a single stage was
    /// chosen, or the status of a group row when the stages are grouped. One excludes the other; -1 means not set.
    /// </summary>
    public sealed class StagePosition
    {
        public int FileId { get; private set; } = -1;

        public DateTime DateTime { get; private set; }

        public int StatusId { get; private set; } = -1;

        public void Set(int fileId, DateTime dateTime)
        {
            FileId = fileId;
            DateTime = dateTime;
            StatusId = -1;
        }

        public void Set(int statusId)
        {
            StatusId = statusId;
            FileId = -1;
        }
    }
}
