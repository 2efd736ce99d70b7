namespace AutoGRAPHShell.Modules.DeviceCommandSender.Commands.Parameters
{
    /// <summary>A parameter chosen from a list of texts.</summary>
    public class StringEnumParameter : EnumParameter<string>
    {
        public StringEnumParameter(string name, string description, params EnumParameterValue<string>[] values)
            : base(name, description, values)
        {
        }
    }
}
