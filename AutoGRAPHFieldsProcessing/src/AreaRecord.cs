/*
 * Holds one record's code and description as strings, plus latitude, longitude, altitude and speed
 * as doubles, all settable.
 */
using System.Runtime.CompilerServices;
using AGInterfaces;


internal class AreaRecord
{

    internal string Code { get; set; }

    internal string Description { get; set; }

    internal double Latitude { get; set; }

    internal double Longitude { get; set; }

    internal double Altitude { get; set; }

    internal double Speed { get; set; }
}
