using System;

namespace AutoGRAPHShell.Modules.TechControl
{
    /// <summary>
    /// The mileages of the parameters of a device summed over all its data, from Start to End.
    /// </summary>
    public class PrmMileagesOnPeriod
    {
        public DateTime Start { get; set; }

        public DateTime End { get; set; }

        public PrmMileage[] Mileages { get; set; }

        public PrmMileagesOnPeriod()
        {
            Mileages = new PrmMileage[0];
        }

        public PrmMileagesOnPeriod(DateTime start, DateTime end, PrmMileage[] mileages)
        {
            Start = start;
            End = end;
            Mileages = mileages ?? new PrmMileage[0];
        }
    }
}
