using AGInterfaces;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>
    /// A row of the conditions grid: the caption of the row (what the condition is for) and the
    /// condition itself, the parameter, the comparison and the value.
    /// </summary>
    public class ConditionItem
    {
        public ConditionItem(string row, string parameter)
        {
            this.row = row;
            this.parameter = parameter;
        }

        public string row { get; set; }

        public string parameter { get; set; }

        public Operator oper { get; set; }

        public double value { get; set; }
    }
}
