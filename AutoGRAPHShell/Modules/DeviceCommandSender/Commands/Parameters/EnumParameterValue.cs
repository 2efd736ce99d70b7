namespace AutoGRAPHShell.Modules.DeviceCommandSender.Commands.Parameters
{
    /// <summary>One of the values a parameter offers, with the text it is shown by.</summary>
    public class EnumParameterValue<T>
    {
        public EnumParameterValue(T value, string description)
        {
            Value = value;
            Description = description;
        }

        public T Value { get; }

        public string Description { get; }
    }
}
