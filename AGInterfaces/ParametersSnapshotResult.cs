using System.Collections.Generic;

namespace AGInterfaces
{
    /// <summary>
    /// The parameters of a device at one moment: each parameter's shown text and its raw value, by name.
    /// </summary>
    public class ParametersSnapshotResult
    {
        public static readonly ParametersSnapshotResult Empty = new ParametersSnapshotResult(new Dictionary<string, string>(), new Dictionary<string, MonitorParameterRawValue>());

        public ParametersSnapshotResult(Dictionary<string, string> values, Dictionary<string, MonitorParameterRawValue> raw)
        {
            Values = values;
            Raw = raw;
        }

        /// <summary>Each parameter's value as shown, by name.</summary>
        public Dictionary<string, string> Values { get; }

        /// <summary>Each parameter's raw value, by name.</summary>
        public Dictionary<string, MonitorParameterRawValue> Raw { get; }
    }
}
