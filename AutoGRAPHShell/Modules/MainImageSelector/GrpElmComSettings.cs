using System;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.MainImageSelector
{
    /// <summary>Common settings of a group of elements: its main image (null while none is chosen).</summary>
    [Serializable]
    public class GrpElmComSettings : IAutoGRAPHSettings
    {
        public MainImageProps mainImage;

        public string[] Descriptions => null;
    }
}
