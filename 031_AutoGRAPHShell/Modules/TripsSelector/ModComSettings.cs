using System;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.TripsSelector
{
    /// <summary>
    /// Common settings of the trips selector: the colours of the drawn values (one per ColorType, edited
    /// by the colours sheet in the order of ColorType).
    /// </summary>
    [Serializable]
    public class ModComSettings : IAutoGRAPHSettings
    {
        public enum ColorType
        {
            LeftGas,
            RightGas,
            Pressure
        }

        public int[] colors = new int[Enum.GetValues(typeof(ColorType)).Length];

        public string[] Descriptions => null;
    }
}
