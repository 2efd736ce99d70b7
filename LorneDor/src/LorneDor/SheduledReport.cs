using System;
using System.Collections.Generic;
using System.Linq;
using LorneDor;

namespace LorneDor
{
	/// <summary>
	/// Класс для отчета с расписанием формирования.
	/// </summary>
	public class SheduledReport
	{
		// данные

		/// <summary>
		/// string if SheduledReport. ID шаблона FastReport в AutoGRAPH
		/// </summary>
		private string _ReportID;

		/// <summary>
		/// string if SheduledReport. ID шаблона FastReport в AutoGRAPH
		/// </summary>
		public string ReportID
		{
			get { return _ReportID; }
			set { _ReportID = value; }
		}

		/// <summary>
		/// ReportPeriodTypes if SheduledReport. Выставляется, если мы берем историю не по тиковой. По умолчанию - ReportPeriodTypes.RPT_Diff.
		/// </summary>
		private ReportPeriodTypes _ReportPeriodType;

		/// <summary>
		/// ReportPeriodTypes if SheduledReport. Описывает, если мы берем историю не по тиковой. По умолчанию - ReportPeriodTypes.RPT_Diff.
		/// </summary>
		public ReportPeriodTypes ReportPeriodType
		{
			get { return _ReportPeriodType; }
			set { _ReportPeriodType = value; }
		}

		/// <summary>
		/// string if SheduledReport. Возвращает строку из локалей. обозначающую текущий выбранный период
		/// </summary>
		public string ReportPeriodStr
		{
			get
			{
				string RetStr = "";
				switch (ReportPeriodType)
				{
					case ReportPeriodTypes.RPT_Diff: RetStr = str_Arbitrary + " " + str_From + " " + ShiftTimeS + " " + str_Min + (ShiftTimeE>0 ? " " + str_To + " " + ShiftTimeE + " " + str_Min: ""); break;
					case ReportPeriodTypes.RPT_CurrDay: RetStr = str_CurrentDay; break;
					case ReportPeriodTypes.RPT_CurrWeek: RetStr = str_CurrentWeek; break;
					case ReportPeriodTypes.RPT_CurrMonth: RetStr = str_CurrentMonth; break;
					case ReportPeriodTypes.RPT_PrevDay: RetStr = str_PreviousDay; break;
					case ReportPeriodTypes.RPT_PrevWeek: RetStr = str_PreviousWeek; break;
					case ReportPeriodTypes.RPT_PrevMonth: RetStr = str_PreviousMonth; break;
				}
				return RetStr;
				
			} 
		}

		/// <summary>
		/// int if SheduledReport. Начало временного отрезка, если ReportPeriodType == ReportPeriodTypes.RPT_Diff
		/// </summary>
		private int _ShiftTimeS;

		/// <summary>
		/// int if SheduledReport. Начало временного отрезка, если ReportPeriodType == ReportPeriodTypes.RPT_Diff
		/// </summary>
		public int ShiftTimeS
		{
			get { return _ShiftTimeS; }
			set { _ShiftTimeS = value; }
		}

		/// <summary>
		/// int if SheduledReport. Конец временного отрезка, если ReportPeriodType == ReportPeriodTypes.RPT_Diff
		/// </summary>
		private int _ShiftTimeE;

		/// <summary>
		/// int if SheduledReport. Конец временного отрезка, если ReportPeriodType == ReportPeriodTypes.RPT_Diff
		/// </summary>
		public int ShiftTimeE
		{
			get { return _ShiftTimeE; }
			set { _ShiftTimeE = value; }
		}

		/// <summary>
		/// BinDataTypes if SheduledReport. Тип бинарных данных, который нам нужно загрузить или BinDataTypes.BinDataTypeNone, если не нужно.
		/// </summary>
		private BinDataTypes _BinDataType;

		/// <summary>
		/// BinDataTypes if SheduledReport. Тип бинарных данных, который нам нужно загрузить или BinDataTypes.BinDataTypeNone, если не нужно.
		/// </summary>
		public BinDataTypes BinDataType
		{
			get { return _BinDataType; }
			set { _BinDataType = value; }
		}

		/// <summary>
		/// bool if SheduledReport. Для графиков: следует ли считать каждый рейс за отдельный трек (markersSetName: TripsSeparateN)?
		/// </summary>
		private bool _TripsSeparate;

		/// <summary>
		/// bool if SheduledReport. Для графиков: следует ли считать каждый рейс за отдельный трек (markersSetName: TripsSeparateN)?
		/// </summary>
		public bool TripsSeparate
		{
			get { return _TripsSeparate; }
			set { _TripsSeparate = value; }
		}

		/// <summary>
		/// int if SheduledReport. Для графиков: срабатывает, если включен флаг TripsSeparate. Если = 1 то маркерсету будет иметь имя TripsSeparateN, если = 0 - Default
		/// </summary>
		private int _TripsSeparateIndex = 1;

		/// <summary>
		/// int if SheduledReport. Для графиков: срабатывает, если включен флаг TripsSeparate. Если = 1 то маркерсету будет иметь имя TripsSeparateN, если = 0 - Default
		/// </summary>
		public int TripsSeparateIndex
		{
			get { return _TripsSeparateIndex; }
			set { _TripsSeparateIndex = value; }
		}
		/// <summary>
		/// bool if SheduledReport. Следует ли загружать карты?
		/// </summary>
		private bool _LoadMaps;

