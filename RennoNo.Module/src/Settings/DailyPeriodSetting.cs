using System;
namespace RennoNo.Module.Settings
{public class DailyPeriodSetting : IPeriodSetting
	{
		private TimeSpan time;
		private uint periodicity;

		public TimeSpan Time
		{
			get { return time; }
			set { time = value; }
		}

		/// <summary>
		/// Unsigned, so the period can never be negative; zero is not rejected here.
		/// </summary>
		public uint Periodicity
		{
			get { return periodicity; }
			set { periodicity = value; }
		}

		/// <summary>
		/// Every Periodicity days after the previous run's day, at Time.
		/// </summary>
		public DateTime CalcNextRunDateTime(DateTime prev)
		{
			return prev.Date.AddDays(Periodicity).Add(Time);
		}
	}
}
