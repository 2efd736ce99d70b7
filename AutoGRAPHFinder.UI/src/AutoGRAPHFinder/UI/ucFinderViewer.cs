/*
 * Searches the devices selected in the shell for geofence events in a chosen time range and lists
 * every device and source that produced them. start_ItemClick checks that devices and geofences
 * are selected, builds the range from the date and time editors and starts the search, or stops a
 * running one. CreateRequestsParameters splits the devices into SearchWorkItem chunks and DoReport
 * processes one chunk; their ProgressWorker instances share currentRequests, which
 * bw_ProgressChanged and bw_RunWorkerCompleted use to average progress and detect when the last
 * one ends. Activating a grid row passes its time span, geofences and device to the other modules,
 * and the SetControlSettings and GetControlSettings handlers save and restore the range, mode and
 * splitter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using AGInterfaces;
using AGInterfaces.UI;
using System.Threading;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;


/// <summary>
/// подпространство для отображения на карте найденных разметок
/// </summary>
namespace AutoGRAPHFinder.UI
{
	#region partial class ucFinderViewer
	public partial class ucFinderViewer : ModuleControl
	{		
		#region переменные
		/// <summary>
		/// экземпляр AutoGRAPHShell
		/// </summary>
		internal AGInterfaces.UI.IAutoGRAPHShell shell;

		#region public string errorGeoFences;
		/// <summary>
		/// Сообщение об ошибке при не выбранных геозонах
		/// </summary>
		[Translatable]
		public string errorGeoFences = "Геозоны не выбраны";
		#endregion

		#region public string errorDevices;
		/// <summary>
		/// Сообщение об ошибке при не выбранных устройствах
		/// </summary>
		[Translatable]
		public string errorDevices = "Устройства не выбраны";
		#endregion

		#region public string strStartFind;
		/// <summary>
		/// Сообщение для запуска поиска
		/// </summary>
		[Translatable]
		public string strStartFind= "Старт поиска";
		#endregion

		#region public string strStopFind;
		/// <summary>
		/// Сообщение для остановки поиска
		/// </summary>
		[Translatable]
		public string strStopFind="Стоп поиска";
		#endregion

		#region public LookUpEditItem[] timeSpanComboBoxItems
		/// <summary>
		/// Значения для генерации элементов выпадающего списка временных интервалов
		/// </summary>
		[Translatable]
		public LookUpEditItem[] timeSpanComboBoxItems = new LookUpEditItem[] {
			new LookUpEditItem(TimeSpanModeFinder.Custom,"последние 24 часа"),
			new LookUpEditItem(TimeSpanModeFinder.Hours1,"последний час"),
			new LookUpEditItem(TimeSpanModeFinder.Hours3,"последние 3 часа"),
			new LookUpEditItem(TimeSpanModeFinder.Today,"сегодня"),
			new LookUpEditItem(TimeSpanModeFinder.Yesterday,"вчера"),
			new LookUpEditItem(TimeSpanModeFinder.Week,"неделя"),
			new LookUpEditItem(TimeSpanModeFinder.Month,"месяц"),
			new LookUpEditItem(TimeSpanModeFinder.DayWeek,"эт.день(пн-вс)"),
			new LookUpEditItem(TimeSpanModeFinder.Monday,"эт.день(пн-сегодня)")
		};
		#endregion


		/// <summary>
		/// временный набор результатов поиска для отображения в гриде
		/// </summary>
		List<FindResult> lookUpEditItemsCash = new List<FindResult>();
		/// <summary>
		/// отображаемый прогресс запроса
		/// </summary>
		int oldShowingPercent = -1;

		/// <summary>
		/// Текущие запросы к серверу
		/// </summary>
		ProgressWorker[] currentRequests;

		/// <summary>
		/// Read only in bw_RunWorkerCompleted, which logs its elapsed milliseconds once the last
		/// request has completed.
		/// </summary>
		System.Diagnostics.Stopwatch sw;
		#endregion

		public ucFinderViewer()
		{
			InitializeComponent();
		}
		
		#region private void ucMarkupPanel_Load(object sender, EventArgs e)

		/// <summary>
		/// Binds the interval combo to timeSpanComboBoxItems and makes the drop-down tall enough to
		/// show all nine items without scrolling.
		/// </summary>
		private void ucMarkupPanel_Load(object sender, EventArgs e)
		{
			this.timeSpanModeComboBox.Properties.DataSource = this.timeSpanComboBoxItems;
			// The handler detaches itself, so the binding runs only on the first Load.
			this.Load-=ucMarkupPanel_Load;
			this.timeSpanModeComboBox.Properties.DropDownRows=this.timeSpanComboBoxItems.Length;
		}
		#endregion

		#region private void timeSpanModeComboBox_EditValueChanged(object sender, EventArgs e)
		private void timeSpanModeComboBox_EditValueChanged(object sender, EventArgs e)
		{
			// EditValue must hold a TimeSpanModeFinder here, because it is unboxed directly.
			this.ModeChanged((TimeSpanModeFinder)(this.timeSpanModeComboBox.EditValue));
		}
		#endregion

		#region private void start_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		/// <summary>
		/// запуск или останов работы
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void start_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// While requests exist the button acts as stop: it is disabled until
			// bw_RunWorkerCompleted sees the last worker finish, then re-enables it and restores
			// its caption.
			if (currentRequests!=null)
			{
				this.start.Enabled=false;
				this.StopSearch();
				return;
			}

			// A null or empty device list ends in the errorDevices message. A null or empty
			// geofence list ends in the errorGeoFences message.
			var guids = this.shell.Viewer.GetSelectedDSDevices(true);
			if (guids!=null)
			{
				var deviceUidArray = guids.ToArray();
				if (deviceUidArray!=null)
				if (deviceUidArray.Length>0)
				{
					var gfuids = this.shell.Viewer.GetSelectedGeoFences(true);
					if (gfuids != null)
					{
						var gfuidArray = gfuids.ToArray();
						if (gfuidArray != null)
						if (gfuidArray.Length > 0)
						{
							// Each bound takes the date from a date editor and the time of day
							// from a time editor. Example: StartDate 2014-01-01 15:00 and
							// StartTime 08:30 give 2014-01-01 08:30.
							DateTime startDateTime = this.am_StartDate.DateTime, endDateTime;
							
							startDateTime=startDateTime.Date;
							startDateTime=startDateTime.Add(this.am_StartTime.Time.TimeOfDay);

							endDateTime=this.am_EndDate.DateTime;
							
							endDateTime=endDateTime.Date;
							endDateTime=endDateTime.Add(this.am_EndTime.Time.TimeOfDay);

							this.StartSearch(deviceUidArray, gfuidArray,startDateTime,endDateTime);
							// The caption changes to the stop text. The next click takes the stop
							// branch while currentRequests is non-null.
							this.start.Caption=this.strStopFind;
							return;
						}
					}
					ShowStatusMessage(this.errorGeoFences);
					return;
				}
			}
			ShowStatusMessage(this.errorDevices);
		}
		#endregion

		#region private void DrawButton_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		private void DrawButton_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			// If no row is focused, GetRow gives no FindResult and DrawResult returns at once.
			FindResult findResult = gridView1.GetRow(gridView1.FocusedRowHandle) as FindResult;

			this.DrawResult(findResult);
		}
		#endregion

		#region private void DateTimeEdit_ValueChanged(object sender, EventArgs e)
		private void DateTimeEdit_ValueChanged(object sender, EventArgs e)
		{
			// Any manual edit of a bound switches the mode to Custom. ModeChanged has no Custom
			// case, so the edited values stay as they are.
			this.timeSpanModeComboBox.EditValue=TimeSpanModeFinder.Custom;
		}
		#endregion

		#region private void gridView1_KeyDown(object sender, KeyEventArgs e)
		private void gridView1_KeyDown(object sender, KeyEventArgs e)
		{
			// KeyData includes modifier keys, so only a plain Enter matches. Shift+Enter, for
			// example, does nothing.
			Keys keyCode = e.KeyData;
			if (keyCode == Keys.Enter)
			{
				FindResult findResult = gridView1.GetRow(gridView1.FocusedRowHandle) as FindResult;

				this.DrawResult(findResult);
				return;
			}
		}
		#endregion

		#region private void gridView1_DoubleClick(object sender, EventArgs e)
		private void gridView1_DoubleClick(object sender, EventArgs e)
		{
			FindResult findResult = gridView1.GetRow(gridView1.FocusedRowHandle) as FindResult;

			this.DrawResult(findResult);
		}
		#endregion

		#region internal void CancelWorkers()
		/// <summary>
		/// останавливает и отключает все выполняющиеся запросы
		/// </summary>
		internal void CancelWorkers()
		{
			// Unlike StopSearch, this detaches the completion and progress handlers before
			// stopping. It then clears currentRequests without restoring the button, so no later
			// event from these workers reaches this control.
			if (currentRequests!=null)
			{
				foreach (ProgressWorker worker in currentRequests)
				if (worker!=null)
				{
					worker.RunWorkerCompleted-=bw_RunWorkerCompleted;
					worker.ProgressChanged-=bw_ProgressChanged;
					worker.StopWork();
				}
				currentRequests=null;
			}
		}
		#endregion

		#region private void StopSearch()
		/// <summary>
		/// отменяет выполняющиеся запросы
		/// </summary>
		private void StopSearch()
		{
			if (currentRequests!=null)
			{
				// The handlers stay attached, so each stopped worker still raises completion.
				// bw_RunWorkerCompleted then frees its slot and resets the button after the last
				// one.
				for (int i=0; i<currentRequests.Length; i++)
				if (currentRequests[i]!=null)
				currentRequests[i].StopWork();
			}
		}
		#endregion



		#region private static SearchWorkItem[] CreateRequestsParameters(int MaxCountThread, AGInterfaces.IAutoGRAPHShell appInf, Guid[] deviceUids, Guid[] geoFenceGuids, DateTime startTime, DateTime endTime)
		/// <summary>
		/// Метод создания набора параметров для запросов.
		/// Одновременное число запросов на сервер будет равно MaxCountThread (при наличии данных).
		/// </summary>
		/// <param name="MaxCountThread">Максимально возможное одновременное колличество запросов на сервер</param>
		/// <param name="appInf">экземляр AutoGRAPHShell</param>
		/// <param name="deviceUids"><see cref="Guid[]"/>устройства</param>
		/// <param name="geoFenceGuids"><see cref="Guid[]"/>геозоны</param>
		/// <param name="startTime">Время начала</param>
		/// <param name="endTime">Время окончания</param>
		/// <returns>Набор параметров для запросов</returns>
		private static SearchWorkItem[] CreateRequestsParameters(int MaxCountThread, AGInterfaces.IAutoGRAPHShell appInf, Guid[] deviceUids, Guid[] geoFenceGuids, DateTime startTime, DateTime endTime)
		{
			#region Деление на N (Max Thread) запросов со своим объемом данных.
			// шаг отображения прогресса в процентах
			int percentStep = MaxCountThread > 1 ? 10 : 5;
			// Each request gets deviceUids.Length / MaxCountThread devices and the last one also
			// takes the remainder. Example: 10 devices and 4 threads give amountPerRequest 2, with
			// chunks of 2, 2, 2 and 4. With 3 devices and 4 threads there are 3 chunks of one
			// device each. percentStep is 10 with several threads and 5 with one.
			int amountPerRequest = deviceUids.Length > MaxCountThread ? deviceUids.Length / MaxCountThread : 1;
			SearchWorkItem[] arrayParameterRequests = new SearchWorkItem[deviceUids.Length>MaxCountThread?MaxCountThread:deviceUids.Length];

			// Создание запросов для получения статистики по выбранным объектам
			for (int i = 0; i < arrayParameterRequests.Length; i++)
			{
				Guid[] arrayAmountGuids; // Запроса
				// количество элементов для данного запроса.
				if (i == arrayParameterRequests.Length - 1)
				arrayAmountGuids = new Guid[deviceUids.Length- i * amountPerRequest];
				else
				{
				arrayAmountGuids = new Guid[amountPerRequest]; // Размер подмассива данных для одного запроса
				}

				// Copies a contiguous slice starting at i * amountPerRequest, so the chunks cover
				// the devices in order with no overlap.
				Array.Copy(deviceUids, i * amountPerRequest, arrayAmountGuids, 0, arrayAmountGuids.Length);

				// Формирование параметров запроса
				arrayParameterRequests[i] = new SearchWorkItem(arrayAmountGuids, geoFenceGuids, startTime, endTime, appInf, percentStep);
			}
			#endregion
			// Every item shares the same geoFenceGuids array, time range and shell. Only the
			// device slice differs.
			return arrayParameterRequests;
		}
		#endregion

		#region private static FindResult[] DoReport(SearchWorkItem parameterIndexoReport, ReportProgress setProgress, CancellationToken cancellationToken)

		/// <summary>
		/// Асинхронный метод для обработки запросов.
		/// Для каждого устройства запрашиваются отчеты по его источникам; устройства с событиями по геозонам попадают в результат.
		/// </summary>
		/// <param name="parameterIndexoReport">Параметры запроса</param>
		/// <param name="setProgress">Отображение состояния выполняемой задачи.</param>
		/// <param name="cancellationToken">Токен отмены</param>
		/// <returns>Найденные элементы или null</returns>
		private static FindResult[] DoReport(SearchWorkItem parameterIndexoReport, ReportProgress setProgress, CancellationToken cancellationToken)
		{
				// For each device in the chunk, the source types come from its SourceInfo entries,
				// deduplicated and sorted by the SortedSet. If there are none,
				// GeoFences_via_Report is used. One report per source type is requested with the
				// geofence filter, and a non-empty gfStatuses marks the device and source as
				// found.
				List<FindResult> analyseInformations = new List<FindResult>();
				if (parameterIndexoReport != null)
				{
					Guid[] deviceUids = parameterIndexoReport.devices;
					Guid[] geoFenceUids = parameterIndexoReport.geoFences;
					AGInterfaces.IAutoGRAPHShell appInf = parameterIndexoReport.shell;
					// One ReportTimeSpan instance is shared by every FindResult of this chunk.
					// DrawResult passes it on to the time-span selectors.
					ReportTimeSpan rts = new ReportTimeSpan(parameterIndexoReport.startTime, parameterIndexoReport.endTime);
					// Despite its name, this holds the percent step. Progress is forwarded only
					// when percent / step changes, so with step 10 at most one update goes out per
					// ten-percent band.
					int percentDivisor = parameterIndexoReport.chunkIndex;
					SortedSet<SourceType> sourceTypeSet = new SortedSet<SourceType>();
					// Определение внутренних параметров.
					SourceType[] types = new SourceType[] { SourceType.GeoFences_via_Report};
					// The loop counters and types are captured by the reportProgress delegate. The
					// loops update these variables directly so the delegate always sees the
					// current device and source.
					int currentAtomicGuid = 0;
					int currentAtomicSource = 0;
					int lastReportedPercent = -1;

					// пересчет прогресса одного отчета в общий прогресс запроса
					ReportProgress reportProgress = delegate(int percent, object state)
					{
						ReportProgressInfo info = (ReportProgressInfo)state;
						if (info != null)
						percent = info.getPercent(percent);
						// Nests the single report's percent into the source range and then the
						// device range. Example: 4 devices, 2 types, device 1, source 1, report at
						// 50: (50+100)/2 = 75, then (75+100)/4 = 43 in integer division.
						percent = ((percent + currentAtomicSource * 100) / types.Length + currentAtomicGuid * 100) / deviceUids.Length;
						if (lastReportedPercent != percent / percentDivisor)
						{
							lastReportedPercent = percent / percentDivisor;
							if (setProgress != null)
							setProgress(percent, state);
						}
					};
				
					#region Loop over all objects
					// Cancellation is checked before each device and each source. On cancel, the
					// results found so far are returned, or null if there are none.
					for (; currentAtomicGuid < deviceUids.Length; currentAtomicGuid++) // Цикл по идентификаторам объектов
					{
						// Если установлен флаг прерывания процесса формирования статистики, прерываем дальнейшие операции.
						if (cancellationToken.IsCancellationRequested)
						break;

						Guid deviceUid = deviceUids[currentAtomicGuid];

						// источники устройства
						SourceInfo[] sourcesInfo = appInf.Viewer.GetSourcesInfo(deviceUid);
						if (sourcesInfo != null && sourcesInfo.Length > 0)
						{
							sourceTypeSet.Clear();
							for (int i = 0; i < sourcesInfo.Length; i++)
							sourceTypeSet.Add(sourcesInfo[i].sourceType);
							// types is reassigned for each device, and the progress delegate
							// divides by its current length.
							types = sourceTypeSet.ToArray();
						}
						else
						types = new SourceType[] { SourceType.GeoFences_via_Report};
					
						// для каждого отчета
						for (currentAtomicSource = 0;currentAtomicSource < types.Length;currentAtomicSource++)
						{
							// Если установлен флаг прерывания процесса формирования статистики, прерываем дальнейшие операции.
							if (cancellationToken.IsCancellationRequested)
							break;

							// A fresh DataArrays is placed in a one-entry dictionary keyed by the
							// device. The device's report is read back from reportForFind after
							// the call.
							DataArrays reportForFind = new DataArrays();
							SourceType sourceType = types[currentAtomicSource];
							appInf.Viewer.GetReportInfo(
								Guid.Empty,
								sourceType,
								null,
								new Dictionary<Guid, DataArrays>{{deviceUid,reportForFind}},
								true,
								rts,
								ImagesSize.Small,
								ImagesSize.Small,
								null,
								null,
								geoFenceUids,
								null,
								cancellationToken,
								reportProgress,
								false);

							if (reportForFind.computeInfo.initInfo.gfStatuses != null && reportForFind.computeInfo.initInfo.gfStatuses.Count > 0)
							{
								// Devices without element node info are skipped even when geofence
								// statuses were found.
								var elementnodeinfo = appInf.GetElementNodeInfo(ElementType.DeviceArray, deviceUid);
								if (elementnodeinfo!=null)
								{
									FindResult findResult = new FindResult(deviceUid, rts, sourceType);
									// The label is the group path, a '/' separator, the device
									// name and the source type in brackets.
									findResult.findLabel = elementnodeinfo.GroupPath + System.IO.Path.AltDirectorySeparatorChar + elementnodeinfo.Name + String.Format(" (источник \"{0}\")",sourceType.ToString()); 
									analyseInformations.Add(findResult);
								}
							}
						}
					}
					#endregion
				}

				// Returns null rather than an empty array when nothing was found, so callers must
				// check for null.
				if (analyseInformations.Count > 0)
				return analyseInformations.ToArray();
				else return null;
		}
		#endregion

		#region private void DrawResult(FindResult findResult)
		/// <summary>
		/// Calls every module implementing ITimeSpanSelector, ISignalModuleMap or IDeviceSelector,
		/// in that order. Each call runs through ExecuteByAnotherProvider with that module's
		/// provider. The delegates capture findResult, so each module receives the same time span,
		/// device and source.
		/// </summary>
		private void DrawResult(FindResult findResult)
		{
			if (findResult == null)
			return;

			Guid[] dependenceTimeSpanSelectors = this.shell.GetModulesGuidArray(m => m is AGInterfaces.ITimeSpanSelector);
			for (int i = 0; i < dependenceTimeSpanSelectors.Length; i++)
			{
				this.shell.ExecuteByAnotherProvider(delegate(AGInterfaces.IAutoGRAPHShell amAnotherProvider)
				{
					((AGInterfaces.UI.ITimeSpanSelector) amAnotherProvider.module).SetTimeSpan((AGInterfaces.UI.IAutoGRAPHShell)amAnotherProvider, findResult.reportTimeSpan);
					return null;
				}, dependenceTimeSpanSelectors[i]);
			}

			Guid[] dependenceSignalModuleMaps = this.shell.GetModulesGuidArray(m => m is ISignalModuleMap);
			for (int i = 0; i < dependenceSignalModuleMaps.Length; i++)
			{
				this.shell.ExecuteByAnotherProvider(delegate(AGInterfaces.IAutoGRAPHShell amAnotherProvider)
				{
					((ISignalModuleMap)amAnotherProvider.module).ShowAllGeoFence((AGInterfaces.UI.IAutoGRAPHShell)amAnotherProvider);
					return null;
				}, dependenceSignalModuleMaps[i]);
			}

			Guid[] dependenceDeviceSelectors = this.shell.GetModulesGuidArray(m => m is AGInterfaces.IDeviceSelector);
			for (int i = 0; i < dependenceDeviceSelectors.Length; i++)
			{
				this.shell.ExecuteByAnotherProvider(delegate(AGInterfaces.IAutoGRAPHShell amAnotherProvider)
				{
					((AGInterfaces.UI.IDeviceSelector)amAnotherProvider.module).SetCurrentGroupOrDevice((AGInterfaces.UI.IAutoGRAPHShell)amAnotherProvider, findResult.findId, findResult.sourceType);
					return null;
				}, dependenceDeviceSelectors[i]);
			}
		}
		#endregion


		#region private void ShowStatusMessage(string msg)
		/// <summary>
		/// Метод для вывода сообщений в статусную строку панели.
		/// </summary>
		/// <param name="msg">Сообщение</param>
		private void ShowStatusMessage(string msg)
		{
			// A null or empty message hides the label and clears its caption instead of showing
			// blank text.
			if (string.IsNullOrEmpty(msg))
			{
				this.am_messageLabel.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
				this.am_messageLabel.Caption = string.Empty;
			}
			else
			{
				this.am_messageLabel.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;

				// Вывод сообщения
				this.am_messageLabel.Caption = msg;
			}
		}
		#endregion
		
		#region private void bw_ProgressChanged(object sender, ProgressChangedEventArgs e)
		/// <summary>
		/// Обработка изменения прогресса задачи
		/// </summary>
		/// <param name="sender">Сендер</param>
		/// <param name="e">Аргументы</param>
		private void bw_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			// -1 is ignored. Otherwise the sender's percent is stored in its UserState and all
			// slots are averaged, with finished (null) slots counted as 100. Example: 40, null and
			// 70 give (40+100+70)/3 = 70. Each active worker's UserState must hold an int.
			int percent = e.ProgressPercentage;
			if (percent != -1 && currentRequests != null)
			{
				(sender as ProgressWorker).UserState = e.ProgressPercentage;
				int p=0;
				ProgressWorker bw;
				for (int i=0; i<currentRequests.Length; i++)
				{
					bw = currentRequests[i];
					p+=bw!=null?(int)bw.UserState:100;
				}
				p/=currentRequests.Length;
				if (oldShowingPercent != p)
				{
					oldShowingPercent = p;
					this.am_progressBarItem.EditValue = p;
				}
			}
		}
		#endregion

		#region private void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)

		/// <summary>Asynchronous operation completion handler</summary>
		/// <remarks>Asynchronous part of complete the process of obtaining and displaying the search results</remarks>
		/// <param name="sender">The sender asynchronous operation.</param>
		/// <param name="e">Arguments the result end.</param>
		private void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			ProgressWorker sourceRequest = sender as ProgressWorker;
			// currentRequests must be non-null here. CancelWorkers detaches this handler before
			// clearing the array, so no completion arrives after it is cleared.
			int indexLowRequest = Array.IndexOf(currentRequests, sourceRequest);
			if (indexLowRequest!=-1)
			currentRequests[indexLowRequest]=null;
			int q=0;
			// Stops at the first slot still in use. currentRequests becomes null only when the
			// last index is reached with every slot null. Example: [null, w2] stops at index 1 and
			// keeps the array.
			for (;q<currentRequests.Length; q++)
			{
				if (currentRequests[q]!=null)
				{
					break;
				}
				else
				if (q==currentRequests.Length-1)
				{
					currentRequests=null;
					break;
				}
			}

			// After the last request completes, the button is enabled with the start caption, the
			// progress bar is hidden and the elapsed search time is logged.
			if (currentRequests==null)
			{
				this.start.Enabled=true;
				this.start.Caption=this.strStartFind;
				this.am_progressBarItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
				this.shell.Logger.LogInfo(sw.ElapsedMilliseconds.ToString());
			}

			// Results are merged only when the worker's IsFinished is false, and e.Result must
			// then be a SearchWorkItem.
			if (!sourceRequest.IsFinished)
			{
				SearchWorkItem result = (SearchWorkItem)e.Result;

				if (result.results!=null)
				{
					// Results from each worker are appended to the same list. Rebinding it and
					// calling RefreshDataSource makes the grid show the added rows.
					this.lookUpEditItemsCash.AddRange(result.results);
					gridControl1.DataSource=lookUpEditItemsCash;
					gridControl1.RefreshDataSource();
				}
			}
		}
		#endregion

		#region private void ModeChanged(TimeSpanModeFinder timeSpanMode)
		private void ModeChanged(TimeSpanModeFinder timeSpanMode)
		{
			// Custom has no case and leaves the current bounds unchanged. The other modes
			// recompute the range.
			switch (timeSpanMode)
			{
				case TimeSpanModeFinder.Hours1:
					Mode_Hours1();
					break;
				case TimeSpanModeFinder.Hours3:
					Mode_Hours3();
					break;
				case TimeSpanModeFinder.Today:
					Mode_Today();
					break;
				case TimeSpanModeFinder.Yesterday:
					Mode_Yesterday();
					break;
				case TimeSpanModeFinder.Week:
					Mode_Week();
					break;
				case TimeSpanModeFinder.Month:
					Mode_Month();
					break;
				case TimeSpanModeFinder.DayWeek:
					Mode_DayWeek();
					break;
				case TimeSpanModeFinder.Monday:
					Mode_Monday();
					break;
			}
		}
		#endregion
		
		#region private static System.Globalization.CultureInfo GetCultureInfoFromTwoLetterLang(string lang)
		private static System.Globalization.CultureInfo GetCultureInfoFromTwoLetterLang(string lang)
		{
			// Looks up a neutral culture by its two-letter ISO code, ignoring case. The result is
			// null for an empty code or one that matches no culture.
			if (!String.IsNullOrEmpty(lang))
			return CultureInfo.GetCultures(CultureTypes.NeutralCultures).FirstOrDefault(c => String.Compare(c.TwoLetterISOLanguageName, lang, StringComparison.OrdinalIgnoreCase) == 0);
			else
			return null;
		}
		#endregion
		
		#region private void Mode_Hours1()
		private void Mode_Hours1()
		{
			DateTime date1 = DateTime.Now;

			// The start is truncated to the current hour and the end is the next midnight.
			// Example: 14:37 gives today 14:00 to tomorrow 00:00.
			date1 = new DateTime(date1.Year, date1.Month, date1.Day, date1.Hour, 0, 0, 0);// Округляем начальное время до текущего часа
			DateTime date2 = date1.Date.AddDays(1);

			this.ShowInterval(date1, date2);
		}
		#endregion

		#region private void Mode_Today()
		private void Mode_Today()
		{
			// Sunday is the fallback first day of the week when the shell's language matches no
			// culture.
			DayOfWeek firstDayOfWeek = DayOfWeek.Sunday;
			System.Globalization.CultureInfo info=GetCultureInfoFromTwoLetterLang(((AGInterfaces.IAutoGRAPHShell)shell).TwoLetterLang);
			if (info != null)
			firstDayOfWeek= info.DateTimeFormat.FirstDayOfWeek;

			DateTime date1 = DateTime.Today, date2;
			date1 = new DateTime(date1.Year, date1.Month, date1.Day, 0, 0, 0, 0);
			// d is the number of days back to the week start, wrapped into 0..6. Example: with
			// Monday first, Wednesday gives 2 and Sunday gives -1+7 = 6. The range then runs from
			// that week start to tomorrow's midnight.
			int d = (int)date1.DayOfWeek - (int)firstDayOfWeek;
			if (d < 0)
			d += 7;
			date2 = date1.AddDays(-d);

			this.ShowInterval(date2, date1.AddDays(1));
		}
		#endregion

		#region private void Mode_DayWeek()
		private void Mode_DayWeek()
		{
			DateTime date1 = DateTime.Today;

			date1 = new DateTime(date1.Year, date1.Month, date1.Day, 0, 0, 0, 0);// Округляем время до начала текущего дня

			// Seven whole days ending with today: from six days ago at midnight to tomorrow at
			// midnight.
			this.ShowInterval(date1.AddDays(-6), date1.AddDays(1));
		}
		#endregion

		#region private void Mode_Monday()
		private void Mode_Monday()
		{
			DateTime date1 = DateTime.Today, date2;

			date1 = new DateTime(date1.Year, date1.Month, date1.Day, 0, 0, 0, 0);// Округляем время до начала текущего дня
			// Starts one day after the same date last month. Example: on March 15 the range is
			// February 16 to March 16 at midnight. AddMonths clamps the day, so on March 31 of a
			// non-leap year it starts on March 1.
			date2 = date1.AddMonths(-1).AddDays(1);

			this.ShowInterval(date2, date1.AddDays(1));
		}
		#endregion

		#region private void RenderControl(object sender, ControlSettingsEventArgs e)
		/// <summary>
		/// Handles SetControlSettings by writing the combined bounds, the mode and the outer
		/// splitter position into a setModulFinder. Other settings objects are ignored.
		/// </summary>
		private void RenderControl(object sender, ControlSettingsEventArgs e)
		{
			setModulFinder moduleSettings = e.SettingsObject as setModulFinder;
			if (moduleSettings == null)
				return;

			moduleSettings.startDateTime = this.am_StartDate.DateTime.Date.Add(this.am_StartTime.Time.TimeOfDay);
			moduleSettings.endDateTime = this.am_EndDate.DateTime.Date.Add(this.am_EndTime.Time.TimeOfDay);

			// The combo must hold a TimeSpanModeFinder, as in the edit handler.
			moduleSettings.timeSpanModeFinder = (TimeSpanModeFinder)this.timeSpanModeComboBox.EditValue;

			moduleSettings.SplitterPosition = splitContainerControl1.SplitterPosition;
		}
		#endregion

		#region private void UpdateRenderedControl(object sender, ControlSettingsEventArgs e)
		private void UpdateRenderedControl(object sender, ControlSettingsEventArgs e)
		{
			setModulFinder moduleSettings = e.SettingsObject as setModulFinder;
			if (moduleSettings == null)
				return;

			// The stored bounds are shown first. The explicit ModeChanged call then recomputes
			// them for every relative mode, so stored dates survive only for Custom.
			this.ShowInterval(moduleSettings.startDateTime, moduleSettings.endDateTime);

			this.timeSpanModeComboBox.EditValue=moduleSettings.timeSpanModeFinder;
			this.ModeChanged(moduleSettings.timeSpanModeFinder);

			// -1 means no splitter position was stored, so the designer value of 242 is kept.
			if (moduleSettings.SplitterPosition!=-1)
			this.splitContainerControl1.SplitterPosition = moduleSettings.SplitterPosition;
		}
		#endregion

		#region private class SearchWorkItem
		/// <summary>
		/// параметры и результат одного запроса поиска
		/// </summary>
		private class SearchWorkItem
		{
			/// <summary>
			/// The device slice for this request, copied out of the selection by
			/// CreateRequestsParameters.
			/// </summary>
			internal Guid[] devices;
			internal Guid[] geoFences;
			internal DateTime startTime;
			internal DateTime endTime;
			internal AGInterfaces.IAutoGRAPHShell shell;
			/// <summary>
			/// шаг отображения прогресса в процентах
			/// </summary>
			internal int chunkIndex;
			/// <summary>
			/// Search output for this request. bw_RunWorkerCompleted adds it to the grid only when
			/// it is non-null.
			/// </summary>
			internal FindResult[] results;

			internal SearchWorkItem(Guid[] devices, Guid[] geoFences, DateTime startTime, DateTime endTime, AGInterfaces.IAutoGRAPHShell shell, int chunkIndex)
			{
				this.devices = devices;
				this.geoFences = geoFences;
				this.startTime = startTime;
				this.endTime = endTime;
				this.shell = shell;
				this.chunkIndex = chunkIndex;
			}
		}
		#endregion
	}
}
#endregion
