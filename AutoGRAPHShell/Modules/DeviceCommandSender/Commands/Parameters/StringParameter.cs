namespace AutoGRAPHShell.Modules.DeviceCommandSender.Commands.Parameters
{
    /// <summary>A text parameter: its longest length (0: any), its regular-expression mask and whether it may stay empty.</summary>
    public class StringParameter : ParameterBase
    {
        public StringParameter(string name, string description, int maxLength = 0, string mask = null, bool allowEmpty = false)
            : base(name, description)
        {
            MaxLength = maxLength;
            Mask = mask;
            AllowEmpty = allowEmpty;
        }

        public int MaxLength { get; }

        public string Mask { get; }

        public bool AllowEmpty { get; }

        public string GetStringValue(string value)
        {
            return value ?? string.Empty;
        }
    }
}
