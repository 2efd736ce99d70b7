using System;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.ElementSelector
{
    /// <summary>
    /// The view of a device selector kept with its desktop: table or tree of groups, grouping, and
    /// the data source last shown (its path, group, kind, time and format).
    /// </summary>
    [Serializable]
    public class ViewDevSettings : IAutoGRAPHSettings
    {
        public View view;
        public Grouping grouping;
        public string path;
        public string groupPath;
        public Guid lastGroupingGuid;
        public SourceType sourceType;
        public DateTime dateTime;
        public BinFormatType binFormatType;

        public string[] Descriptions => null;
    }
}
