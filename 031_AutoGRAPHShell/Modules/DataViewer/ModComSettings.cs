using System;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.DataViewer
{
    /// <summary>
    /// Common settings of the data viewer: the colours of the entries (one per ColorType, edited by the colours
    /// sheet in the order of ColorType).
    /// </summary>
    [Serializable]
    public class ModComSettings : IAutoGRAPHSettings
    {
        public enum ColorType
        {
            AdvisoryAxis,
            AdvisoryPattern,
            AdvisoryBackground,
            RegularPattern,
            RegularForeground,
            OkPattern,
            OkForeground
        }

        public int[] colors = new int[Enum.GetValues(typeof(ColorType)).Length];

        public string[] Descriptions => null;
    }
}
