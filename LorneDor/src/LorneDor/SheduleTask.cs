/*
 * Holds the definition of one scheduled report task: its name, schedule type and repeat rate, the
 * start times of day, the reports to build, the mail recipients and mail server settings, and the
 * export directory. User-facing message texts are public static strings that the static
 * constructor fills with English defaults, so other code can replace them before use. Two further
 * messages are per-instance fields marked translatable. Times renders the start times for display,
 * and the second constructor copies a task's settings onto a new report list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AGInterfaces;

namespace LorneDor
{
	public class SheduleTask
	{
		/// <summary>
		/// Set once in the static constructor below. Because they are public and not readonly, any
		/// code can overwrite them, and that changes them for every task.
		/// </summary>
		public static string str_NotDefined;

		public static string str_NextTimeCalculationError;

		public static string str_TaskNameNotDefined;

		public static string str_TaskTimeNotDefined;

		public static string str_TaskPeriodNotDefined;

		public static string str_ReportsListNotDefined;

		public static string str_Mo;

		public static string str_Tu;

		public static string str_We;

		public static string str_Th;

		public static string str_Fr;

		public static string str_Sa;

		public static string str_Su;

		public static string str_Periodicity;

		public static string str_Days;

		public static string str_ByDayOfTheWeek;

		public static string str_ByDaysOfTheMonth;

		public static string str_Last;

		public static string str_ErrorDuringTaskExecution;

		public static string str_SMTPConnectionError;

		public static string str_SheduledReports;

		public static string str_SheduledReportsByTask;

		public static string str_ErrorInTask;

		public static string str_FailedToGenerateReports;

		public static string str_SendMailError;

		/// <summary>
		/// Neither constructor sets this, so it starts null in new and copied tasks alike.
		/// </summary>
		public DateTime? NextSheduledTime;

		private bool isActive;

		/// <summary>
		/// Ten seconds, assigned in the static constructor; it is readonly, so it cannot change
		/// afterwards.
		/// </summary>
		protected static readonly TimeSpan AddTime;

		/// <summary>
		/// Unlike the static texts, these get their defaults from field initializers, so each
		/// instance has its own field that can be changed separately.
		/// </summary>
		[TranslatableAttribute]
		public string str_TaskIncorrect = "Insufficient information for task execution";

		[TranslatableAttribute]
		public string str_Error = "Error";

		private string taskName;

		private SheduleDTTypes sheduleDTType;

		private int repeatRate;

		private List<TimeSpan> sheduledTimes;

		private List<SheduledReport> sReportsList;

		private string[] emailList;

		private bool zipNeeded;

		private bool mailOwnSettings;

		private string smtpServer;

		private int connectionType;

		private int mailPort;

		private string mailAddress;

		private string mailPassword;

		private string exportDirectory;

		public string CurrExportDirectory;

		public bool IsActive
		{
			get
			{
				return this.isActive;
			}
			set
			{
                this.isActive = value;
			}
		}

		public string TaskName
		{
			get
			{
				return this.taskName;
			}
			set
			{
                this.taskName = value;
			}
		}

		public SheduleDTTypes SheduleDTType
		{
			get
			{
				return this.sheduleDTType;
			}
			set
			{
                this.sheduleDTType = value;
			}
		}

		public int RepeatRate
		{
			get
			{
				return this.repeatRate;
			}
			set
			{
                this.repeatRate = value;
			}
		}

		public List<TimeSpan> SheduledTimes
		{
			get
			{
				return this.sheduledTimes;
			}
			set
			{
                this.sheduledTimes = value;
			}
		}

		/// <summary>
		/// Appends each time as hours and minutes followed by "; ", so 08:30 and 17:05 give "08:30;
		/// 17:05; " with a trailing separator, and an empty list gives an empty string. The hh
		/// format shows only the hours component, so a span of 1 day 2 hours appears as 02:00. A
		/// null SheduledTimes makes Aggregate throw.
		/// </summary>
		public string Times
		{
			get
			{
				List<TimeSpan> times = this.SheduledTimes;
				string seed = "";
				return times.Aggregate<TimeSpan, string>(seed, (string text, TimeSpan time) => text + time.ToString(@"hh\:mm") + "; ");
			}
		}

		public List<SheduledReport> SReportsList
		{
			get
			{
				return this.sReportsList;
			}
			set
			{
                this.sReportsList = value;
			}
		}

		public string[] EmailList
		{
			get
			{
				return this.emailList;
			}
			set
			{
                this.emailList = value;
			}
		}

		public bool needZip
		{
			get
			{
				return this.zipNeeded;
			}
			set
			{
                this.zipNeeded = value;
			}
		}

		public bool MailOwnSettings
		{
			get
			{
				return this.mailOwnSettings;
			}
			set
			{
                this.mailOwnSettings = value;
			}
		}

		public string SMTPServer
		{
			get
			{
				return this.smtpServer;
			}
			set
			{
                this.smtpServer = value;
			}
		}

		public int ConnectionType
		{
			get
			{
				return this.connectionType;
			}
			set
			{
                this.connectionType = value;
			}
		}

		public int MailPort
		{
			get
			{
				return this.mailPort;
			}
			set
			{
                this.mailPort = value;
			}
		}

		public string MailAddress
		{
			get
			{
				return this.mailAddress;
			}
			set
			{
                this.mailAddress = value;
			}
		}

		public string MailPassword
		{
			get
			{
				return this.mailPassword;
			}
			set
			{
                this.mailPassword = value;
			}
		}

		public string ExportDirectory
		{
			get
			{
				return this.exportDirectory;
			}
			set
			{
                this.exportDirectory = value;
			}
		}

		/// <summary>
		/// Starts active, with empty time and report lists; the name, e-mail list and mail settings
		/// stay null or zero until set.
		/// </summary>
		public SheduleTask()
		{
			this.SheduledTimes = new List<TimeSpan>();
			this.SReportsList = new List<SheduledReport>();
			this.IsActive = true;
		}

		/// <summary>
		/// Copies settings by reference, so the new task shares the source's SheduledTimes list and
		/// EmailList array, and changes through one are seen by the other. The report list comes
		/// from the argument rather than the source, and CurrExportDirectory and NextSheduledTime
		/// are not copied.
		/// </summary>
		public SheduleTask(SheduleTask task, List<SheduledReport> reportsList)
		{
			this.IsActive = task.IsActive;
			this.TaskName = task.TaskName;
			this.SheduleDTType = task.SheduleDTType;
			this.RepeatRate = task.RepeatRate;
            this.SheduledTimes = task.SheduledTimes;
            this.SReportsList = reportsList;
            this.EmailList = task.EmailList;
            this.needZip = task.needZip;
            this.SMTPServer = task.SMTPServer;
            this.ConnectionType = task.ConnectionType;
            this.MailPort = task.MailPort;
            this.MailOwnSettings = task.MailOwnSettings;
            this.MailAddress = task.MailAddress;
            this.MailPassword = task.MailPassword;
            this.ExportDirectory = task.ExportDirectory;
		}

		/// <summary>
		/// Runs once before the type is first used; the {0} and {1} markers in several messages are
		/// format placeholders.
		/// </summary>
		static SheduleTask()
		{
			SheduleTask.str_NotDefined = "Not defined";
			SheduleTask.str_NextTimeCalculationError = "An error occurred while calculating the next runtime: {0} Task disabled";
			SheduleTask.str_TaskNameNotDefined = "Task name is not specified";
			SheduleTask.str_TaskTimeNotDefined = "Task start times are not specified";
			SheduleTask.str_TaskPeriodNotDefined = "Periodicity is not specified";
			SheduleTask.str_ReportsListNotDefined = "The list of reports for generation is not specified";
			SheduleTask.str_Mo = "Mo";
			SheduleTask.str_Tu = "Tu";
			SheduleTask.str_We = "We";
			SheduleTask.str_Th = "Th";
			SheduleTask.str_Fr = "Fr";
			SheduleTask.str_Sa = "Sa";
			SheduleTask.str_Su = "Su";
			SheduleTask.str_Periodicity = "Every {0} days";
			SheduleTask.str_Days = "Days: ";
			SheduleTask.str_ByDayOfTheWeek = "Day of week: ";
			SheduleTask.str_ByDaysOfTheMonth = "Day of the month: ";
			SheduleTask.str_Last = "last";
			SheduleTask.str_ErrorDuringTaskExecution = "Unexpected error occurred: {0}";
			SheduleTask.str_SMTPConnectionError = "Error connecting to the mail server";
			SheduleTask.str_SheduledReports = "Scheduled Reports";
			SheduleTask.str_SheduledReportsByTask = "Scheduled Reports (Task \"{0}\")";
			SheduleTask.str_ErrorInTask = "Error in task \"{0}\", executed at {1}";
			SheduleTask.str_FailedToGenerateReports = "Failed to generate a report set:";
			SheduleTask.str_SendMailError = "Mail sent with errors, please check the report list.";
			SheduleTask.AddTime = TimeSpan.FromSeconds(10.0);
		}
	}
}
