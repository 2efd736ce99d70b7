// Stand-in for the Windows API Code Pack taskbar manager: there is no Windows taskbar under Mono/Xvfb,
// so the platform reports itself unsupported and the progress is only kept.
using System;

namespace Microsoft.WindowsAPICodePack.Taskbar
{
    public sealed class TaskbarManager
    {
        private static readonly TaskbarManager instance = new TaskbarManager();

        private TaskbarManager()
        {
        }

        public static TaskbarManager Instance => instance;

        /// <summary>The taskbar progress needs Windows 7 or later.</summary>
        public static bool IsPlatformSupported =>
            Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version >= new Version(6, 1);

        public int ProgressValue { get; private set; }

        public int ProgressMaximum { get; private set; }

        public void SetProgressValue(int currentValue, int maximumValue)
        {
            if (maximumValue < 0 || currentValue < 0)
                throw new ArgumentOutOfRangeException(nameof(currentValue));
            ProgressValue = Math.Min(currentValue, maximumValue);
            ProgressMaximum = maximumValue;
        }
    }
}
