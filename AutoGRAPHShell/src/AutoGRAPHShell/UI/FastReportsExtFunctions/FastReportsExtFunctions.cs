/*
 * Exposes static functions to the FastReport report engine under its own function category, and
 * supplies two of them here: a device time zone lookup and a list of the devices selected in the
 * viewer. Both find the first installed module whose Module implements IReporter and work through
 * its ShellProvider; with no such module they return an empty string or an empty list.
 * RegisterFastReportsFunctions looks up public static methods by name, including inherited ones,
 * and adds each to FastReport, with a static flag making later calls do nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using AGInterfaces;
using AGInterfaces.UI.ModuleProviders;
using AutoGRAPHShell.UI.Classes;
using FastReport.Utils;

namespace AutoGRAPHShell.UI.FastReportsExtFunctions
{
    public class FastReportsExtFunctions : global::AutoGRAPHShell.FastReportsExtFunctions.FastReportsExtFunctions
    {
        private const string CAT_NAME = "АвтоГРАФ";
        private const string CAT_DESC = "Функции АвтоГРАФа";

        /// <summary>
        /// Set only after every listed function has been added, so the category and functions are
        /// registered at most once per process.
        /// </summary>
        private static bool isRegistered;

        /// <summary>
        /// Returns the display name of the device's time zone, or an empty string when there is no
        /// reporter module or the provider returns null for this GUID.
        /// </summary>
        public static string GetDeviceTimeZone(Guid guid)
        {
            InstalledModule reporterModule = AppState.ModuleRegistry.installedModules
                .FirstOrDefault(m => m.Module is IReporter) as InstalledModule;
            if (reporterModule != null)
            {
                TimeZoneInfo timeZone = reporterModule.ShellProvider.GetDeviceTimeZone(guid);
                if (timeZone != null)
                    return timeZone.DisplayName;
            }
            return string.Empty;
        }

        /// <summary>
        /// Builds one entry per selected device; devices without node info are skipped, and the
        /// list is empty when no reporter module is installed.
        /// </summary>
        public static List<CarGRParams> GetCheckedCars()
        {
            List<CarGRParams> cars = new List<CarGRParams>();
            InstalledModule reporterModule = AppState.ModuleRegistry.installedModules
                .FirstOrDefault(m => m.Module is IReporter) as InstalledModule;
            if (reporterModule != null)
            {
                // The explicit cast throws InvalidCastException if the provider does not implement
                // IAutoGRAPHShell.
                IAutoGRAPHShell shell = (IAutoGRAPHShell)reporterModule.ShellProvider;
                foreach (Guid deviceGuid in ((IViewerProvider)shell.Viewer).GetSelectedDSDevices(true))
                {
                    GroupOrElementInfo info = shell.GetElementNodeInfo(ElementType.Device, deviceGuid);
                    if (info == null)
                        continue;

                    // A fresh property per device; GetProps fills its value, and a value that is
                    // not a string leaves number null.
                    RegistryProperty numberProperty = new RegistryProperty("@Number");
                    shell.PropertiesRegistry.GetProps(ElementType.Device, deviceGuid, false, new RegistryProperty[] { numberProperty }, default(DateTime));
                    string name = info.Name;
                    string number = numberProperty.value as string;
                    // A device without a serial number gets 0.
                    int serialNumber = shell.GetSerialNumber(deviceGuid).GetValueOrDefault();
                    // The last argument is true only when the node type equals the default
                    // GroupNodeType value.
                    cars.Add(new CarGRParams(deviceGuid, info.Parent.GUID, info.Name, info.Parent.Name, serialNumber, name, number, info.Type == default(GroupNodeType)));
                }
            }
            return cars;
        }

        public static void RegisterFastReportsFunctions()
        {
            if (isRegistered)
                return;

            RegisteredObjects.AddFunctionCategory(CAT_NAME, CAT_DESC);
            // FlattenHierarchy adds the base class's public static methods, so listed names not
            // declared here are found there.
            MethodInfo[] methods = typeof(FastReportsExtFunctions).GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy);

            string[] functionNames =
            {
                "StrToTimeSpan",
                "PrmBool",
                "PrmInt",
                "PrmDouble",
                "PrmDate",
                "PrmTime",
                "PrmColor",
                "PrmString",
                "PrmImage",
                "PrmBoolOnDate",
                "PrmIntOnDate",
                "PrmDoubleOnDate",
                "PrmDateOnDate",
                "PrmTimeOnDate",
                "PrmColorOnDate",
                "PrmStringOnDate",
                "PrmImageOnDate",
                "GetPropTable",
                "GetDeviceTimeZone",
                "GetDevicesArray",
                "GetGeoFencesArray",
                "GetDriversList",
                "GetImplementsArray",
                "ExCarValue",
                "ExCmnValue",
                "GetCheckedCars"
            };

            // First throws InvalidOperationException when a name has no matching method; with
            // overloads, only the first match is registered.
            foreach (string functionName in functionNames)
                RegisteredObjects.AddFunction(methods.First(m => m.Name == functionName), CAT_NAME);

            isRegistered = true;
        }
    }
}
