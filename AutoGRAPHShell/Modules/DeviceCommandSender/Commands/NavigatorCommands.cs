using System.Globalization;
using AutoGRAPHShell.Modules.DeviceCommandSender.Commands.Parameters;
using TaskInfo;

namespace AutoGRAPHShell.Modules.DeviceCommandSender.Commands
{
    /// <summary>
    /// The navigator's settings commands the command wizard offers; their texts are the ones TaskInfo's ConfigDeviceParam
    /// builds. Each starts with the device's settings password.
    /// </summary>
    public static class NavigatorCommands
    {
        private static StringParameter Password() => new StringParameter("Password", "Settings password");

        private static EnumParameterValue<string>[] YesNo() => new[]
        {
            new EnumParameterValue<string>(bool.TrueString, "Yes"),
            new EnumParameterValue<string>(bool.FalseString, "No")
        };

        public static Command[] All => new[]
        {
            new Command("Set server", v => ConfigDeviceParam.GetServer1Gonfig(v[0], v[1], int.Parse(v[2], CultureInfo.InvariantCulture)),
                Password(), new StringParameter("Server", "Server address"), new IntParameter("Port", "Server port", new IntRestriction(1, 65535))),
            new Command("Get server", v => ConfigDeviceParam.GetServer1Gonfig(v[0]), Password()),
            new Command("Set APN", v => ConfigDeviceParam.GetApn1Gonfig(v[0], v[1], v[2], v[3]),
                Password(), new StringParameter("APN", "Access point"), new StringParameter("Login", "Access point login", allowEmpty: true),
                new StringParameter("Password", "Access point password", allowEmpty: true)),
            new Command("Get APN", v => ConfigDeviceParam.GetApn1Gonfig(v[0]), Password()),
            new Command("Set modem power", v => ConfigDeviceParam.GetModemPowerGonfig(v[0], bool.Parse(v[1]), bool.Parse(v[2])),
                Password(), new StringEnumParameter("GSM", "GSM modem", YesNo()), new StringEnumParameter("UseGSM", "Use GSM", YesNo())),
            new Command("Get modem power", v => ConfigDeviceParam.GetModemPowerGonfig(v[0]), Password()),
            new Command("Set SIM PIN", v => ConfigDeviceParam.GetSimPin1Gonfig(v[0], v[1]),
                Password(), new StringParameter("PIN", "SIM card PIN", 8, "[0-9]*")),
            new Command("Get SIM PIN", v => ConfigDeviceParam.GetSimPin1Gonfig(v[0]), Password()),
            new Command("Save configuration", v => ConfigDeviceParam.GetSaveGonfig(v[0]), Password())
        };
    }
}
