namespace AutoGRAPHShell.Modules.DeviceCommandSender.Commands.Parameters
{
    /// <summary>A set of flags: each value is a bit, the parameter's value is the sum of the checked ones.</summary>
    public class CheckBoxesParameter : EnumParameter<int>
    {
        public CheckBoxesParameter(string name, string description, params EnumParameterValue<int>[] values)
            : base(name, description, values)
        {
        }
    }
}
