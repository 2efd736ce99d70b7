using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using AGInterfaces;

namespace AutoGRAPHFinder.UI
{
	public partial class ucFinderViewer
	{
		/// <summary>
		/// Наибольшее число одновременных запросов поиска к серверу
		/// </summary>
		private const int MaxCountThread = 4;

		#region private void Mode_Hours3()
		private void Mode_Hours3()
		{
			DateTime date1 = DateTime.Now;

			date1 = new DateTime(date1.Year, date1.Month, date1.Day, date1.Hour, 0, 0, 0);// Округляем начальное время до текущего часа
			// Like Mode_Hours1, but starting two whole hours earlier; the end is the next midnight.
			this.ShowInterval(date1.AddHours(-2), date1.Date.AddDays(1));
		}
		#endregion

		#region private void Mode_Yesterday()
		private void Mode_Yesterday()
		{
			DateTime date1 = DateTime.Today;

			// The whole previous day: from its midnight to today's.
			this.ShowInterval(date1.AddDays(-1), date1);
		}
		#endregion

		#region private void Mode_Week()
		private void Mode_Week()
		{
			// The whole previous week, its first day taken from the shell's language as in
			// Mode_Today (Sunday when the language is unknown).
			DayOfWeek firstDayOfWeek = DayOfWeek.Sunday;
			CultureInfo info = GetCultureInfoFromTwoLetterLang(shell.TwoLetterLang);
			if (info != null)
			firstDayOfWeek = info.DateTimeFormat.FirstDayOfWeek;

			DateTime date1 = DateTime.Today;
			int d = (int)date1.DayOfWeek - (int)firstDayOfWeek;
			if (d < 0)
			d += 7;
			DateTime weekStart = date1.AddDays(-d);

			this.ShowInterval(weekStart.AddDays(-7), weekStart);
		}
		#endregion

		#region private void Mode_Month()
		private void Mode_Month()
		{
			DateTime date1 = DateTime.Today;
			DateTime monthStart = new DateTime(date1.Year, date1.Month, 1);

			// The whole previous calendar month.
			this.ShowInterval(monthStart.AddMonths(-1), monthStart);
		}
		#endregion

		#region private void ShowInterval(DateTime startDateTime, DateTime endDateTime)
		/// <summary>
		/// Shows the period in the date and time editors. The editors' change handler is held off
		/// meanwhile, so showing a period worked out for a mode does not switch the mode to Custom.
		/// </summary>
		private void ShowInterval(DateTime startDateTime, DateTime endDateTime)
		{
			this.am_StartDate.EditValueChanged -= this.DateTimeEdit_ValueChanged;
			this.am_StartTime.EditValueChanged -= this.DateTimeEdit_ValueChanged;
			this.am_EndDate.EditValueChanged -= this.DateTimeEdit_ValueChanged;
			this.am_EndTime.EditValueChanged -= this.DateTimeEdit_ValueChanged;
			try
			{
				this.am_StartDate.EditValue = startDateTime.Date;
				this.am_StartTime.EditValue = startDateTime;
				this.am_EndDate.EditValue = endDateTime.Date;
				this.am_EndTime.EditValue = endDateTime;
			}
			finally
			{
				this.am_StartDate.EditValueChanged += this.DateTimeEdit_ValueChanged;
				this.am_StartTime.EditValueChanged += this.DateTimeEdit_ValueChanged;
				this.am_EndDate.EditValueChanged += this.DateTimeEdit_ValueChanged;
				this.am_EndTime.EditValueChanged += this.DateTimeEdit_ValueChanged;
			}
		}
		#endregion

		#region private void StartSearch(Guid[] deviceUids, Guid[] geoFenceUids, DateTime startDateTime, DateTime endDateTime)
		/// <summary>
		/// Запуск поиска: устройства делятся между не более чем MaxCountThread запросами, каждый
		/// выполняется своим фоновым процессом; прежние результаты убираются из таблицы.
		/// </summary>
		private void StartSearch(Guid[] deviceUids, Guid[] geoFenceUids, DateTime startDateTime, DateTime endDateTime)
		{
			this.lookUpEditItemsCash.Clear();
			this.gridControl1.DataSource = this.lookUpEditItemsCash;
			this.gridControl1.RefreshDataSource();
			this.ShowStatusMessage(null);

			this.oldShowingPercent = -1;
			this.am_progressBarItem.EditValue = 0;
			this.am_progressBarItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;

			SearchWorkItem[] items = CreateRequestsParameters(MaxCountThread, this.shell, deviceUids, geoFenceUids, startDateTime, endDateTime);
			this.currentRequests = new ProgressWorker[items.Length];
			for (int i = 0; i < items.Length; i++)
			{
				ProgressWorker worker = new ProgressWorker();
				worker.WorkerSupportsCancellation = true;
				// bw_ProgressChanged sums the UserState of every running worker.
				worker.UserState = 0;
				worker.DoWork += bw_DoWork;
				worker.ProgressChanged += bw_ProgressChanged;
				worker.RunWorkerCompleted += bw_RunWorkerCompleted;
				this.currentRequests[i] = worker;
			}

			this.sw = Stopwatch.StartNew();
			for (int i = 0; i < items.Length; i++)
			this.currentRequests[i].RunWorkerAsync(items[i]);
		}
		#endregion

		#region private static void bw_DoWork(object sender, DoWorkEventArgs e)
		/// <summary>
		/// Фоновая часть одного запроса: результаты кладутся в его параметры, которые и есть
		/// результат процесса.
		/// </summary>
		private static void bw_DoWork(object sender, DoWorkEventArgs e)
		{
			ProgressWorker worker = (ProgressWorker)sender;
			SearchWorkItem item = (SearchWorkItem)e.Argument;
			item.results = DoReport(item, delegate(int percent, object state) { worker.ReportProgress(percent); }, worker.CancelToken);
			e.Result = item;
		}
		#endregion
	}
}
