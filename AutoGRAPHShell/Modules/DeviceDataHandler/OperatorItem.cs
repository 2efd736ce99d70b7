namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>An operator offered in a list: its caption and the operator.</summary>
    public class OperatorItem
    {
        public OperatorItem(string title, Operators value)
        {
            Title = title;
            Value = value;
        }

        public string Title { get; set; }

        public Operators Value { get; set; }
    }
}
