using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using AGInterfaces;
using DryIoc;

namespace AutoGRAPHShell.FastReportsExtFunctions
{
    /// <summary>
    /// The functions the program adds to report scripts: values of the registry properties of devices (as
    /// they are, or as they were at a date), the lists of the scheme's elements, and a few conversions.
    /// The UI part adds its own and registers them all with the report library by name.
    /// </summary>
    public class FastReportsExtFunctions
    {
        /// <summary>The reports' container; it makes the IFastReportsContainer the functions ask.</summary>
        public static Container Container { get; set; }

        private static IFastReportsContainer Reports => Container.Resolve<IFastReportsContainer>();

        public static TimeSpan StrToTimeSpan(string value)
        {
            return TimeSpan.Parse(value, CultureInfo.InvariantCulture);
        }

        public static bool PrmBool(Guid device, string name) => PrmBoolOnDate(device, name, default(DateTime));

        public static int PrmInt(Guid device, string name) => PrmIntOnDate(device, name, default(DateTime));

        public static double PrmDouble(Guid device, string name) => PrmDoubleOnDate(device, name, default(DateTime));

        public static DateTime PrmDate(Guid device, string name) => PrmDateOnDate(device, name, default(DateTime));

        public static TimeSpan PrmTime(Guid device, string name) => PrmTimeOnDate(device, name, default(DateTime));

        public static Color PrmColor(Guid device, string name) => PrmColorOnDate(device, name, default(DateTime));

        public static string PrmString(Guid device, string name) => PrmStringOnDate(device, name, default(DateTime));

        public static Image PrmImage(Guid device, string name) => PrmImageOnDate(device, name, default(DateTime));

        public static bool PrmBoolOnDate(Guid device, string name, DateTime date)
        {
            object value = GetValue(ElementType.Device, device, name, date);
            return value != null && Convert.ToBoolean(value, CultureInfo.InvariantCulture);
        }

        public static int PrmIntOnDate(Guid device, string name, DateTime date)
        {
            object value = GetValue(ElementType.Device, device, name, date);
            return value == null ? 0 : Convert.ToInt32(value, CultureInfo.InvariantCulture);
        }

        public static double PrmDoubleOnDate(Guid device, string name, DateTime date)
        {
            object value = GetValue(ElementType.Device, device, name, date);
            return value == null ? 0 : Convert.ToDouble(value, CultureInfo.InvariantCulture);
        }

        public static DateTime PrmDateOnDate(Guid device, string name, DateTime date)
        {
            object value = GetValue(ElementType.Device, device, name, date);
            return value == null ? default(DateTime) : Convert.ToDateTime(value, CultureInfo.InvariantCulture);
        }

        public static TimeSpan PrmTimeOnDate(Guid device, string name, DateTime date)
        {
            object value = GetValue(ElementType.Device, device, name, date);
            switch (value)
            {
                case null:
                    return default(TimeSpan);
                case TimeSpan time:
                    return time;
                case DateTime dateTime:
                    return dateTime.TimeOfDay;
                default:
                    return StrToTimeSpan(Convert.ToString(value, CultureInfo.InvariantCulture));
            }
        }

        public static Color PrmColorOnDate(Guid device, string name, DateTime date)
        {
            object value = GetValue(ElementType.Device, device, name, date);
            switch (value)
            {
                case null:
                    return Color.Empty;
                case Color color:
                    return color;
                default:
                    return Color.FromArgb(Convert.ToInt32(value, CultureInfo.InvariantCulture));
            }
        }

        public static string PrmStringOnDate(Guid device, string name, DateTime date)
        {
            return Convert.ToString(GetValue(ElementType.Device, device, name, date), CultureInfo.CurrentCulture);
        }

        public static Image PrmImageOnDate(Guid device, string name, DateTime date)
        {
            switch (GetValue(ElementType.Device, device, name, date))
            {
                case Image image:
                    return image;
                case byte[] bytes:
                    return Image.FromStream(new MemoryStream(bytes));
                default:
                    return null;
            }
        }

        /// <summary>The property with its value table (where one is kept).</summary>
        public static object GetPropTable(Guid device, string name)
        {
            RegistryProperty property = new RegistryProperty(name);
            Reports.GetPropsTable(ElementType.Device, device, true, new[] { property }, true);
            return property.value;
        }

        public static Guid[] GetDevicesArray() => Reports.Settings.Devices.Nodes.Select(node => node.GUID).ToArray();

        public static Guid[] GetGeoFencesArray() => Reports.Settings.GeoFences.Nodes.Select(node => node.GUID).ToArray();

        public static List<Guid> GetDriversList() => Reports.Settings.Drivers.Nodes.Select(node => node.GUID).ToList();

        public static Guid[] GetImplementsArray() => Reports.Settings.Implements.Nodes.Select(node => node.GUID).ToArray();

        /// <summary>A property of the car (device) as it is, whatever its type.</summary>
        public static object ExCarValue(Guid device, string name) => GetValue(ElementType.Device, device, name, default(DateTime));

        /// <summary>A property common to the scheme (not of one element), whatever its type.</summary>
        public static object ExCmnValue(string name) => GetValue(ElementType.Common, Guid.Empty, name, default(DateTime));

        private static object GetValue(ElementType element, Guid guid, string name, DateTime date)
        {
            RegistryProperty property = new RegistryProperty(name);
            Reports.GetProps(element, guid, true, new[] { property }, date);
            return property.value;
        }
    }
}
