using System;
using System.Drawing;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>The handler's view settings: the size the data preview window was left at.</summary>
    [Serializable]
    public class ViewSettings : IAutoGRAPHSettings
    {
        public Size previewFormSize;

        public string[] Descriptions => null;
    }
}
