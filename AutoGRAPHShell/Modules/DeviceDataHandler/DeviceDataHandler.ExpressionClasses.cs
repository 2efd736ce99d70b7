namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandler
    {
        /// <summary>What stands between a class name and a group's name when an expression refers to the group.</summary>
        public const string seperator = ".";

        /// <summary>The class names under which expressions refer to a group's tabular values.</summary>
        public static readonly string[] tabularClassesNames = { AGInterfaces.DevPrmsType.tabular.ToString() };

        /// <summary>The class names under which expressions refer to a group's moment and last values.</summary>
        public static readonly string[] usingClassesNames = { AGInterfaces.DevPrmsType.groupMoment.ToString(), AGInterfaces.DevPrmsType.groupLastValue.ToString() };
    }
}
