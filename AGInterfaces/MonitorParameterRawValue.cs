namespace AGInterfaces
{
    /// <summary>
    /// A parameter's value as read from the device data, with its name and the type it returns.
    /// </summary>
    public class MonitorParameterRawValue
    {
        public MonitorParameterRawValue(string name, ReturnType type, object value)
        {
            Name = name;
            Type = type;
            Value = value;
        }

        public string Name { get; }

        public ReturnType Type { get; }

        public object Value { get; }
    }
}
