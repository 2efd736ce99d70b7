/*
 * Module-level settings that ChatModule returns for the Special category of the module element;
 * the constructor gives every property a default, so a new instance can be used without loading
 * anything.
 */
using AGInterfaces;

namespace VeldaRel
{
    /// <summary>
    /// Class define AutoGRAPH module settings
    /// </summary>
    public sealed class ModIndSettings : IAutoGRAPHSettings
    {
        #region IAutoGRAPHSettings Members
        /// <summary>
        /// Builds a new two-entry array on each read; each entry uses '|' to separate its parts.
        /// </summary>
        string[] IAutoGRAPHSettings.Descriptions
        {
            get
            {
                string[] descr = new string[2];
                descr[0] = "Folder settings|Messaging history|folder directory";
                descr[1] = "Vehicle control|Checking for messages, sound settings";
                return descr;
            }
        }
        #endregion

        #region Properties
        public int CheckInterval { get; set; }
        public int CheckPeriod { get; set; }
        public string HistoryFolder { get; set; }
        public string FilesFolder { get; set; }
        public bool EnableSound { get; set; }
        #endregion

        public ModIndSettings()
        {
            // These are relative paths, so they resolve against the process's current directory
            // when used as folder paths.
            HistoryFolder = @".\History";
            FilesFolder = @".\Files";
            CheckInterval = 20;
            CheckPeriod = 2;
            EnableSound = true;
        }
    }
}
