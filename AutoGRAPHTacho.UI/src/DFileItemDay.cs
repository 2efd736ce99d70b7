using System;
using System.Linq;
using Tacho;
using Tachograph;

namespace AutoGRAPHTacho.UI
{
	/// <summary>
	/// One day of a driver's activity as a row of the days grid: the day, its activities and the time spent in each
	/// kind of activity (null when none).
	/// </summary>
	public class DFileItemDay
	{
		public CalculatedDriverActivity From { get; private set; }
		public DateTime DT { get { return From.DT; } }
		public CalculatedDriverActivityItem[] Activities { get { return From.Items ?? new CalculatedDriverActivityItem[0]; } }
		public TimeSpan? StateAvail { get; private set; }
		public TimeSpan? StateRest { get; private set; }
		public TimeSpan? StateDriving { get; private set; }
		public TimeSpan? StateWork { get; private set; }
		public TimeSpan Total { get { return TimeSpan.FromTicks(Activities.Sum(a => a.Duration.Ticks)); } }

		public DFileItemDay(CalculatedDriverActivity from)
		{
			From = from;
			StateAvail = Spent(TA_ActivityType.Available);
			StateRest = Spent(TA_ActivityType.Rest);
			StateDriving = Spent(TA_ActivityType.Driving);
			StateWork = Spent(TA_ActivityType.Work);
		}

		private TimeSpan? Spent(TA_ActivityType type)
		{
			var items = Activities.Where(a => a.ActivityType == type).ToArray();
			return items.Any() ? TimeSpan.FromTicks(items.Sum(a => a.Duration.Ticks)) : null;
		}
	}
}
