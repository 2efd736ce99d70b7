using System;
using AGInterfaces;

namespace AutoGRAPHRSSReader
{
    /// <summary>The reader panel's view: when the feed was last checked (items newer are new) and the list's height.</summary>
    public sealed class ViewSettings : IAutoGRAPHSettings
    {
        public string[] Descriptions => null;

        public DateTime LastCheckTime { get; set; }

        public int Height { get; set; }

        public ViewSettings()
        {
            // the list's height as the panel is laid out
            Height = 368;
        }
    }
}
