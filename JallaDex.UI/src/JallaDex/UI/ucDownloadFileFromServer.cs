/*
 * Shows a grid of files taken from an ImportRequest and lets the user download, cancel or delete
 * each one. Configure must run before BindResults so that the status images exist. Each row is a
 * FileTransferItem whose mode, status, image and error text are changed here and then redrawn one
 * cell at a time. A download runs on a ProgressWorker that stays in mlistDownloadThread until its
 * completion handler removes it, and that handler turns the job's result into the row's final
 * state. mIsLockMap switches both deletion and completion between two behaviours: one tracks
 * pendingNames, the other works through the item's own local-file methods.
 */
using System;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;

namespace JallaDex.UI
{
	/// <summary>
	/// Control that shows a list of available files and allow download them if it is needed
	/// </summary>
    public partial class ucDownloadFileFromServer : UserControl
	{
		#region Переводимые строки
		/// <summary>
		/// These are public translatable texts. The first four fill the status column, strDelete is
		/// the delete dialog's caption, and the last two start its question, chosen by whether the
		/// row's owner is 0.
		/// </summary>
		[AGInterfaces.TranslatableAttribute]
		public string strNoFile = "Файл отсутствует";
		[AGInterfaces.TranslatableAttribute]
		public string strOkFile = "Есть актуальный файл";
		[AGInterfaces.TranslatableAttribute]
		public string strNewFile = "Есть обновление";
		[AGInterfaces.TranslatableAttribute]
		public string strRestartRequired = "Требуется перезапуск";
		[AGInterfaces.TranslatableAttribute]
		public string strDelete = "Удаление";
		[AGInterfaces.TranslatableAttribute]
		public string strWantDeleteMap = "Хотите удалить карту?";
		[AGInterfaces.TranslatableAttribute]
		public string strWantDeleteAddressBase = "Хотите удалить блокировку AddressBase?";
		#endregion

		#region Переменные
		#region Внутренние переменные
		/// <summary>
		/// Базовый адрес
		/// </summary>
		internal string BaseAddress = string.Empty;
		/// <summary>
		/// Используемый каркас AutoGRAPH
		/// </summary>
		internal AGInterfaces.UI.IAutoGRAPHShell Shell;
		#endregion

		#region Служебные поля
		/// <summary>
		/// Set only by Configure. When true, deletion removes the files in pendingNames, and a
		/// successful download sets Actual and stores the returned names. When false, deletion goes
		/// through the item's own methods and success sets RestartRequired.
		/// </summary>
		private bool mIsLockMap;
		/// <summary>
		/// Passed as the third argument of every DownloadJob.
		/// </summary>
		private int mTimeout;
		/// <summary>
		/// Изображение для обозначения состояния "Ожидание".
		/// </summary>
		private Image mWaitImage;
		/// <summary>
		/// Изображение для обозначения состояния "В процессе".
		/// </summary>
		private Image mInProcessImage;
		/// <summary>
		/// Изображение для обозначения состояния "Успешное завершение".
		/// </summary>
		private Image mOkImage;
		/// <summary>
		/// Изображение для обозначения состояния "С ошибкой".
		/// </summary>
		private Image mRedImage;
		/// <summary>
		/// Список идущих фоновых процессов
		/// </summary>
		private List<ProgressWorker> mlistDownloadThread;
		/// <summary>
		/// Цвет кнопок для файлов без ошибок
		/// </summary>
		private SolidBrush mEmptySB;
		/// <summary>
		/// Заголовок для Web-запроса об информации о файлах
		/// </summary>
		private const string cUserAgentString = @"Mozilla/5.0 (compatible; MSIE 9.0; Windows NT 6.1; Trident/5.0)";
		/// <summary>
		/// Цвет для текста для Файл отсутствует (выделенная строка)
		/// </summary>
		private Color mChosenRowErrColor;
		/// <summary>
		/// Цвет для текста для Файл отсутствует (обычная строка)
		/// </summary>
		private Color mUnchosenRowErrColor;
		/// <summary>
		/// Цвет для текста для Есть актуальный файл (выделенная строка)
		/// </summary>
		private Color mChosenRowOkColor;
		/// <summary>
		/// Цвет для текста для Есть актуальный файл (обычная строка)
		/// </summary>
		private Color mUnchosenRowOkColor;
		/// <summary>
		/// Цвет для текста для Есть обновление (выделенная строка)
		/// </summary>
		private Color mChosenRowNewColor;
		/// <summary>
		/// Цвет для текста для Есть обновление (обычная строка)
		/// </summary>
		private Color mUnchosenRowNewColor;
		/// <summary>
		/// Таймаут на фоновую обработку
		/// </summary>
		private const int cTimeOutBackground = 10;
		#endregion

