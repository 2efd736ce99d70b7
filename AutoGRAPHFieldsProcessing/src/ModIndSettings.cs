/*
 * Settings whose constructor presets an images folder relative to the working directory, turns
 * image saving off and map saving on, and sets the filter index to 1.
 */
using AGInterfaces;
using System;

namespace AutoGRAPHFieldsProcessing
{
    public sealed class ModIndSettings : IAutoGRAPHSettings
    {
        string[] IAutoGRAPHSettings.Descriptions => new string[]
        {
            "Folder settings|Fields export folder|folder directory"
        };

        /// <summary>
        /// Marked obsolete at error level, so any code that uses this property fails to compile.
        /// </summary>
        [Obsolete("Not using", true)]
        public string TrailersFolderPath { get; set; }

        public string ImagesFolderPath { get; set; }

        public bool SaveImages { get; set; }

        public bool SaveMaps { get; set; }

        public int SqFilterIndex { get; set; }

        public ModIndSettings()
        {
            ImagesFolderPath = $@".\Fields";

            SaveImages = false;
            SaveMaps = true;

            SqFilterIndex = 1;
        }
    }
}
