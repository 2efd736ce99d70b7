using System;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.StagesViewer
{
    /// <summary>The stages viewer's view: each tab's settings, the tab selected and where the columns editor stood.</summary>
    [Serializable]
    public class ViewSettings : IAutoGRAPHSettings
    {
        public ItemViewSettings[] arrayItemViewSettings;
        public int selectedTabPageIndex;
        public int columnsEditFormLeft;
        public int columnsEditFormTop;
        public int columnsEditFormWidth;
        public int columnsEditFormHeight;

        public string[] Descriptions => null;
    }
}
