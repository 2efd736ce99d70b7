// Stand-in for FastReport (reporting engine): the engine's progress message.
using System;

namespace FastReport
{
    public class ProgressEventArgs : EventArgs
    {
        public ProgressEventArgs(string message, int progress, int total)
        {
            Message = message;
            Progress = progress;
            Total = total;
        }

        public string Message { get; }
        public int Progress { get; }
        public int Total { get; }
    }
}
