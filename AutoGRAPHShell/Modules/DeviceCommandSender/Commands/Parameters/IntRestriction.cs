namespace AutoGRAPHShell.Modules.DeviceCommandSender.Commands.Parameters
{
    /// <summary>A range of valid values of an IntParameter, both ends included.</summary>
    public class IntRestriction
    {
        public IntRestriction(int min, int max)
        {
            Min = min;
            Max = max;
        }

        public int Min { get; }

        public int Max { get; }
    }
}
