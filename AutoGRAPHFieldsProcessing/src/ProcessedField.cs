/*
 * Holds the result for one geofence: image, file name, the devices with their implements, and area
 * figures. Times, serials, names and implement text are recomputed from DevicesImplements on every
 * read, so that array must be set and non-empty first. Stored areas are scaled by 0.0001 and
 * turned into formatted percentage strings.
 */
using System;
using System.Drawing;
using System.Linq;
using AutoGRAPHFieldsProcessing;
using AGInterfaces;

namespace AutoGRAPHFieldsProcessing
{
    public class ProcessedField
    {
        public Bitmap FieldImage;
        public string FilesName;

        private string geofencename;
        public string GeofenceName { get => geofencename; set => geofencename = value; }
        public DeviceImplements[] DevicesImplements;
        public BindingPoint[] BindingPoints;
        public string StrM = StringResources.Lookup(28357);

        /// <summary>
        /// Takes the earliest device start, treats it as UTC and converts it to local time.
        /// </summary>
        public DateTime StartTime => TimeZoneInfo.ConvertTimeFromUtc(DevicesImplements.Min(b => b.GeoFenceTime.startDateTime), TimeZoneInfo.Local);

        public DateTime EndTime => TimeZoneInfo.ConvertTimeFromUtc(DevicesImplements.Max(b => b.GeoFenceTime.endDateTime), TimeZoneInfo.Local);

        /// <summary>
        /// Serials are zero-padded to nine digits, so 1234 becomes 000001234, and are joined one
        /// per line.
        /// </summary>
        public string SerialNumber => DevicesImplements.Select(f => f.DeviceSerialNo.ToString("000000000")).Aggregate((b, x) => b + Environment.NewLine + x);

        public string DeviceName => DevicesImplements.Select(f => f.DeviceName).Aggregate((b, x) => b + Environment.NewLine + x);

        public string RegNumber => DevicesImplements.Select(f => f.DeviceRegNumber).Aggregate((b, x) => b + Environment.NewLine + x);

        /// <summary>
        /// Flattens every implement of every device into one formatted line each; StrM fills the
        /// third slot.
        /// </summary>
        public string ImplementName => DevicesImplements.SelectMany(b => b.Implements.Select(x => string.Format(StringResources.Lookup(28363), x.Name, x.Width, StrM))).Aggregate((b, x) => b + Environment.NewLine + x);

        public double TotalSquare { get; set; }
        public double TotalSquareRound => TotalSquare * 0.0001;
        public double ComplSquare { get; set; }
        public double ComplSquareRound => ComplSquare * 0.0001;
        /// <summary>
        /// Gives the percentage of TotalSquare; a zero total yields infinity or NaN, not an
        /// exception, because both values are doubles.
        /// </summary>
        public string ComplSquareRoundPercents => string.Format(StringResources.Lookup(28218), ComplSquareRound, ComplSquare / TotalSquare * 100);
        public double IncomplSquare { get; set; }
        public double IncomplSquareRound => IncomplSquare * 0.0001;
        public string IncomplSquareRoundPercents => string.Format(StringResources.Lookup(28203), IncomplSquareRound, IncomplSquare / TotalSquare * 100);
        public double OverSquare { get; set; }
        public double OverSquareRound => OverSquare * 0.0001;
        /// <summary>
        /// Measured against ComplSquare, not TotalSquare: OverSquare 500 with ComplSquare 10000
        /// gives 5.
        /// </summary>
        public string OverSquareRoundPercents => string.Format(StringResources.Lookup(28372), OverSquareRound, OverSquare / ComplSquare * 100);

        public int OverCntrMax { get; set; }

        /// <summary>
        /// Has no devices set, so reading its computed time or text members throws.
        /// </summary>
        public static readonly ProcessedField Empty = new ProcessedField();
    }
}
