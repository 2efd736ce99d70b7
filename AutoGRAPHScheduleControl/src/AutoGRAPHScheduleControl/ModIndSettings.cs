using AGInterfaces;
using static ResourceStrings;

#pragma warning disable IDE1006 // Naming Styles

namespace AutoGRAPHScheduleControl
{
    /// <summary>
    /// Implements <see cref="IAutoGRAPHSettings" />.
    /// </summary>
    /// <seealso cref="AGInterfaces.IAutoGRAPHSettings" />
    public class ModIndSettings : IAutoGRAPHSettings
    {
        /// <summary>
        /// A single description is supplied, looked up from the embedded string table each time it
        /// is read.
        /// </summary>
        string[] IAutoGRAPHSettings.Descriptions { get { return new[] { GetResourceString(36237) }; } }

        /// <summary>
        /// Gets or sets the name of the parameter.
        /// </summary>
        /// <value>
        /// The name of the parameter.
        /// </value>
        public string parameterName { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the batch name should be displayed.
        /// </summary>
        /// <value>
        ///   <c>true</c> if the batch name is to be displayed; otherwise, <c>false</c>.
        /// </value>
        public bool showBatchName { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the geofence name should be displayed.
        /// </summary>
        /// <value>
        ///   <c>true</c> if the geofence name is to be displayed; otherwise, <c>false</c>.
        /// </value>
        public bool showGeofenceName { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the rule state should be displayed.
        /// </summary>
        /// <value>
        ///   <c>true</c> if the rule state is to be displayed; otherwise, <c>false</c>.
        /// </value>
        public bool showRuleState { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the rule type should be displayed.
        /// </summary>
        /// <value>
        ///   <c>true</c> if the rule type is to be displayed; otherwise, <c>false</c>.
        /// </value>
        public bool showRuleType { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the time the rule is scheduled to occur should be displayed.
        /// </summary>
        /// <value>
        ///   <c>true</c> if the time the rule is scheduled to occur should be displayed; otherwise, <c>false</c>.
        /// </value>
        public bool showPlannedDateTime { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the time the rule actually occurred should be displayed.
        /// </summary>
        /// <value>
        ///   <c>true</c> if the time the rule actually occurred should be displayed; otherwise, <c>false</c>.
        /// </value>
        public bool showActualDateTime { get; set; }

        /// <summary>
        /// Gets or sets the date time format.
        /// </summary>
        /// <value>
        /// The date time format.
        /// </value>
        public string dateTimeFormat { get; set; }

        /// <summary>
        /// Gets or sets the rule source.
        /// </summary>
        /// <value>
        /// The rule source.
        /// </value>
        public int ruleSource { get; set; }
    }
}
