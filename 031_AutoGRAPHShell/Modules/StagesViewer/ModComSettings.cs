using System;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.StagesViewer
{
    /// <summary>
    /// Common settings of the stages viewer: the colours of the stage lines (one per ColorType, edited by the
    /// colours sheet in the order of ColorType).
    /// </summary>
    [Serializable]
    public class ModComSettings : IAutoGRAPHSettings
    {
        public enum ColorType
        {
            Ascending,
            Line1,
            Line2,
            Line3
        }

        public int[] colors = new int[Enum.GetValues(typeof(ColorType)).Length];

        public string[] Descriptions => null;
    }
}
