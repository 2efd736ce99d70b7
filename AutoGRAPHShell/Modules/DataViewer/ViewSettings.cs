using System;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.DataViewer
{
    /// <summary>
    /// The data viewer panel's view: the source it reads (module, kind of entries, at most how many), the columns shown
    /// and their widths, the statistic panel (shown, its size and page, the kinds of entries shown as a 256-bit mask in 8
    /// ints, how it is grouped) and whether it follows the player.
    /// </summary>
    [Serializable]
    public class ViewSettings : IAutoGRAPHSettings
    {
        public string sourceModuleName;
        public SourceType sourceType;
        public int entriesMax;
        public bool indexes;
        public bool entryDesc;
        public int tripColumnWidth;
        public int fileColumnWidth;
        public int positionColumnWidth;
        public int entryDescColumnWidth;
        public bool syncWithPlayer = true;
        public bool hideIntermedEntries;
        public int totalHeight;
        public bool statistic;
        public int statisticWidth;
        public int statisticPageIndex;
        public int[] statisticShow = new int[0];
        public View statisticView = View.File;

        public string[] Descriptions => null;
    }
}
