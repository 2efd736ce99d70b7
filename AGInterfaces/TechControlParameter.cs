using System;

namespace AGInterfaces
{
    /// <summary>
    /// A parameter checked by technical control: its name, the interval between inspections and how
    /// long before the end of the interval the reminder and the alert come.
    /// </summary>
    [Serializable]
    public class TechControlParameter
    {
        public string Name { get; set; }

        public double Interval { get; set; }

        public double Reminder { get; set; }

        public double Alert { get; set; }
    }
}