		#region Элементы управления
		private System.ComponentModel.IContainer components;
		private GridControl gridControl1;
		private GridView gridView1;
		private GridColumn colDownload;
		private RepositoryItemButtonEdit repositoryItemButtonEdit1;
		private GridColumn colSize;
		private GridColumn colDate;
		private GridColumn colProgress;
		private RepositoryItemProgressBar repositoryItemProgressBar1;
		private GridColumn colImageStatus;
		/// <summary>
		/// Swapped into the download column while a row is downloading. It shares the download
		/// click handler, so the same column both starts and cancels.
		/// </summary>
		private RepositoryItemButtonEdit repositoryItemButtonEditCancel;
		private ToolTipController toolTipController1;
		private GridColumn colStatus;
		private GridColumn colManage;
		private RepositoryItemButtonEdit repositoryItemButtonEditDelete;
		/// <summary>
		/// Shown in the manage column whenever deleting is not allowed; no click handler is
		/// attached to it.
		/// </summary>
		private RepositoryItemButtonEdit repositoryItemButtonEditDeleteDisabled;
		#endregion
		#endregion

		/// <summary>
		/// Обработка смены оформления
		/// </summary>
		private void LookAndFeel_StyleChanged(object sender, EventArgs e)
		{
			// The colours are cached in fields, so they must be recomputed on a skin change or the
			// status text keeps the old palette.
			UpdateColors();
		}

		/// <summary>
		/// Процедура обработки прорисовки ячейки.
		/// </summary>
		void gridView1_RowCellCustomDrawBin(object sender, RowCellCustomDrawEventArgs e)
		{
			// Only the status column is customised. Other cells draw with their defaults, and a
			// status matching none of the cases keeps its bound text.
			GridColumn column = e.Column;
			#region Column colStatus
			if (column == colStatus)
			{
				FileTransferItem info = gridView1.GetRow(e.RowHandle) as FileTransferItem;
				if (info != null)
				{
					// The highlight palette is used only when the row is selected and focus is on
					// this column, so a selected row focused elsewhere uses the plain colours.
					bool selected = (gridView1.IsRowSelected(e.RowHandle) && gridView1.FocusedColumn == colStatus);
					switch (info.status)
					{
						case Stage.NoFile:
							e.DisplayText = strNoFile;
							e.Appearance.ForeColor = selected ? mChosenRowErrColor : mUnchosenRowErrColor;
							return;
						case Stage.Actual:
							e.DisplayText = strOkFile;
							e.Appearance.ForeColor = selected ? mChosenRowOkColor : mUnchosenRowOkColor;
							return;
						case Stage.HasUpdate:
							e.DisplayText = strNewFile;
							e.Appearance.ForeColor = selected ? mChosenRowNewColor : mUnchosenRowNewColor;
							return;
						case Stage.RestartRequired:
							e.DisplayText = strRestartRequired;
							e.Appearance.ForeColor = selected ? mChosenRowOkColor : mUnchosenRowOkColor;
							return;
						// InUse reuses the restart-required text but draws it in the error colour,
						// which tells it apart from RestartRequired.
						case Stage.InUse:
							e.DisplayText = strRestartRequired;
							e.Appearance.ForeColor = selected ? mChosenRowErrColor : mUnchosenRowErrColor;
							return;
					}
				}
			}
			#endregion
		}

		/// <summary>
		/// Процедура выбора редактора для ячейки
		/// </summary>
		void gridView1_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
		{
			#region Column colDownload
			// The grid asks for an editor per row each time, so changing info.mode and refreshing
			// the cell is enough to swap the buttons.
			if (e.Column == colDownload)
			{
				FileTransferItem info = gridView1.GetRow(e.RowHandle) as FileTransferItem;
				if (info != null)
					e.RepositoryItem = info.mode != SegmentKind.Downloading ? repositoryItemButtonEdit1 : repositoryItemButtonEditCancel;
			}
			#endregion
			else
				#region Column colManage
				if (e.Column == colManage)
				{
					FileTransferItem info = gridView1.GetRow(e.RowHandle) as FileTransferItem;
					if (info != null)
					{
						// The active delete button appears only when the row is not downloading
						// and IsInProgress returns true; every other case gets the button with no
						// handler.
						if (info.mode != SegmentKind.Downloading)
							e.RepositoryItem = info.IsInProgress() ? repositoryItemButtonEditDelete : repositoryItemButtonEditDeleteDisabled;
						else
							e.RepositoryItem = repositoryItemButtonEditDeleteDisabled;
					}
				}
			#endregion
		}

		/// <summary>
		/// Обработка нажатия на кнопку Скачать
		/// </summary>
		void buttonEdit1_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			// Both the download and cancel editors route here. Only the first button reacts, and
			// DownloadFile uses the row's mode to decide whether to start or cancel.
			FileTransferItem info = gridView1.GetFocusedRow() as FileTransferItem;
			if (e.Button.Index == 0)
			{
				DownloadFile(info);
			}
		}

