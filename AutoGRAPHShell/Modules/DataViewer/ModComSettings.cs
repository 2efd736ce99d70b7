using System;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.DataViewer
{
    /// <summary>
    /// Common settings of the data viewer: the colours of the entries (one per ColorType, edited by the colours
    /// sheet in the order of ColorType), the width of their lines and whether the plot's colours are taken instead.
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

        /// <summary>The width of the lines the entries are drawn with (the sheet's thickness box).</summary>
        public int Thickness { get; set; } = 1;

        /// <summary>The entries take the colours of the plot instead of these (the sheet's check box).</summary>
        public bool UsePlotColors { get; set; }

        /// <summary>The page the options window lists the colours under (group|page|hint).</summary>
        public string[] Descriptions => new[] { "Data viewer|Colours|the colours the entries are shown in" };
    }
}
