using System;

namespace AutoGRAPHShell.Modules.ElementSelector
{
    /// <summary>
    /// How the selector shows the data sources of one kind under an element: the name templates
    /// of a source row in file import mode (date and time of the source) and in periodic import
    /// mode (number of files), and whether such sources are listed at all.
    /// </summary>
    [Serializable]
    public class SourceParams
    {
        public string formatInFilesMode;
        public string formatInPeriodMode;
        public bool show;

        public SourceParams()
        {
        }

        public SourceParams(string formatInFilesMode, string formatInPeriodMode, bool show)
        {
            this.formatInFilesMode = formatInFilesMode;
            this.formatInPeriodMode = formatInPeriodMode;
            this.show = show;
        }
    }
}
