/*
 * Holds one TechControlParameter for editing. For the parameter named "DateTime" its three doubles
 * become TimeSpan values and are packed back on save, and other parameters keep the values as
 * read.
 */
using AGInterfaces;
using System;

namespace
	AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards
{
	public class ParameterViewModel
	{
		const string
			strDate =
				"DateTime";

		public string
			Name { get; set; }
		public ValueType
			Interval { get; set; }
		public ValueType
			Reminder { get; set; }
		public ValueType
			Alert { get; set; }

		public ParameterViewModel()
		{
		}

		public ParameterViewModel(TechControlParameter techControlParameter)
		{
			this.Name =
				techControlParameter.Name;

			// The match is exact and case-sensitive, so any other spelling keeps the raw values.
			if (this.Name ==
				strDate)
			{
				this.Interval =
					FromDouble(
						techControlParameter
							.Interval);
				this.Reminder =
					FromDouble(
						techControlParameter
							.Reminder);
				this.Alert =
					FromDouble(
						techControlParameter
							.Alert);
			}
			else
			{
				this.Interval =
					techControlParameter
						.Interval;
				this.Reminder =
					techControlParameter
						.Reminder;
				this.Alert =
					techControlParameter
						.Alert;
			}
		}

		public TechControlParameter
			ToTechControlParameter()
			=> new TechControlParameter
			{
				Name =
					this.Name,
				Interval =
					(Interval is TimeSpan
						? ToDouble(
							(TimeSpan)Interval)
						: Convert.ToDouble(Interval)),
				Reminder =
					(Reminder is TimeSpan
						? ToDouble(
							(TimeSpan)Reminder)
						: Convert.ToDouble(Reminder)),
				Alert =
					(Alert is TimeSpan
						? ToDouble(
							(TimeSpan)Alert)
						: Convert.ToDouble(Alert))
			};

		/// <summary>
		/// The whole part counts hours at 12 per day, minutes go into hundredths and seconds are
		/// dropped, so 2 days 1 hour 50 minutes gives 1 + 24 + 0.5 = 25.5.
		/// </summary>
		static double
			ToDouble(
				System.TimeSpan timeSpan)
			=>
				timeSpan.Hours +
				(timeSpan.Days *
				 12) +
				(timeSpan.Minutes *
				 .01);

		static System.TimeSpan
			FromDouble(
				double doubleValue)
		{
			var days =
				(int)
				(doubleValue /
				 12);
			var hours =
				(int)
				(doubleValue %
				 12);
			var minutes =
				(int)
					((doubleValue -
					  (int)
					  doubleValue) *
					 100);
			var result =
				new System.TimeSpan
				(days,
					hours,
					minutes,
					0);
			return
				result;
		}
	}
}
