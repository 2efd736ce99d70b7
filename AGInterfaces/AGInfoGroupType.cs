using System;

namespace AGInterfaces
{
    /// <summary>
    /// Groups a described member or parameter belongs to (flags: callers combine them and test them with HasFlag).
    /// </summary>
    [Flags]
    public enum AGInfoGroupType
    {
        Default = 0,
        PropertyView = 1 << 0,
        Protocol = 1 << 1,
        Formula = 1 << 2,
        CalibrationFunction = 1 << 3,
        CalibrationTable = 1 << 4,
        ParameterBit = 1 << 5,
        ParameterBitProperty = 1 << 6,
        Sensors = 1 << 7,
        Flags = 1 << 8,
        AAutocistern = 1 << 9,
        /// <summary>The tank truck group; callers also name it InfoOfTankTruck.</summary>
        InfoOfTankTruck = AAutocistern,
        All = PropertyView | Protocol | Formula | CalibrationFunction | CalibrationTable | ParameterBit
            | ParameterBitProperty | Sensors | Flags | AAutocistern
    }
}
