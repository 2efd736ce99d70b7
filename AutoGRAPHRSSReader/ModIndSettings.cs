using AGInterfaces;

namespace AutoGRAPHRSSReader
{
    /// <summary>The reader's own settings: the feed's address, how often it is checked (seconds) and whether items show their exact time.</summary>
    public sealed class ModIndSettings : IAutoGRAPHSettings
    {
        /// <summary>The options window's entry for the reader's one sheet (group|title|description).</summary>
        public string[] Descriptions => new[] { "News|RSS feed|feed address and check interval" };

        public string Url { get; set; }

        public int CheckInterval { get; set; }

        public bool ExactTime { get; set; }

        public ModIndSettings()
        {
            // the sheet's default interval (its second item)
            CheckInterval = 7200;
        }
    }
}
