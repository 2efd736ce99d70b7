using System;

namespace AutoGRAPHShell.Modules.TechControl
{
    /// <summary>
    /// The current value of a parameter of a device: the counted mileage (RawValue, as of Date) plus the correction the
    /// user entered. Setting Value sets the correction that gives it.
    /// </summary>
    public class ParameterValue
    {
        public string Name { get; set; }

        public DateTime Date { get; set; }

        public double RawValue { get; set; }

        public double Correction { get; set; }

        public double Value
        {
            get { return RawValue + Correction; }
            set { Correction = value - RawValue; }
        }

        public ParameterValue()
        {
        }

        public ParameterValue(string name, DateTime date, double rawValue, double correction)
        {
            Name = name;
            Date = date;
            RawValue = rawValue;
            Correction = correction;
        }
    }
}