		/// <summary>
		/// bool if SheduledReport. Следует ли загружать карты?
		/// </summary>
		public bool LoadMaps
		{
			get { return _LoadMaps; }
			set { _LoadMaps = value; }
		}

		/// <summary>
		/// ReportExportFormat if SheduledReport. Формат экспорта
		/// </summary>
		private ReportExportFormat _ExportFormat;

		/// <summary>
		/// ReportExportFormat if SheduledReport. Формат экспорта
		/// </summary>
		public ReportExportFormat ExportFormat
		{
			get { return _ExportFormat; }
			set { _ExportFormat = value; }
		}

		/// <summary>
		/// string if SheduledReport. Для локалей
		/// </summary>
		public string ExportFormatStr
		{
			get { return ExportFormat.ToString().Substring(4); }
		}

		/// <summary>
		/// List<T> of Guid if SheduledReport. Список устройств
		/// </summary>
		private List<Guid> _GuidsList;

		/// <summary>
		/// List<T> of Guid if SheduledReport. Список устройств
		/// </summary>
		public List<Guid> GuidsList
		{
			get { return _GuidsList; }
			set { _GuidsList = value; }
		}

		/// <summary>
		/// string if SheduledReport. Error message.
		/// </summary>
		private string _ErrorMessage;

		/// <summary>
		/// string if SheduledReport. Error message.
		/// </summary>
		public string ErrorMessage
		{
			get { return _ErrorMessage; }
			set { _ErrorMessage = value; }
		}

		// методы

		/// <summary>
		/// Копирующий конструктор.
		/// </summary>
		/// <param name="report">Класс SheduledReport копируемого обьекта</param>
		public SheduledReport(SheduledReport report)
		{
			this.ReportID = report.ReportID;
			this.ReportPeriodType = report.ReportPeriodType;
			this.ShiftTimeS = report.ShiftTimeS;
			this.TripsSeparate = report.TripsSeparate;
			this.TripsSeparateIndex = report.TripsSeparateIndex;
			this.GuidsList = report.GuidsList?.ToList();
			this.ShiftTimeE = report.ShiftTimeE;
			this.BinDataType = report.BinDataType;
			this.ExportFormat = report.ExportFormat;
			this.LoadMaps = report.LoadMaps;
		}

		/// <summary>
		/// Конструктор по умолчанию
		/// </summary>
		public SheduledReport()
		{
			this.GuidsList = new List<Guid>();
			this.ReportPeriodType = ReportPeriodTypes.RPT_Diff;
		}

		// локали

		/// <summary>
		/// string if SheduledReport. Not found
		/// </summary>
		public static string str_ReportNotFound = "!No report found!";
		/// <summary>
		/// string if SheduledReport.
		/// </summary>
		public static string str_Arbitrary = "Арбитр";
		/// <summary>
		/// string if SheduledReport.
		/// </summary>
		public static string str_From = "c";
		/// <summary>
		/// string if SheduledReport.
		/// </summary>
		public static string str_To = "до";
		/// <summary>
		/// string if SheduledReport.
		/// </summary>
		public static string str_Min = "мин.";
		/// <summary>
		/// string if SheduledReport.
		/// </summary>
		public static string str_CurrentDay = "Текущий день";
		/// <summary>
		/// string if SheduledReport.
		/// </summary>
		public static string str_CurrentWeek = "Текущая неделя";
		/// <summary>
		/// string if SheduledReport.
		/// </summary>
		public static string str_CurrentMonth = "Текущий месяц";
		/// <summary>
		/// string if SheduledReport.
		/// </summary>
		public static string str_PreviousDay = "Предыдущий день";
		/// <summary>
		/// string if SheduledReport.
		/// </summary>
		public static string str_PreviousWeek = "Предыдущая неделя";
		/// <summary>
		/// string if SheduledReport.
		/// </summary>
		public static string str_PreviousMonth = "Предыдущий месяц";
		/// <summary>
		/// string if SheduledReport. Not set
		/// </summary>
		public static string str_ReportNotSet = "Выберите один или более шаблонов!";
		/// <summary>
		/// string if SheduledReport. Not set
		/// </summary>
		public static string str_ListOfTransportNotSet = "Выберите один или более транспорт!";
		/// <summary>
		/// string if SheduledReport. Not set
		/// </summary>
		public static string str_ReportPeriodError = "Невалидный отрезок времени!";
		/// <summary>
		/// string if SheduledReport. Not found
		/// </summary>
		public static string str_DevicesNotFound = "!Нет устройств!";
		/// <summary>
		/// string if SheduledReport. Failed to load
		/// </summary>
		public static string str_FailedToLoadTemplate = "Не удалось загрузить шаблон! Свяжитесь с администратором.";
		/// <summary>
		/// string if SheduledReport. Export error
		/// </summary>
		public static string str_ExportError = "Произошла ошибка экспорта!";
		/// <summary>
		/// string If SheduledReport. Format error.
		/// </summary>
		public static string str_Format = "Неверный формат данных!";
		/// <summary>
		/// string In SheduledReport. Task
		/// </summary>
		public static string str_Task = "Задача";
	}
}