		/// <summary>
		/// Обработка нажатия на кнопку Удалить
		/// </summary>
		void buttonEdit2_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			FileTransferItem info = gridView1.GetFocusedRow() as FileTransferItem;
			// There are two deletion paths, chosen by mIsLockMap as set in Configure.
			if (mIsLockMap)
			{
				if (info == null || !info.IsInProgress() || !info.HasPendingNames())
					return;
				// The question joins the owner-dependent prompt, a resource separator, the file
				// names with another resource string between them, and a closing resource string.
				// For "a.map" and "b.map" that gives prompt, separator, "a.map", joiner, "b.map",
				// closing.
				string question = info.owner == 0 ? strWantDeleteMap : strWantDeleteAddressBase;
				question += ResourceStringTable.GetString(2685);
				for (int i = 0; i < info.pendingNames.Length; i++)
				{
					if (i > 0)
						question += ResourceStringTable.GetString(2687);
					question += Path.GetFileName(info.pendingNames[i]);
				}
				question += ResourceStringTable.GetString(2680);
				if (DevExpress.XtraEditors.XtraMessageBox.Show(this, question, strDelete, MessageBoxButtons.YesNo,
					MessageBoxIcon.Question) != DialogResult.Yes)
					return;
				// The row is reset to an empty waiting state before any file is touched. A failure
				// below therefore leaves status NoFile with mode Error and the exception text as
				// its tooltip.
				info.status = Stage.NoFile;
				info.imageStatus = mWaitImage;
				info.errorMessage = string.Empty;
				info.Progress = 0;
				info.mode = SegmentKind.Waiting;
				UpdateProgress(info);
				UpdateImageStatus(info);
				UpdateCheckStatus(info);
				UpdateDeleteStatus(info);
				// Rows with owner 0 are also registered in the shell's map settings, so each name
				// is removed from there before the files are deleted.
				if (info.owner == 0)
				{
					foreach (string fileName in info.pendingNames)
						ucModuleCommonVecMaps.RemoveMapFromSettings(Shell, fileName);
				}
				// One try covers the whole loop, so the first failing delete stops it and any
				// later names stay on disk.
				try
				{
					foreach (string fileName in info.pendingNames)
						File.Delete(fileName);
				}
				catch (Exception ex)
				{
					info.errorMessage = ex.Message;
					info.mode = SegmentKind.Error;
					info.imageStatus = mRedImage;
					UpdateImageStatus(info);
				}
			}
			else
			{
				// Without lock mode only IsInProgress gates the delete; pending names are not
				// required here.
				if (info == null || !info.IsInProgress())
					return;
				string strWantDelete = info.owner == 0 ? strWantDeleteMap : strWantDeleteAddressBase;
				// For a Name of "city.map" the prompt ends with a new line followed by "city?".
				strWantDelete += string.Format("\n{0}?", Path.GetFileNameWithoutExtension(info.Name));
				if (DevExpress.XtraEditors.XtraMessageBox.Show(this, strWantDelete, strDelete, MessageBoxButtons.YesNo,
					MessageBoxIcon.Question) != DialogResult.Yes)
					return;
				// A row that has pending names becomes InUse rather than NoFile, and
				// CreateLocalFiles runs for it before the metadata and the file are deleted.
				info.status = info.HasPendingNames() ? Stage.InUse : Stage.NoFile;
				info.imageStatus = mWaitImage;
				info.errorMessage = string.Empty;
				info.Progress = 0;
				info.mode = SegmentKind.Waiting;
				UpdateProgress(info);
				UpdateImageStatus(info);
				UpdateCheckStatus(info);
				UpdateDeleteStatus(info);
				try
				{
					if (info.HasPendingNames())
						info.CreateLocalFiles(BaseAddress);
					info.DeleteMetadataFile(BaseAddress);
					info.DeleteFileIfExists(BaseAddress);
				}
				catch (Exception ex)
				{
					// Failures are handled as in the lock path: the status set above stays, the
					// mode becomes Error, and the message feeds the tooltip.
					info.errorMessage = ex.Message;
					info.mode = SegmentKind.Error;
					info.imageStatus = mRedImage;
					UpdateImageStatus(info);
				}
			}
		}

		/// <summary>
		/// Показ подсказки с текстом ошибки для файла
		/// </summary>
		void toolTipController1_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
		{
			// A tooltip appears only over the image status column of a row that carries an error
			// message.
			if (e.SelectedControl != gridControl1)
				return;
			ToolTipControlInfo toolTipInfo = null;
			GridView view = gridControl1.GetViewAt(e.ControlMousePosition) as GridView;
			if (view != null)
			{
				GridHitInfo hitInfo = view.CalcHitInfo(e.ControlMousePosition);
				if (hitInfo.Column == colImageStatus)
				{
					FileTransferItem info = view.GetRow(hitInfo.RowHandle) as FileTransferItem;
					// The tooltip key joins the hit-test kind and the row handle. Moving to
					// another row's image therefore counts as a new object, and the text is
					// refreshed.
					if (info != null && !string.IsNullOrEmpty(info.errorMessage))
						toolTipInfo = new ToolTipControlInfo(hitInfo.HitTest.ToString() + hitInfo.RowHandle.ToString(), info.errorMessage);
				}
			}
			if (toolTipInfo != null)
				e.Info = toolTipInfo;
		}

		/// <summary>
		/// Расчёт цветов текста по текущему оформлению
		/// </summary>
		private void UpdateColors()
		{
			// The base text colour is the grid row colour when that is white, and the skin's
			// window text otherwise. Selected rows start from the highlight text colour.
			Skin skin = CommonSkins.GetSkin(gridControl1.LookAndFeel);
			Color foreColor = GridSkins.GetSkin(gridControl1.LookAndFeel)[GridSkins.SkinGridRow].Color.ForeColor;
			if (foreColor != Color.White)
				foreColor = skin.Colors[CommonColors.WindowText];
			Color selectedColor = skin.Colors[CommonColors.HighlightText];
			Color disabledColor = skin.Colors[CommonColors.DisabledText];
			// Each status colour blends one of these bases with a fixed hue (disabled text, green
			// or red), always using the same value 10.
			mChosenRowErrColor = AGInterfaces.Extenders.ColorExtenders.mixedColor(selectedColor, disabledColor, 10);
			mUnchosenRowErrColor = AGInterfaces.Extenders.ColorExtenders.mixedColor(foreColor, disabledColor, 10);
			mChosenRowOkColor = AGInterfaces.Extenders.ColorExtenders.mixedColor(selectedColor, Color.Green, 10);
			mUnchosenRowOkColor = AGInterfaces.Extenders.ColorExtenders.mixedColor(foreColor, Color.Green, 10);
			mChosenRowNewColor = AGInterfaces.Extenders.ColorExtenders.mixedColor(selectedColor, Color.Red, 10);
			mUnchosenRowNewColor = AGInterfaces.Extenders.ColorExtenders.mixedColor(foreColor, Color.Red, 10);
		}

		/// <summary>
		/// Запуск или отмена загрузки файла
		/// </summary>
		private void DownloadFile(FileTransferItem info)
		{
			// A second click on a downloading row only asks its worker to cancel;
			// worker_RunWorkerCompleted resets the row later.
			if (info.mode == SegmentKind.Downloading)
			{
				info.node.RequestCancel();
				return;
			}
			info.Progress = 0;
			info.errorMessage = string.Empty;
			info.imageStatus = mInProcessImage;
			UpdateProgress(info);
			UpdateImageStatus(info);
			// The mode must be Downloading before the download and manage cells refresh. The
			// editor choice reads it, so the cells then show the cancel button and the disabled
			// delete.
			info.mode = SegmentKind.Downloading;
			UpdateDownloadStatus(info);
			UpdateDeleteStatus(info);
			StartDownload(info);
		}

		/// <summary>
		/// Создание фонового процесса для обработки данных
		/// </summary>
		private bool StartDownload(FileTransferItem info)
		{
			// The worker is linked both ways: info.node is used for cancelling, and JobContext
			// lets the completion handler find the row again.
			ProgressWorker mWorkerThread = new ProgressWorker();
			info.node = mWorkerThread;
			mWorkerThread.JobContext = info;
			mWorkerThread.WorkerSupportsCancellation = true;
			mWorkerThread.DoWork += new DoWorkEventHandler(worker_DoWork);
			mWorkerThread.ProgressChanged += new ProgressChangedEventHandler(worker_ProgressChanged);
			mWorkerThread.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
			// The worker is added before it starts, so HasNoWorkers is false for the whole run;
			// worker_RunWorkerCompleted removes it.
			mlistDownloadThread.Add(mWorkerThread);
			// The job carries the row, the base address, mTimeout and the lock-mode flag, in the
			// order of the DownloadJob parameters. The method returns true in every case.
			mWorkerThread.StartWork(new DownloadJob(info, BaseAddress, mTimeout, mIsLockMap), 0);
			return true;
		}

		/// <summary>
		/// Обработка завершения фонового процесса
		/// </summary>
		void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			FileTransferItem info;
			ProgressWorker worker = sender as ProgressWorker;
			// The worker is removed first, so it leaves the list whatever happens below.
			mlistDownloadThread.Remove(worker);
			info = worker.JobContext as FileTransferItem;
			info.node = null;
			// A cancelled job resets the row to waiting, with no error and zero progress,
			// regardless of any result it produced.
			if (worker.CancellationRequested)
			{
				info.mode = SegmentKind.Cancelled;
				info.imageStatus = mWaitImage;
				info.errorMessage = string.Empty;
				info.Progress = 0;
				UpdateProgress(info);
			}
			else
			{
				ImportRequest result = e.Result as ImportRequest;
				// The result's TargetPath doubles as the error text. Empty means success; anything
				// else is shown in the tooltip and marks the row Error.
				info.errorMessage = result.TargetPath;
				if (string.IsNullOrEmpty(result.TargetPath))
				{
					info.mode = SegmentKind.Completed;
					info.imageStatus = mOkImage;
					if (mIsLockMap)
					{
						// The status cell is redrawn only when SetStatus returns true. In lock
						// mode the returned SelectedNames become the row's pendingNames, which the
						// lock-mode delete path requires.
						if (info.SetStatus(Stage.Actual))
							UpdateCheckStatus(info);
						info.pendingNames = result.SelectedNames;
					}
					else
						if (info.SetStatus(Stage.RestartRequired))
							UpdateCheckStatus(info);
					// New maps go into the shell settings only when at least one name came back
					// and Session is 0.
					if (result.SelectedNames != null)
						if (result.SelectedNames.Length != 0)
							if (result.Session == 0)
								ucModuleCommonVecMaps.AddMapsToSettings(Shell, result.SelectedNames);
				}
				else
				{
					info.mode = SegmentKind.Error;
					info.imageStatus = mRedImage;
				}
			}
			// These refreshes run on every path, so the image, download and manage cells match the
			// final mode.
			UpdateImageStatus(info);
			UpdateDownloadStatus(info);
			UpdateDeleteStatus(info);
		}

		/// <summary>
		/// Функция обновления ячейки строки конкретного файла
		/// </summary>
		private void UpdateProgress(FileTransferItem[] items, GridView gridView, FileTransferItem info, GridColumn gridColumn)
		{
			// Finds the item's index in the bound array and turns it into a row handle, so only
			// one cell redraws even when the view is sorted or filtered. The DataSource must be a
			// FileTransferItem array, as BindResults sets it; any other type makes the callers'
			// cast throw.
			gridView.RefreshRowCell(gridView.GetRowHandle(Array.IndexOf(items, info)), gridColumn);
		}
		/// <summary>
		/// Функция обработки состояния файла карты - Изображение состояния
		/// </summary>
		private void UpdateImageStatus(FileTransferItem info)
		{
			if (info == null)
				return;
			UpdateProgress((FileTransferItem[])gridControl1.DataSource, gridView1, info, colImageStatus);
		}
		/// <summary>
		/// Функция обработки состояния файла карты - Дата
		/// </summary>
		private void UpdateDateStatus(FileTransferItem info)
		{
			if (info == null)
				return;
			UpdateProgress((FileTransferItem[])gridControl1.DataSource, gridView1, info, colDate);
		}
		/// <summary>
		/// Функция обработки состояния файла карты - На актуальность
		/// </summary>
		private void UpdateCheckStatus(FileTransferItem info)
		{
			if (info == null)
				return;
			UpdateProgress((FileTransferItem[])gridControl1.DataSource, gridView1, info, colStatus);
		}
		/// <summary>
		/// Функция обработки состояния файла карты - Удаляется
		/// </summary>
		private void UpdateDeleteStatus(FileTransferItem info)
		{
			if (info == null)
				return;
			// Any open button editor is closed first, so the cell is rebuilt with the editor
			// gridView1_CustomRowCellEdit picks for the new mode.
			gridView1.CloseEditor();
			UpdateProgress((FileTransferItem[])gridControl1.DataSource, gridView1, info, colManage);
		}
		/// <summary>
		/// Функция обновления информации о ходе загрузки конкретного файла
		/// </summary>
		private void UpdateProgress(FileTransferItem info)
		{
			if (info == null)
				return;
			UpdateProgress((FileTransferItem[])gridControl1.DataSource, gridView1, info, colProgress);
		}
		/// <summary>
		/// Функция обработки состояния файла карты - Качается
		/// </summary>
		private void UpdateDownloadStatus(FileTransferItem info)
		{
			if (info == null)
				return;
			// The editor is closed first for the same reason as in UpdateDeleteStatus.
			gridView1.CloseEditor();
			UpdateProgress((FileTransferItem[])gridControl1.DataSource, gridView1, info, colDownload);
		}

		#region Отзывы и службы
		/// <summary>
		/// Создание WebRequest
		/// </summary>
		private HttpWebRequest CreateWebRequest(string URL)
		{
			HttpWebRequest result;
			try
			{
				// The shell's proxy provider is tried first. If it throws, the message is traced
				// and creation falls back to a plain WebRequest.
				result = Shell.ProxyProvider.CreateWebRequest(AGInterfaces.ProxyTarget.Server1,	URL);
			}
			catch (Exception ex)
			{
				result = null;
				System.Diagnostics.Trace.WriteLine("Не работает ProxyProvider: " + ex.Message);
			}
			// A null from the provider also leads to the fallback. The cast yields null when the
			// URL does not produce an HttpWebRequest.
			if (result == null)
				return WebRequest.Create(URL) as HttpWebRequest;
			return result;
		}
		#endregion

		// Written from its members' use (no file held it): the designer's controls, the list of running downloads, the
		// status colours from the look and feel and their update when it changes.
		public ucDownloadFileFromServer()
		{
			// The grid must exist before UpdateColors reads its skin, and the list must exist
			// before any download can start.
			InitializeComponent();
			mlistDownloadThread = new List<ProgressWorker>();
			UpdateColors();
			// Subscribing after the first UpdateColors keeps the colours in step with later skin
			// changes.
			gridControl1.LookAndFeel.StyleChanged += LookAndFeel_StyleChanged;
		}

		/// <summary>
		/// Процедура настройки базового адреса, режима и изображений состояний
		/// </summary>
		internal void Configure(string baseAddress, bool isLockMap)
		{
			// The mode and address are replaced on every call, but each status image is made once
			// and then reused.
			mIsLockMap = isLockMap;
			BaseAddress = baseAddress;
			Image image = JallaDex.UI.Properties.Resources.BitmapIcon11;
			// Each image is a new Bitmap copied from the resource while that resource is locked,
			// so Dispose frees only these copies.
			lock (image)
				if (mWaitImage == null)
					mWaitImage = new Bitmap(image);
			image = JallaDex.UI.Properties.Resources.BitmapIcon10;
			lock (image)
				if (mInProcessImage == null)
					mInProcessImage = new Bitmap(image);
			image = JallaDex.UI.Properties.Resources.BitmapIcon38;
			lock (image)
				if (mOkImage == null)
					mOkImage = new Bitmap(image);
			image = JallaDex.UI.Properties.Resources.BitmapIcon23;
			lock (image)
				if (mRedImage == null)
					mRedImage = new Bitmap(image);
		}

		/// <summary>
		/// Процедура отображения списка файлов
		/// </summary>
		internal void BindResults(ImportRequest result)
		{
			// Every file starts with the wait image. A null Files array skips this step and is
			// bound as it is.
			FileTransferItem[] files = result.Files;
			if (files != null)
			{
				for (int i = 0; i < result.Files.Length; i++)
					result.Files[i].imageStatus = mWaitImage;
			}
			// The caption shows TargetPath and is hidden when that is null or empty.
			gridView1.ViewCaption = result.TargetPath;
			gridView1.OptionsView.ShowViewCaption = !string.IsNullOrEmpty(result.TargetPath);
			gridControl1.DataSource = result.Files;
		}

		/// <summary>
		/// Процедура остановки всех фоновых загрузок
		/// </summary>
		internal void CancelWorkers()
		{
			// The completion handler is detached before cancelling, so cancelled workers neither
			// update rows nor remove themselves from the list.
			for (int i = 0; i < mlistDownloadThread.Count; i++)
			{
				ProgressWorker worker = mlistDownloadThread[i];
				if (worker != null)
				{
					worker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
					worker.RequestCancel();
				}
			}
			// The list is cleared at once, so HasNoWorkers returns true right after this call.
			mlistDownloadThread.Clear();
		}

		/// <summary>
		/// Проверка, что фоновых загрузок нет
		/// </summary>
		internal bool HasNoWorkers()
		{
			return mlistDownloadThread.Count == 0;
		}

		/// <summary>
		/// Besides the designer components, this disposes the four status bitmaps made in
		/// Configure. Each is checked for null because Configure may never have run.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
				if (mWaitImage != null)
					mWaitImage.Dispose();
				if (mInProcessImage != null)
					mInProcessImage.Dispose();
				if (mOkImage != null)
					mOkImage.Dispose();
				if (mRedImage != null)
					mRedImage.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the designer layout: seven columns in a fixed order, the download and cancel
		/// editors wired to buttonEdit1_ButtonClick, and the delete editor to
		/// buttonEdit2_ButtonClick. Custom drawing and editor choice are hooked on gridView1, and
		/// the tooltip controller is attached to the grid. Names and captions come from
		/// ResourceStringTable.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions2 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject5 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject6 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject7 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject8 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions3 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject9 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject10 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject11 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject12 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions4 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject13 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject14 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject15 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject16 = new DevExpress.Utils.SerializableAppearanceObject();
			this.gridControl1 = new DevExpress.XtraGrid.GridControl();
			this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colDownload = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
			this.colStatus = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colSize = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colProgress = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemProgressBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
			this.colImageStatus = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colManage = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemButtonEditDelete = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
			this.repositoryItemButtonEditCancel = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
			this.repositoryItemButtonEditDeleteDisabled = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
			this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditDelete)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditCancel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditDeleteDisabled)).BeginInit();
			this.SuspendLayout();
			// 
			// gridControl1
			// 
			this.gridControl1.Cursor = System.Windows.Forms.Cursors.Default;
			this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridControl1.Location = new System.Drawing.Point(0, 0);
			this.gridControl1.MainView = this.gridView1;
			this.gridControl1.Name = ResourceStringTable.GetString(5290);
			this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.repositoryItemButtonEdit1,
			this.repositoryItemProgressBar1,
			this.repositoryItemButtonEditCancel,
			this.repositoryItemButtonEditDelete,
			this.repositoryItemButtonEditDeleteDisabled});
			this.gridControl1.Size = new System.Drawing.Size(553, 390);
			this.gridControl1.TabIndex = 1;
			this.gridControl1.ToolTipController = this.toolTipController1;
			this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gridView1});
			// 
			// gridView1
			// 
			this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.colDownload,
			this.colStatus,
			this.colDate,
			this.colSize,
			this.colProgress,
			this.colImageStatus,
			this.colManage});
			this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
			this.gridView1.GridControl = this.gridControl1;
			this.gridView1.Name = ResourceStringTable.GetString(5304);
			this.gridView1.OptionsCustomization.AllowColumnMoving = false;
			this.gridView1.OptionsCustomization.AllowQuickHideColumns = false;
			this.gridView1.OptionsFind.AlwaysVisible = true;
			this.gridView1.OptionsNavigation.UseTabKey = false;
			this.gridView1.OptionsView.ShowGroupPanel = false;
			this.gridView1.OptionsView.ShowIndicator = false;
			this.gridView1.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridView1_RowCellCustomDrawBin);
			this.gridView1.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.gridView1_CustomRowCellEdit);
			// 
			// colDownload
			// 
			this.colDownload.Caption = ResourceStringTable.GetString(5342);
			this.colDownload.ColumnEdit = this.repositoryItemButtonEdit1;
			this.colDownload.FieldName = ResourceStringTable.GetString(5342);
			this.colDownload.Name = ResourceStringTable.GetString(5349);
			this.colDownload.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
			this.colDownload.ToolTip = ResourceStringTable.GetString(5342);
			this.colDownload.Visible = true;
			this.colDownload.VisibleIndex = 0;
			this.colDownload.Width = 71;
			// 
			// repositoryItemButtonEdit1
			// 
			this.repositoryItemButtonEdit1.AutoHeight = false;
			editorButtonImageOptions1.Image = JallaDex.UI.Properties.Resources.BitmapIcon17;
			this.repositoryItemButtonEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, "", null, null, DevExpress.Utils.ToolTipAnchor.Default)});
			this.repositoryItemButtonEdit1.Name = ResourceStringTable.GetString(2940);
			this.repositoryItemButtonEdit1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			this.repositoryItemButtonEdit1.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEdit1_ButtonClick);
			// 
			// colStatus
			// 
			this.colStatus.AppearanceCell.Options.UseTextOptions = true;
			this.colStatus.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.colStatus.Caption = ResourceStringTable.GetString(3065);
			this.colStatus.FieldName = ResourceStringTable.GetString(2885);
			this.colStatus.Name = ResourceStringTable.GetString(2882);
			this.colStatus.OptionsColumn.AllowEdit = false;
			this.colStatus.OptionsColumn.FixedWidth = true;
			this.colStatus.OptionsColumn.ReadOnly = true;
			this.colStatus.OptionsFilter.AllowAutoFilter = false;
			this.colStatus.OptionsFilter.AllowFilter = false;
			this.colStatus.ToolTip = ResourceStringTable.GetString(3065);
			this.colStatus.Visible = true;
			this.colStatus.VisibleIndex = 1;
			this.colStatus.Width = 125;
			// 
			// colDate
			// 
			this.colDate.AppearanceCell.Options.UseTextOptions = true;
			this.colDate.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.colDate.Caption = ResourceStringTable.GetString(5250);
			this.colDate.DisplayFormat.FormatString = ResourceStringTable.GetString(5257);
			this.colDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.colDate.FieldName = ResourceStringTable.GetString(5266);
			this.colDate.Name = ResourceStringTable.GetString(5279);
			this.colDate.OptionsColumn.AllowEdit = false;
			this.colDate.OptionsColumn.FixedWidth = true;
			this.colDate.OptionsColumn.ReadOnly = true;
			this.colDate.OptionsFilter.AllowAutoFilter = false;
			this.colDate.OptionsFilter.AllowFilter = false;
			this.colDate.ToolTip = ResourceStringTable.GetString(5250);
			this.colDate.Visible = true;
			this.colDate.VisibleIndex = 2;
			this.colDate.Width = 113;
			// 
			// colSize
			// 
			this.colSize.AppearanceCell.Options.UseTextOptions = true;
			this.colSize.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.colSize.Caption = ResourceStringTable.GetString(3037);
			this.colSize.DisplayFormat.FormatString = ResourceStringTable.GetString(3054);
			this.colSize.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.colSize.FieldName = ResourceStringTable.GetString(3051);
			this.colSize.Name = ResourceStringTable.GetString(3056);
			this.colSize.OptionsColumn.AllowEdit = false;
			this.colSize.OptionsColumn.FixedWidth = true;
			this.colSize.OptionsColumn.ReadOnly = true;
			this.colSize.OptionsFilter.AllowAutoFilter = false;
			this.colSize.OptionsFilter.AllowFilter = false;
			this.colSize.ToolTip = ResourceStringTable.GetString(3037);
			this.colSize.Visible = true;
			this.colSize.VisibleIndex = 3;
			this.colSize.Width = 80;
			// 
			// colProgress
			// 
			this.colProgress.Caption = ResourceStringTable.GetString(3047);
			this.colProgress.ColumnEdit = this.repositoryItemProgressBar1;
			this.colProgress.FieldName = ResourceStringTable.GetString(3047);
			this.colProgress.Name = ResourceStringTable.GetString(5358);
			this.colProgress.OptionsColumn.AllowEdit = false;
			this.colProgress.OptionsColumn.FixedWidth = true;
			this.colProgress.OptionsColumn.ReadOnly = true;
			this.colProgress.OptionsFilter.AllowAutoFilter = false;
			this.colProgress.OptionsFilter.AllowFilter = false;
			this.colProgress.ToolTip = ResourceStringTable.GetString(3047);
			this.colProgress.Visible = true;
			this.colProgress.VisibleIndex = 4;
			this.colProgress.Width = 114;
			// 
			// repositoryItemProgressBar1
			// 
			this.repositoryItemProgressBar1.Name = ResourceStringTable.GetString(2838);
			// 
			// colImageStatus
			// 
			this.colImageStatus.FieldName = ResourceStringTable.GetString(2851);
			this.colImageStatus.Name = ResourceStringTable.GetString(2871);
			this.colImageStatus.OptionsColumn.AllowEdit = false;
			this.colImageStatus.OptionsColumn.FixedWidth = true;
			this.colImageStatus.OptionsColumn.ReadOnly = true;
			this.colImageStatus.OptionsColumn.ShowCaption = false;
			this.colImageStatus.OptionsFilter.AllowAutoFilter = false;
			this.colImageStatus.OptionsFilter.AllowFilter = false;
			this.colImageStatus.ToolTip = ResourceStringTable.GetString(3065);
			this.colImageStatus.Visible = true;
			this.colImageStatus.VisibleIndex = 5;
			this.colImageStatus.Width = 25;
			// 
			// colManage
			// 
			this.colManage.ColumnEdit = this.repositoryItemButtonEditDelete;
			this.colManage.Name = ResourceStringTable.GetString(5326);
			this.colManage.OptionsColumn.FixedWidth = true;
			this.colManage.OptionsColumn.ShowCaption = false;
			this.colManage.OptionsFilter.AllowAutoFilter = false;
			this.colManage.OptionsFilter.AllowFilter = false;
			this.colManage.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
			this.colManage.ToolTip = ResourceStringTable.GetString(5329);
			this.colManage.Visible = true;
			this.colManage.VisibleIndex = 6;
			this.colManage.Width = 25;
			// 
			// repositoryItemButtonEditDelete
			// 
			this.repositoryItemButtonEditDelete.AutoHeight = false;
			editorButtonImageOptions2.Image = JallaDex.UI.Properties.Resources.BitmapIcon14;
			this.repositoryItemButtonEditDelete.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, editorButtonImageOptions2, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject5, serializableAppearanceObject6, serializableAppearanceObject7, serializableAppearanceObject8, "", null, null, DevExpress.Utils.ToolTipAnchor.Default)});
			this.repositoryItemButtonEditDelete.Name = ResourceStringTable.GetString(2822);
			this.repositoryItemButtonEditDelete.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			this.repositoryItemButtonEditDelete.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEdit2_ButtonClick);
			// 
			// repositoryItemButtonEditCancel
			// 
			this.repositoryItemButtonEditCancel.AutoHeight = false;
			editorButtonImageOptions3.Image = JallaDex.UI.Properties.Resources.BitmapIcon15;
			this.repositoryItemButtonEditCancel.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, editorButtonImageOptions3, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject9, serializableAppearanceObject10, serializableAppearanceObject11, serializableAppearanceObject12, "", null, null, DevExpress.Utils.ToolTipAnchor.Default)});
			this.repositoryItemButtonEditCancel.Name = ResourceStringTable.GetString(5284);
			this.repositoryItemButtonEditCancel.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			this.repositoryItemButtonEditCancel.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEdit1_ButtonClick);
			// 
			// repositoryItemButtonEditDeleteDisabled
			// 
			this.repositoryItemButtonEditDeleteDisabled.AutoHeight = false;
			editorButtonImageOptions4.Image = JallaDex.UI.Properties.Resources.BitmapIcon14;
			this.repositoryItemButtonEditDeleteDisabled.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, false, true, false, editorButtonImageOptions4, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject13, serializableAppearanceObject14, serializableAppearanceObject15, serializableAppearanceObject16, "", null, null, DevExpress.Utils.ToolTipAnchor.Default)});
			this.repositoryItemButtonEditDeleteDisabled.Name = ResourceStringTable.GetString(2924);
			this.repositoryItemButtonEditDeleteDisabled.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			// 
			// toolTipController1
			// 
			this.toolTipController1.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.toolTipController1_GetActiveObjectInfo);
			// 
			// ucDownloadFileFromServer
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.gridControl1);
			this.Name = ResourceStringTable.GetString(2901);
			this.Size = new System.Drawing.Size(553, 390);
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditDelete)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditCancel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditDeleteDisabled)).EndInit();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Параметры фоновой загрузки файла
		/// </summary>
		private class DownloadJob
		{
			/// <summary>
			/// Holds what StartDownload hands to the worker: the row, BaseAddress as SourcePath,
			/// mTimeout as Attempts and mIsLockMap as Overwrite.
			/// </summary>
			internal FileTransferItem Map;
			internal string SourcePath;
			internal int Attempts;
			internal bool Overwrite;

			/// <summary>
			/// Stores its arguments unchanged and checks none of them, so a null map is kept as it
			/// is.
			/// </summary>
			internal DownloadJob(FileTransferItem map, string sourcePath, int attempts, bool overwrite)
			{
				Map = map;
				SourcePath = sourcePath;
				Attempts = attempts;
				Overwrite = overwrite;
			}
		}
	}
}
