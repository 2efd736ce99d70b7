using System;
using System.Collections.Generic;
using System.Linq;
using AGInterfaces;
using AutoGRAPHShell.Modules.DeviceDataHandler;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.TasksDevice
{
    /// <summary>
    /// The parameters a task condition of the common (group) task settings can watch: the three
    /// headings (geofences, sensors, numeric values) and, under them, the scheme's boolean and
    /// numeric device parameters.
    /// </summary>
    public static class TasksExtenders
    {
        public static List<TaskParameterItem> GetParametersList(IAutoGRAPHShell shell)
        {
            var list = new List<TaskParameterItem>();
            int i = 0;
            list.Add(new TaskParameterItem(i++, -1, null, "Geofences", string.Empty, TaskParameterType.GeoZones));
            list.Add(new TaskParameterItem(i++, -1, null, "Sensor data", string.Empty, TaskParameterType.Sensor));
            list.Add(new TaskParameterItem(i++, -1, null, "Numeric values", string.Empty, TaskParameterType.FlnaAndOtherValues));
            IAutoGRAPHSettings[] settings = shell?.GetMySettings(SettingsType.Device, ElementType.Object, Guid.Empty);
            CalcPrmsSettings prmsSettings = settings?.OfType<CalcPrmsSettings>().FirstOrDefault();
            if (prmsSettings == null)
                return list;
            List<DeviceParametersGroup> groups = prmsSettings.parameters.Where(p => !(p is DeviceParameter)).ToList();
            foreach (DeviceParameter parameter in prmsSettings.parameters.OfType<DeviceParameter>()
                         .Where(p => p.list == DevPrmsType.FreePrm || p.list == DevPrmsType.DvcPrm))
            {
                bool isBoolean = parameter.returnType == ReturnType.Boolean;
                bool isNumeric = parameter.returnType == ReturnType.Double || parameter.returnType == ReturnType.Integer || parameter.returnType == ReturnType.Float;
                if (!isBoolean && !isNumeric)
                    continue;
                list.Add(new TaskParameterItem(i++, isBoolean ? 1 : 2, groups.FirstOrDefault(g => g.name == parameter.groupName),
                    parameter.caption, parameter.name, isBoolean ? TaskParameterType.Sensor : TaskParameterType.FlnaAndOtherValues));
            }
            return list;
        }
    }
}
