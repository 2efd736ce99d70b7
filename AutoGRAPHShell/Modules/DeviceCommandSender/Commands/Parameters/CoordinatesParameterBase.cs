namespace AutoGRAPHShell.Modules.DeviceCommandSender.Commands.Parameters
{
    /// <summary>
    /// A coordinate parameter: the forms it may be typed in (a regular-expression mask and a placeholder each; the control
    /// switches between them) and how a typed value goes into the command.
    /// </summary>
    public abstract class CoordinatesParameterBase : ParameterBase
    {
        protected CoordinatesParameterBase(string name, string description) : base(name, description)
        {
        }

        public abstract string[] CoordinateMasks { get; }

        public abstract string[] CoordinatePlaceholders { get; }

        public abstract string GetStringValue(string text);
    }
}
