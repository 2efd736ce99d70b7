namespace AGInterfaces
{
    /// <summary>One point of a tare function: an input value (for a table that depends on the supply, the input over the supply) and its output.</summary>
    public class TareEntry
    {
        public TareEntry(double inputVal, double outputVal)
        {
            this.inputVal = inputVal;
            this.outputVal = outputVal;
        }

        public double inputVal { get; }

        public double outputVal { get; }
    }
}
