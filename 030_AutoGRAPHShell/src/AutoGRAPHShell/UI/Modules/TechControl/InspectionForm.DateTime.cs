using System;

namespace AutoGRAPHShell.UI.Modules.TechControl
{
    public partial class InspectionForm
    {
        /// <summary>The date and time of the inspection as entered (in the device's time zone), in UTC.</summary>
        public DateTime InspectionDateTime
        {
            get
            {
                DateTime local = dtInspection.DateTime.Date + timeEdit.Time.TimeOfDay;
                return TimeZoneInfo.ConvertTimeToUtc(DateTime.SpecifyKind(local, DateTimeKind.Unspecified), zone);
            }
        }
    }
}
