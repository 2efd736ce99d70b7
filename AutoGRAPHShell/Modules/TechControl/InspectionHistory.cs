using System;

namespace AutoGRAPHShell.Modules.TechControl
{
    /// <summary>
    /// One inspection made: when (UTC), its name and comment, the objects inspected and the mileages of the parameters
    /// at that time.
    /// </summary>
    public class InspectionHistory
    {
        public DateTime Date { get; set; }

        public string Name { get; set; }

        public string Comment { get; set; }

        public string[] Objects { get; set; }

        public PrmMileage[] PrmMileages { get; set; }

        public InspectionHistory()
        {
            Objects = new string[0];
            PrmMileages = new PrmMileage[0];
        }
    }
}
