using System;

namespace AutoGRAPHShell.Modules.TechControl
{
    /// <summary>
    /// Mileage of one parameter (engine hours, distance, ...) by its name, as counted up to Date.
    /// Value is null while nothing was counted for the parameter.
    /// </summary>
    public class PrmMileage
    {
        public string Name { get; set; }

        public DateTime Date { get; set; }

        public double? Value { get; set; }

        public PrmMileage()
        {
        }

        public PrmMileage(string name, DateTime date, double? value)
        {
            Name = name;
            Date = date;
            Value = value;
        }
    }
}
