using System;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.ValuesIndicator
{
    /// <summary>
    /// Settings of the values indicator's panel: the source it shows (by module name and type), the
    /// favourite parameters and which of its branches are open.
    /// </summary>
    [Serializable]
    public class ViewSettings : IAutoGRAPHSettings
    {
        public string sourceModuleName;
        public SourceType sourceType = SourceType.None;
        public bool showSourceMenu = true;

        public string[] Favorites = new string[0];
        public bool EnableFavorites;
        public bool EnableFlowMode;

        public bool FinalNodeExpanded = true;
        public bool TabularNodeExpanded = true;
        public bool StageNodeExpanded = true;
        public bool SourceNodeExpanded = true;

        public string[] Descriptions => null;
    }
}
