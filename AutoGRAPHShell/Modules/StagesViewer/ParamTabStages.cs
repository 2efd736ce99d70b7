using System;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.StagesViewer
{
    /// <summary>
    /// One stage tab of the stages viewer, as the stages sheet edits it: its name, the caption it shows and the
    /// user's own caption (description), the image key of its source (currentLanguage), and the filter that
    /// decides when the tab is shown (filter, the value filterName, and IsMask when that value holds * or ?).
    /// </summary>
    [Serializable]
    public class ParamTabStages
    {
        public string stagesName { get; set; } = string.Empty;

        public string caption { get; set; } = string.Empty;

        public StoreMultiCaption description { get; set; }

        public string currentLanguage { get; set; } = string.Empty;

        /// <summary>The image key the tab shows (the one the stages sheet keeps in currentLanguage).</summary>
        public string imageName => currentLanguage;

        public ParametersFilter filter { get; set; }

        public string filterName { get; set; } = string.Empty;

        public bool IsMask { get; set; }
    }
}
