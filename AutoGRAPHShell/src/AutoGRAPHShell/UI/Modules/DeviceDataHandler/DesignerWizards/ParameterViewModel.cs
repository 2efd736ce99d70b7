using System;
using AGInterfaces;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards
{
	public class ParameterViewModel
	{
		private const string anyDataType = "DateTime";

		public string Name { get; set; }

		public ValueType Interval { get; set; }

		public ValueType Reminder { get; set; }

		public ValueType Alert { get; set; }

		public ParameterViewModel()
		{
		}

		public ParameterViewModel(TechControlParameter techControlParameter)
		{
			Name = techControlParameter.Name;
			if (Name == "DateTime")
			{
				Interval = ConvertDoubleToTimeInterval(techControlParameter.Interval);
				Reminder = ConvertDoubleToTimeInterval(techControlParameter.Reminder);
				Alert = ConvertDoubleToTimeInterval(techControlParameter.Alert);
			}
			else
			{
				Interval = techControlParameter.Interval;
				Alert = techControlParameter.Alert;
				Reminder = techControlParameter.Reminder;
			}
		}

		public TechControlParameter ToTechControlParameter()
		{
			TechControlParameter parameter = new TechControlParameter
			{
				Name = Name
			};
			parameter.Interval = ((Interval is TimeSpan) ? ConvertTimeIntervalToDouble((TimeSpan)Interval) : Convert.ToDouble(Interval));
			parameter.Reminder = ((Reminder is TimeSpan) ? ConvertTimeIntervalToDouble((TimeSpan)Reminder) : Convert.ToDouble(Reminder));
			parameter.Alert = ((Alert is TimeSpan) ? ConvertTimeIntervalToDouble((TimeSpan)Alert) : Convert.ToDouble(Alert));
			return parameter;
		}

		private static double ConvertTimeIntervalToDouble(TimeSpan timeInterval)
		{
			// Counts each day as 12 units, adds hours whole and adds minutes as hundredths, so 1
			// day, 3 hours and 50 minutes gives 12 + 3 + 0.5 = 15.5; seconds are dropped.
			return (double)(timeInterval.Days * 12) + (double)timeInterval.Hours + (double)timeInterval.Minutes * 0.01;
		}

		private static TimeSpan ConvertDoubleToTimeInterval(double timeInterval)
		{
			// Inverts the packing by truncation: 15.5 gives days 1, hours 3 from 15.5 % 12, and 50
			// from the fraction 0.5 times 100, which fills the minutes slot of the TimeSpan.
			int days = (int)(timeInterval / 12.0);
			int hours = (int)(timeInterval % 12.0);
			int seconds = (int)((timeInterval - (double)(int)timeInterval) * 100.0);
			return new TimeSpan(days, hours, seconds, 0);
		}
	}
}
