namespace AutoGRAPHShell.Modules.DeviceCommandSender.Commands.Parameters
{
    /// <summary>A parameter of a device command: the command wizard shows a control for it by its kind.</summary>
    public abstract class ParameterBase
    {
        protected ParameterBase(string name, string description)
        {
            Name = name;
            Description = description;
        }

        public string Name { get; }

        public string Description { get; }
    }
}
