namespace LorneDor
{
	public enum BinDataTypes
	{
		GSM,
		USB
	}

	public enum FormType
	{
		ft_AddTask,
		ft_EditTask
	}

	/// <summary>
	/// The int carries a caller-defined list type code.
	/// </summary>
	public delegate void OnChangeReportsListDelegate(int type);

	public delegate void OperativeReportsListWasChangedDelegate();

	/// <summary>
	/// Members have implicit values from zero upward; inserting or reordering changes stored
	/// numbers.
	/// </summary>
	public enum ReportExportFormat
	{
		REF_FastReport,
		REF_PDF,
		REF_HTML,
		REF_ExcelXML,
		REF_Excel2007,
		REF_Word,
		REF_BMP,
		REF_PNG,
		REF_JPG,
		REF_GIF,
		REF_TIFF
	}

	public enum ReportPeriodTypes
	{
		RPT_Diff,
		RPT_CurrDay,
		RPT_CurrWeek,
		RPT_CurrMonth,
		RPT_PrevDay,
		RPT_PrevWeek,
		RPT_PrevMonth
	}

	public enum ReportType
	{
		InnerTripReport,
		InnerTabularReport,
		InnerFinalReport,
		BaseReport,
		UserReport,
		// The UI part's names (026): the three dynamic reports, the module's and the user's templates, and its own kinds.
		Trip = InnerTripReport,
		Tabular = InnerTabularReport,
		Final = InnerFinalReport,
		Report = BaseReport,
		Executable = UserReport,
		Group,
		Template,
		UserTemplate,
		PDF
	}

	public enum SheduleDTTypes
	{
		SDT_Daily,
		SDT_Weekly,
		SDT_Monthly,
		// The UI part's names (026).
		Daily = SDT_Daily,
		Weekly = SDT_Weekly,
		Monthly = SDT_Monthly
	}

	/// <summary>
	/// Fixed is zero, so a default-initialized value means Fixed; appending keeps existing numeric
	/// values stable.
	/// </summary>
	public enum TimeSpanMode
	{
		Fixed,
		SinceHourStarting,
		SinceDayStarting,
		SinceWeekStarting,
		SinceMonthStarting,
		LastHour,
		LastDay,
		LastWeek,
		LastMonth,
		PreviousHour,
		PreviousDay,
		PreviousWeek,
		PreviousMonth,
		// The UI part's names (026) for the same periods, in its period list's order.
		Custom = Fixed,
		Manual = Fixed,
		DayFromNow = SinceHourStarting,
		Today = SinceDayStarting,
		ThisWeek = SinceWeekStarting,
		PeriodFour = SinceMonthStarting,
		Recent = LastHour,
		PeriodSix = LastDay,
		LastSevenDays = LastWeek,
		PeriodNine = PreviousHour,
		Yesterday = PreviousDay,
		ThisMonth = PreviousMonth
	}
}
