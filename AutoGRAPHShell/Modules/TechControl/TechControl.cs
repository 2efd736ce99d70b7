using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.TechControl
{
    /// <summary>
    /// The tech control of the devices: the mileages of their parameters, the corrections the user entered, the
    /// inspections made and what is left of each inspected object's intervals. All is kept in the device's properties:
    /// "InitiaDateTime" (the date the corrections count from), "InitiaDateTime" + parameter (the correction of the
    /// parameter), "TechControlInitialValueTable" (one entry per inspection) and "object.Parameters" (one entry per
    /// inspection of the object, holding the values of the parameters at that time).
    /// The UI part (AutoGRAPHShell.UI.Modules.TechControl.TechControl) counts the mileages from the data files.
    /// </summary>
    public abstract partial class TechControl
    {
        protected const string InitialDateTimeProperty = "InitiaDateTime";
        protected const string InitialValueTableProperty = "TechControlInitialValueTable";
        protected const string ParametersSuffix = ".Parameters";
        /// <summary>The parameter whose interval is a time (days) rather than a mileage.</summary>
        protected const string TimeParameter = "KoefMassa";

        protected readonly AGInterfaces.IAutoGRAPHShell _shell;

        protected readonly ConcurrentDictionary<Guid, PrmMileagesOnPeriod> _devicePrmMileages = new ConcurrentDictionary<Guid, PrmMileagesOnPeriod>();

        public TechControl(AGInterfaces.IAutoGRAPHShell shell)
        {
            _shell = shell;
        }

        /// <summary>The tech control's properties of the device (those under its read-only "motors" directory), or null.</summary>
        public abstract RegistryProperty[] GetAllPropertyTechControl(Guid device);

        /// <summary>The mileages of the device's parameters counted from the start of its data up to the date (UTC).</summary>
        public abstract PrmMileage[] GetPrmMileagesOnDate(Guid device, DateTime date, CancellationToken ct);

        /// <summary>The last mileages counted for the device, or null.</summary>
        public virtual PrmMileagesOnPeriod GetFullPrmMileages(Guid device, CancellationToken ct)
        {
            return _devicePrmMileages.TryGetValue(device, out PrmMileagesOnPeriod mileages) ? mileages : null;
        }

        /// <summary>Forgets the mileages of a device that has no data any more.</summary>
        protected void RemovePrmValues(Guid device)
        {
            _devicePrmMileages.TryRemove(device, out _);
        }

        protected static DeviceFileInfo CreateDeviceFileInfo(SourceInfo fi)
        {
            return fi == null ? null : new DeviceFileInfo(fi.fileName, fi.fileLength, fi.fileWriteDateTime);
        }

        /// <summary>Sums the mileages of the files by parameter, over the period of all the files.</summary>
        protected static PrmMileagesOnPeriod CalculateFullMileage(FileMileage[] fileMileages, CancellationToken ct)
        {
            if (fileMileages == null || fileMileages.Length == 0)
                return null;
            var sums = new Dictionary<string, PrmMileage>();
            DateTime start = DateTime.MaxValue, end = DateTime.MinValue;
            foreach (FileMileage fileMileage in fileMileages)
            {
                if (ct.IsCancellationRequested)
                    return null;
                if (fileMileage == null)
                    continue;
                if (fileMileage.StartDate < start)
                    start = fileMileage.StartDate;
                if (fileMileage.EndDate > end)
                    end = fileMileage.EndDate;
                foreach (PrmMileage pm in fileMileage.Parameters)
                {
                    if (!sums.TryGetValue(pm.Name, out PrmMileage sum))
                        sums[pm.Name] = sum = new PrmMileage(pm.Name, pm.Date, null);
                    if (pm.Value != null)
                        sum.Value = sum.Value.GetValueOrDefault() + pm.Value.Value;
                    if (pm.Date > sum.Date)
                        sum.Date = pm.Date;
                }
            }
            if (start > end)
                start = end = DateTime.UtcNow;
            return new PrmMileagesOnPeriod(start, end, sums.Values.ToArray());
        }

        #region Corrections

        /// <summary>The correction the user entered for the parameter (0 when none).</summary>
        public double GetCorrection(Guid device, string alias)
        {
            return ToDouble(ReadProperty(device, InitialDateTimeProperty + alias)?.value);
        }

        /// <summary>Stores the corrections that make the counted mileages give the values wanted.</summary>
        public void CreateCorrectionProperties(Guid device, PrmMileage[] mileages, Dictionary<string, double> values)
        {
            if (values == null || values.Count == 0)
                return;
            RegistryProperty[] properties = values.Select(v =>
            {
                double raw = mileages?.FirstOrDefault(m => m.Name == v.Key)?.Value ?? 0;
                return new RegistryProperty(InitialDateTimeProperty + v.Key) { type = PropType.Double, value = v.Value - raw };
            }).ToArray();
            _shell.PropertiesRegistry.SetProps(ElementType.Device, device, properties, true);
        }

        /// <summary>The date the corrections count from, or null when it was never set.</summary>
        public DateTime? GetInitialValueDateTime(Guid device)
        {
            object value = ReadProperty(device, InitialDateTimeProperty)?.value;
            if (value is DateTime date)
                return date;
            if (value is string text && DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                return date;
            return null;
        }

        public void CreateInitialValueDateTime(Guid device, DateTime initialDate)
        {
            _shell.PropertiesRegistry.SetProps(ElementType.Device, device,
                new RegistryProperty(InitialDateTimeProperty) { type = PropType.DateTime, value = initialDate }, true);
        }

        /// <summary>The value of the parameter now: its counted mileage plus its correction.</summary>
        public ParameterValue GetCurrentValue(Guid device, string alias, PrmMileage[] mileages)
        {
            PrmMileage mileage = mileages?.FirstOrDefault(m => m.Name == alias);
            return new ParameterValue(alias, mileage?.Date ?? DateTime.UtcNow, mileage?.Value ?? 0, GetCorrection(device, alias));
        }

        /// <summary>The time counted so far: from the date the corrections count from (else the start of the data) to now.</summary>
        public TimeSpan GetCurrentValueForDateTime(Guid device, DateTime dateTimeNow)
        {
            DateTime? initial = GetInitialValueDateTime(device);
            DateTime start = initial != null ? ToUtc(device, initial.Value) : dateTimeNow;
            return DateTime.UtcNow - start;
        }

        #endregion

        #region Inspections

        /// <summary>
        /// Records an inspection of the objects at the date (UTC): the values of their parameters then (the counted
        /// mileage plus the correction) and, where the user gave another value than counted, the correction grows by the
        /// difference.
        /// </summary>
        public void CreateInspectionProperties(Guid device, PrmMileage[] prmMileages, Dictionary<string, double> corrections,
            InspectedObject[] inspectedObjects, DateTime inspectionDateTime, string inspectionName, string comment)
        {
            prmMileages = prmMileages ?? new PrmMileage[0];
            var values = prmMileages.ToDictionary(m => m.Name, m => m.Value.GetValueOrDefault() + GetCorrection(device, m.Name));
            var properties = new List<RegistryProperty>();

            var names = (inspectedObjects ?? new InspectedObject[0]).Select(o => o.Name).ToArray();
            RegistryProperty historyProperty = ReadProperty(device, InitialValueTableProperty);
            PropertyTable history = historyProperty?.value as PropertyTable ?? new PropertyTable(PropType.String);
            history.addEntry(new PropertyTableItem(inspectionDateTime, null, FormatInspection(names, comment, values)) { comment = inspectionName });
            properties.Add(new RegistryProperty(InitialValueTableProperty) { type = PropType.String, value = history });

            foreach (InspectedObject inspectedObject in inspectedObjects ?? new InspectedObject[0])
            {
                string name = inspectedObject.Name + ParametersSuffix;
                PropertyTable table = ReadProperty(device, name)?.value as PropertyTable ?? new PropertyTable(PropType.String);
                var objectValues = inspectedObject.Parameters.Where(p => values.ContainsKey(p.Name)).ToDictionary(p => p.Name, p => values[p.Name]);
                table.addEntry(new PropertyTableItem(inspectionDateTime, null, FormatValues(objectValues)) { comment = inspectionName });
                properties.Add(new RegistryProperty(name) { type = PropType.String, value = table });
            }
            _shell.PropertiesRegistry.SetPropsTable(ElementType.Device, device, properties.ToArray());

            if (corrections != null && corrections.Any(c => c.Value != 0))
                _shell.PropertiesRegistry.SetProps(ElementType.Device, device, corrections.Where(c => c.Value != 0)
                    .Select(c => new RegistryProperty(InitialDateTimeProperty + c.Key) { type = PropType.Double, value = GetCorrection(device, c.Key) + c.Value })
                    .ToArray(), true);
        }

        /// <summary>The inspections made, in the order of their dates.</summary>
        public InspectionHistory[] GetInspectionsHistory(Guid device)
        {
            PropertyTable history = ReadProperty(device, InitialValueTableProperty)?.value as PropertyTable;
            if (history == null)
                return new InspectionHistory[0];
            return history.Entries.Where(e => e.startDT != null).Select(e =>
            {
                ParseInspection(e.value as string, out string[] objects, out string comment, out Dictionary<string, double> values);
                return new InspectionHistory
                {
                    Date = e.startDT.Value,
                    Name = e.comment,
                    Comment = comment,
                    Objects = objects,
                    PrmMileages = values.Select(v => new PrmMileage(v.Key, e.startDT.Value, v.Value)).ToArray()
                };
            }).ToArray();
        }

        /// <summary>Removes the inspections from the history and from the records of their objects.</summary>
        public void DeleteInspections(Guid device, InspectionHistory[] inspections)
        {
            if (inspections == null || inspections.Length == 0)
                return;
            var dates = new HashSet<DateTime>(inspections.Select(i => i.Date));
            var properties = new List<RegistryProperty>();
            foreach (string name in new[] { InitialValueTableProperty }.Concat(inspections.SelectMany(i => i.Objects).Distinct().Select(o => o + ParametersSuffix)))
            {
                RegistryProperty property = ReadProperty(device, name);
                if (!(property?.value is PropertyTable table))
                    continue;
                foreach (PropertyTableItem entry in table.Entries.Where(e => e.startDT != null && dates.Contains(e.startDT.Value)))
                    table.removeEntry(entry);
                property.value = table.Entries.Length == 0 ? null : table;
                properties.Add(property);
            }
            _shell.PropertiesRegistry.SetPropsTable(ElementType.Device, device, properties.ToArray());
        }

        /// <summary>What is left of the parameter's interval for the object: the interval less what was used since its last inspection.</summary>
        public double GetLeftValue(Guid device, InspectedObject inspectedObject, TechControlParameter parameter, PrmMileage[] mileages)
        {
            double current = GetCurrentValue(device, parameter.Name, mileages).Value;
            GetLastInspection(device, inspectedObject, out _, out Dictionary<string, double> values);
            double atInspection = values != null && values.TryGetValue(parameter.Name, out double v) ? v : 0;
            return parameter.Interval - (current - atInspection);
        }

        /// <summary>What is left of the object's time interval (days): from its last inspection (else the start) to now.</summary>
        public TimeSpan GetLeftValueForDateTime(Guid device, InspectedObject inspectedObject, TechControlParameter parameter, DateTime dateTimeNow, DateTime utcNow)
        {
            return GetStartForDateTime(device, inspectedObject, dateTimeNow).AddDoubleValue(parameter.Interval) - utcNow;
        }

        /// <summary>
        /// The date (UTC) each inspected object of the device comes due: for each of its parameters the date its interval
        /// runs out at the pace it was used since the last inspection; the earliest of them.
        /// </summary>
        public Dictionary<string, DateTime> GetPredictObjectDates(Guid device)
        {
            var result = new Dictionary<string, DateTime>();
            PrmMileagesOnPeriod mileages = GetFullPrmMileages(device, CancellationToken.None);
            DateTime dateTimeNow = mileages?.Start ?? DateTime.UtcNow;
            DateTime utcNow = DateTime.UtcNow;
            foreach (InspectedObject inspectedObject in GetInspectedObjects(device))
            {
                DateTime? due = null;
                DateTime start = GetStartForDateTime(device, inspectedObject, dateTimeNow);
                foreach (TechControlParameter parameter in inspectedObject.Parameters)
                {
                    DateTime date;
                    if (parameter.Name == TimeParameter)
                        date = start.AddDoubleValue(parameter.Interval);
                    else
                    {
                        if (mileages == null)
                            continue;
                        double left = GetLeftValue(device, inspectedObject, parameter, mileages.Mileages);
                        double used = parameter.Interval - left;
                        double days = (utcNow - start).TotalDays;
                        if (used <= 0 || days <= 0)
                            continue;
                        double daysLeft = left / (used / days);
                        date = daysLeft * TimeSpan.TicksPerDay >= (DateTime.MaxValue - utcNow).Ticks ? DateTime.MaxValue : utcNow.AddDays(daysLeft);
                    }
                    if (due == null || date < due)
                        due = date;
                }
                if (due != null)
                    result[inspectedObject.Name] = due.Value;
            }
            return result;
        }

        /// <summary>Whether the device has parameters whose mileage is counted.</summary>
        public bool HasParameters(Guid device)
        {
            return (_shell.TechControl as AGInterfaces.UI.ModuleProviders.ITechControlProvider)?.GetParameters(device)?.Length > 0;
        }

        /// <summary>The objects inspected on the device, as set in its settings.</summary>
        protected InspectedObject[] GetInspectedObjects(Guid device)
        {
            return (_shell as AGInterfaces.UI.IAutoGRAPHShell)?.GetInspectedObjects(device) ?? new InspectedObject[0];
        }

        private DateTime GetStartForDateTime(Guid device, InspectedObject inspectedObject, DateTime dateTimeNow)
        {
            if (GetLastInspection(device, inspectedObject, out DateTime date, out _))
                return date;
            DateTime? initial = GetInitialValueDateTime(device);
            return initial != null ? ToUtc(device, initial.Value) : dateTimeNow;
        }

        private bool GetLastInspection(Guid device, InspectedObject inspectedObject, out DateTime date, out Dictionary<string, double> values)
        {
            PropertyTableItem last = (ReadProperty(device, inspectedObject.Name + ParametersSuffix)?.value as PropertyTable)?.Entries
                .LastOrDefault(e => e.startDT != null);
            date = last?.startDT ?? default(DateTime);
            values = last == null ? null : ParseValues(last.value as string);
            return last != null;
        }

        #endregion

        #region Storage

        private RegistryProperty ReadProperty(Guid device, string name)
        {
            var property = new RegistryProperty(name);
            _shell.PropertiesRegistry.GetPropsTable(ElementType.Device, device, false, property, true);
            return property.value == null ? null : property;
        }

        /// <summary>The device's local time (as the user entered it) in UTC.</summary>
        private DateTime ToUtc(Guid device, DateTime local)
        {
            TimeZoneInfo timeZone = (_shell as AGInterfaces.UI.IAutoGRAPHShell)?.GetDeviceTimeZone(device);
            if (timeZone == null || local.Kind == DateTimeKind.Utc)
                return local;
            return TimeZoneInfo.ConvertTimeToUtc(DateTime.SpecifyKind(local, DateTimeKind.Unspecified), timeZone);
        }

        private static double ToDouble(object value)
        {
            if (value == null)
                return 0;
            if (value is string text)
                return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out double d) ? d : 0;
            try
            {
                return Convert.ToDouble(value, CultureInfo.InvariantCulture);
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
            {
                return 0;
            }
        }

        /// <summary>"name=value&amp;..." with the names escaped and the values in the invariant culture.</summary>
        private static string FormatValues(Dictionary<string, double> values)
        {
            return string.Join("&", values.Select(v => Uri.EscapeDataString(v.Key) + "=" + v.Value.ToString("R", CultureInfo.InvariantCulture)));
        }

        private static Dictionary<string, double> ParseValues(string text)
        {
            var values = new Dictionary<string, double>();
            foreach (string pair in (text ?? "").Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = pair.IndexOf('=');
                if (eq > 0 && double.TryParse(pair.Substring(eq + 1), NumberStyles.Float, CultureInfo.InvariantCulture, out double value))
                    values[Uri.UnescapeDataString(pair.Substring(0, eq))] = value;
            }
            return values;
        }

        /// <summary>An inspection as three lines: its objects (escaped, ';' between), its comment (escaped), its values.</summary>
        private static string FormatInspection(string[] objects, string comment, Dictionary<string, double> values)
        {
            return string.Join(";", objects.Select(Uri.EscapeDataString)) + "\n" + Uri.EscapeDataString(comment ?? "") + "\n" + FormatValues(values);
        }

        private static void ParseInspection(string text, out string[] objects, out string comment, out Dictionary<string, double> values)
        {
            string[] lines = (text ?? "").Split('\n');
            objects = lines[0].Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(Uri.UnescapeDataString).ToArray();
            comment = lines.Length > 1 ? Uri.UnescapeDataString(lines[1]) : null;
            values = ParseValues(lines.Length > 2 ? lines[2] : null);
        }

        #endregion
    }
}
