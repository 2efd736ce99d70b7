using System.Collections.Generic;

namespace AutoGRAPHShell.Modules.DeviceCommandSender.Commands.Parameters
{
    /// <summary>A parameter chosen from a list of values.</summary>
    public abstract class EnumParameter<T> : ParameterBase
    {
        protected EnumParameter(string name, string description, params EnumParameterValue<T>[] values)
            : base(name, description)
        {
            Values = new List<EnumParameterValue<T>>(values);
        }

        public IList<EnumParameterValue<T>> Values { get; }
    }
}
