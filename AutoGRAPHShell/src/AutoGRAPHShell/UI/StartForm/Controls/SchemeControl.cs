/*
 * Shows one server scheme with its name, the local copy's modification time and the server's, and
 * downloads that scheme on a background worker. The constructor finds the local AGScheme by GUID
 * in LocalSchemesProvider and reads the name and server time from SchemeInfo, then
 * UpdateSchemeInfo fills the labels. The buttons only raise ActionRequired; Download,
 * DownloadWithMerge and Cancel are the public entry points, and they share m_DownloadWorker and
 * m_CancellationToken. A run goes through OnDownloadWork on the UI thread, then the loader on the
 * worker thread feeding progress into the bar, then OnDownloadCompleted, which reloads the local
 * schemes and refreshes the labels. IsLoading swaps the download and cancel buttons and raises
 * IsLoadingChanged.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using AGInterfaces;
using AGInterfaces.UI;

using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.Properties;
using AutoGRAPHShell.UI.SchemesSynchronization;

using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Controls;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraLayout;
using DryIoc;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Version5.SchemeItems;

namespace AutoGRAPHShell.UI.StartForm.Controls
{
	/// <summary>
	/// Элемент управления для отображения и синхронизации с серверной настройкой
	/// </summary>
	public partial class SchemeControl : UserControl, IXtraResizableControl, ISupportLookAndFeel
	{
		/// <summary>
		/// Shown in a date label when that time is DateTime.MinValue, meaning there is no local
		/// copy or no store info.
		/// </summary>
		private const string c_EmptyLabelText = "---";

		/// <summary>
		/// May be null; after a successful download it is saved for the scheme id only when
		/// present.
		/// </summary>
		private readonly RecentConnectionInfo m_RecentConnectionInfo;
		/// <summary>
		/// Handed to the synchronizer on the worker thread as the source of the downloaded items.
		/// </summary>
		private readonly ISchemeLoader m_SchemeLoader;
		/// <summary>
		/// Refreshed with Update() after each run so AgScheme can be matched again by GUID.
		/// </summary>
		private readonly LocalSchemesProvider m_SchemesProvider;

		/// <summary>
		/// Public and Translatable; it is read in OnLoad, so any value assigned before Load is the
		/// one shown.
		/// </summary>
		[Translatable]
		public string str_DownloadScheme = Resources.FullSchemeFileName;

		[Translatable]
		public string str_Cancel = Resources.schemeabort;

		/// <summary>
		/// Cancel sets it and the loader receives it. CreateDownloader and OnDownloadCompleted
		/// reset it, so a cancel from one run never aborts the next.
		/// </summary>
		private readonly ManualResetEventSlim m_CancellationToken = new ManualResetEventSlim();
		private AGScheme m_AgScheme;
		private SchemeInfo m_SchemeInfo;
		/// <summary>
		/// The name shown in labelControl_Name: the localized store caption, or the scheme GUID as
		/// a string when there is no store info.
		/// </summary>
		private string m_SchemeName;
		/// <summary>
		/// Despite the name, this holds the local copy's Modified time in local time.
		/// m_LastModifiedDateTime holds the server store's Modified time, and MinValue means
		/// unknown.
		/// </summary>
		private DateTime m_CreateDateTime;
		private DateTime m_LastModifiedDateTime;
		private bool m_IsLoading;
		private SimpleButton m_CancelButton;
		private SimpleButton m_DownloadButton;
		private BackgroundWorkerWithToken m_DownloadWorker;
		/// <summary>
		/// Counts the nested controls the pointer is currently inside, kept by the MouseEnter and
		/// MouseLeave handlers wired in SetupMouseTrap.
		/// </summary>
		private volatile int m_MouseTrapped;
		private EventHandler m_IsLoadingChanged;
		private EventHandler<ActionRequiredEventArgs> m_ActionRequired;

		/// <summary>
		/// Происходит при изменении состояния загрузки настройки
		/// </summary>
		public event EventHandler IsLoadingChanged
		{
			// Lock-free subscribe: it reads the delegate, combines it and publishes with
			// CompareExchange only if no other thread changed the field in between; otherwise it
			// retries with the newer value. Remove works the same way.
			add { EventHandler handler; EventHandler oldHandler = m_IsLoadingChanged; do { handler = oldHandler; EventHandler newHandler = handler + value; oldHandler = System.Threading.Interlocked.CompareExchange(ref m_IsLoadingChanged, newHandler, handler); } while(handler != oldHandler); }
			remove { EventHandler handler; EventHandler oldHandler = m_IsLoadingChanged; do { handler = oldHandler; EventHandler newHandler = handler - value; oldHandler = System.Threading.Interlocked.CompareExchange(ref m_IsLoadingChanged, newHandler, handler); } while (handler != oldHandler); }
		}

		/// <summary>
		/// Raised by the two buttons with "Download" or "CancelDownload"; the subscriber decides
		/// what to do, because the buttons start nothing themselves.
		/// </summary>
		public event EventHandler<ActionRequiredEventArgs> ActionRequired
		{
			add { EventHandler<ActionRequiredEventArgs> handler; EventHandler<ActionRequiredEventArgs> oldHandler = m_ActionRequired; do { handler = oldHandler; EventHandler<ActionRequiredEventArgs> newHandler = handler + value; oldHandler = System.Threading.Interlocked.CompareExchange(ref m_ActionRequired, newHandler, handler); } while (handler != oldHandler); }
			remove { EventHandler<ActionRequiredEventArgs> handler; EventHandler<ActionRequiredEventArgs> oldHandler = m_ActionRequired; do { handler = oldHandler; EventHandler<ActionRequiredEventArgs> newHandler = handler - value; oldHandler = System.Threading.Interlocked.CompareExchange(ref m_ActionRequired, newHandler, handler); } while (handler != oldHandler); }
		}

		public AGScheme AgScheme
		{
			get { return m_AgScheme; }
			private set
			{
				m_AgScheme = value;
				// MinValue when no local copy matches, which later shows "---" and makes any known
				// server time count as newer.
				m_CreateDateTime = m_AgScheme == null ? DateTime.MinValue : m_AgScheme.Modified.ToLocalTime();
				// The setter also runs on the completion path, so the button refresh is sent to
				// the UI thread when needed.
				if (InvokeRequired)
					Invoke(new Action(UpdateSchemeVisuals));
				else
					UpdateSchemeVisuals();
			}
		}

		public SchemeInfo SchemeInfo
		{
			get { return m_SchemeInfo; }
			private set
			{
				m_SchemeInfo = value;
				// With no store info, the name falls back to the GUID string and the server time
				// to MinValue.
				var storeInfo = m_SchemeInfo.GetSchemeStoreInfo();
				if (storeInfo != null)
				{
					var caption = storeInfo.Caption;
					// The caption is localized with the ILocale resolved from the container's
					// current scope; a null caption leaves the name null and the label empty.
					m_SchemeName = caption == null ? null :
						caption.get((string)null, GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ILocale>().Locale);

					m_LastModifiedDateTime = storeInfo.Modified.ToLocalTime();
				}
				else
				{
					m_SchemeName = m_SchemeInfo.Id.ToString();
					m_LastModifiedDateTime = DateTime.MinValue;
				}
				if (InvokeRequired)
					Invoke(new Action(UpdateSchemeVisuals));
				else
					UpdateSchemeVisuals();
			}
		}

		public bool IsLoading
		{
			get { return m_IsLoading; }

			private set
			{
				// The early return makes IsLoadingChanged fire only on a real change, not on every
				// assignment.
				if (m_IsLoading == value) return;

				m_IsLoading = value;
				if (InvokeRequired)
				{
					// Invoke is synchronous, so the caller continues only after the buttons and
					// the subscribers are updated.
					Invoke(new Action(() =>
					{
						UpdateSchemeVisuals();
						OnIsLoadingChanged();
					}));
					return;
				}
				UpdateSchemeVisuals();
				OnIsLoadingChanged();
			}
		}

		public bool CanDownload
		{
			get { return !IsLoading; }
		}

		public bool CanSynchronize
		{
			// Requires no run in progress, an existing local copy and the write right.
			get { return CanDownload && AgScheme != null && CanWriteScheme; }
		}

		public bool CanWriteScheme
		{
			// True when the rights value returned by May for GetSchemeItem has the PutSchemeInfo
			// bit set.
			get { return (SchemeInfo.May(RightType.GetSchemeItem) & RightType.PutSchemeInfo) != 0; }
		}

		public int ProgressMax
		{
			get { return pb_Progress.Properties.Maximum; }

			set
			{
				if (InvokeRequired)
					Invoke(new Action(() => SetProgressMax(value)));
				else
					SetProgressMax(value);
			}
		}

		public int ProgressValue
		{
			get { return (int)pb_Progress.EditValue; }

			set
			{
				if (InvokeRequired)
					Invoke(new Action(() => SetProgressValue(value)));
				else
					SetProgressValue(value);
			}
		}

		public int MouseTrapped
		{
			get { return m_MouseTrapped; }
			set
			{
				m_MouseTrapped = value;
				// Moving between child controls raises Leave on one and Enter on the other, so the
				// count stays positive while the pointer is anywhere inside. BeginUpdate and
				// EndUpdate apply both border options in one repaint.
				if (m_MouseTrapped > 0)
				{
					lcg_InfoGroup.BeginUpdate();
					lcg_InfoGroup.AllowBorderColorBlending = true;
					lcg_InfoGroup.AppearanceGroup.Options.UseBorderColor = true;
					lcg_InfoGroup.EndUpdate();
				}
				else
				{
					lcg_InfoGroup.BeginUpdate();
					lcg_InfoGroup.AllowBorderColorBlending = false;
					lcg_InfoGroup.AppearanceGroup.Options.UseBorderColor = false;
					lcg_InfoGroup.EndUpdate();
				}
			}
		}

		#region IXtraResizableControl

		private IXtraResizableControl MainGroup
		{
			get { return lc_Root; }
		}

		public Size MinSize
		{
			get { return MainGroup.MinSize; }
		}

		public Size MaxSize
		{
			// A width of 0 leaves the width unlimited in the layout, while the height is fixed at
			// the minimum, so the control stretches only sideways.
			get { return new Size(0, MinSize.Height); }
		}

		public bool IsCaptionVisible
		{
			get { return MainGroup.IsCaptionVisible; }
		}

		public event EventHandler Changed
		{
			// Forwarded to the root layout control, so subscribers learn when its size constraints
			// change.
			add { MainGroup.Changed += value; }
			remove { MainGroup.Changed -= value; }
		}

		#endregion

		#region ISupportLookAndFeel Members

		public UserLookAndFeel LookAndFeel
		{
			get { return lc_Root.LookAndFeel; }
		}

		public bool IgnoreChildren
		{
			get { return false; }
		}

		#endregion

		/// <summary>
		/// Создает новый экземпляр класса <see cref="SchemeControl"/>.
		/// </summary>
		[Obsolete("Используй конструктор с параметрами")]
		public SchemeControl()
		{
			// Builds only the designer layout and blanks the labels; no loader, provider, scheme
			// or button handlers are assigned.
			InitializeComponent();
			if (!DesignMode)
			{
				labelControl_Name.Text = string.Empty;
				ltxt_CreateDateTime.Text = string.Empty;
				ltxt_LastModifiedDateTime.Text = string.Empty;
			}
		}

		/// <summary>
		/// Создает новый экземпляр класса <see cref="SchemeControl"/>.
		/// </summary>
		/// <param name="connectionInfo">Серверное подключение</param>
		/// <param name="schemeLoader">Поставщик данных серверной настройки</param>
		/// <param name="schemesProvider">Локальные серверные настройки</param>
		/// <param name="schemeInfo">Информация о серверной настройке</param>
		public SchemeControl(RecentConnectionInfo connectionInfo, ISchemeLoader schemeLoader,
			LocalSchemesProvider schemesProvider, SchemeInfo schemeInfo)
		{
			// The checks run before InitializeComponent, so a bad argument fails before any
			// control is created; connectionInfo alone may be null.
			if (schemeLoader == null)
				throw new ArgumentNullException("schemeLoader");
			if (schemesProvider == null)
				throw new ArgumentNullException("schemesProvider");
			if (schemeInfo == null)
				throw new ArgumentNullException("schemeInfo");

			InitializeComponent();

			UpdateStyle();
			pb_Progress.StyleController = sc_XtraUserContainer;
			SetupDownloadButton();
			m_SchemeLoader = schemeLoader;
			m_SchemesProvider = schemesProvider;
			// AgScheme is set before SchemeInfo, and UpdateSchemeInfo runs after both, because it
			// compares the two times to decide on the update icon.
			AgScheme = m_SchemesProvider.Schemes.FirstOrDefault(e => e.GUID == schemeInfo.Id);
			IsLoading = false;
			SchemeInfo = schemeInfo;
			UpdateSchemeInfo();
			m_RecentConnectionInfo = connectionInfo;
			UpdateSchemeVisuals();
		}

		#region Methods

		private void OnStyleChanged(object sender, EventArgs e)
		{
			// Takes the skin colour again whenever the style changes.
			UpdateBorderColor();
		}

		private void UpdateStyle()
		{
			// The style controllers are cleared so the UltraFlat ButtonStyle set here takes effect
			// on the buttons.
			btnDownload.StyleController = null;
			btnCancel.StyleController = null;
			btnDownload.ButtonStyle = BorderStyles.UltraFlat;
			btnCancel.ButtonStyle = BorderStyles.UltraFlat;
		}

		private void SetupDownloadButton()
		{
			m_DownloadButton = btnDownload;
			m_CancelButton = btnCancel;
			m_DownloadButton.Click += DownloadButtonClick;
			m_CancelButton.Click += CancelButtonClick;
		}

		/// <summary>
		/// Walks every descendant depth-first. It is called once, in OnLoad; calling it again would
		/// subscribe twice and count each enter twice.
		/// </summary>
		private void SetupMouseTrap(IEnumerable controls)
		{
			foreach (Control c in controls)
			{
				c.MouseEnter += OnMouseEnter;
				c.MouseLeave += OnMouseLeave;
				SetupMouseTrap(c.Controls);
			}
		}

		private void OnMouseEnter(object sender, EventArgs e)
		{
			MouseTrapped++;
		}

		private void OnMouseLeave(object sender, EventArgs e)
		{
			MouseTrapped--;
		}

		/// <summary>
		/// Обновляет информацию о схеме.
		/// </summary>
		protected void UpdateSchemeInfo()
		{
			labelControl_Name.Text = m_SchemeName;
			// Formats the time as the culture's short date ("d") followed by its long time ("T").
			ltxt_CreateDateTime.Text = m_CreateDateTime > DateTime.MinValue ?
				m_CreateDateTime.ToString("d") + " " + m_CreateDateTime.ToString("T") : c_EmptyLabelText;

			ltxt_LastModifiedDateTime.Text = m_LastModifiedDateTime > DateTime.MinValue ?
				m_LastModifiedDateTime.ToString("d") + " " + m_LastModifiedDateTime.ToString("T") : c_EmptyLabelText;

			// The icon shows only when the server time is newer than the local copy. With no local
			// copy (MinValue) and a known server time it shows; with no store info (MinValue) it
			// never does.
			lci_BtnIcon.Visibility = m_LastModifiedDateTime > m_CreateDateTime ?
				LayoutVisibility.Always : LayoutVisibility.Never;
		}

		private void UpdateSchemeVisuals()
		{
			// Exactly one of the two buttons is visible: download while idle, cancel while
			// loading.
			var canSync = CanDownload;
			btnDownload.Enabled = canSync;
			lcDownload.Visibility = CanDownload ? LayoutVisibility.Always : LayoutVisibility.Never;
			btnCancel.Enabled = IsLoading;
			lcCancel.Visibility = IsLoading ? LayoutVisibility.Always : LayoutVisibility.Never;
		}

		private void SetProgressMax(int value)
		{
			pb_Progress.Properties.Maximum = value;
		}

		private void SetProgressValue(int value)
		{
			pb_Progress.Position = value;
		}

		/// <summary>
		/// Обновляет цвет рамки по текущему скину.
		/// </summary>
		private void UpdateBorderColor()
		{
			// Takes the current skin's WindowText colour; it is visible only while MouseTrapped
			// switches UseBorderColor on.
			var color = DevExpress.Skins.CommonSkins.GetSkin(lc_Root.LookAndFeel).Colors[CommonColors.WindowText];
			lcg_InfoGroup.AppearanceGroup.BorderColor = color;
		}

		/// <summary>
		/// Вызывает событие <see cref="IsLoadingChanged"/>.
		/// </summary>
		protected virtual void OnIsLoadingChanged()
		{
			// Copied to a local so a concurrent unsubscribe between the check and the call cannot
			// leave it null.
			var handler = m_IsLoadingChanged;
			if (handler == null) return;

			handler(this, EventArgs.Empty);
		}

		/// <summary>
		/// Вызывает событие <see cref="ActionRequired"/>.
		/// </summary>
		protected virtual void OnActionRequired(string action)
		{
			var handler = m_ActionRequired;
			if (handler == null) return;

			handler(this, new ActionRequiredEventArgs(action));
		}

		/// <summary>
		/// Загружает серверную настройку.
		/// </summary>
		public void Download()
		{
			// Does nothing without scheme info.
			if (m_SchemeInfo == null) return;
			// Each call builds a fresh worker and replaces m_DownloadWorker, which ReportProgress
			// then uses.
			m_DownloadWorker = CreateDownloader();
			// Added after the OnDownloadWork handler from CreateDownloader, so the multicast
			// DoWork prepares the UI first and downloads second.
			m_DownloadWorker.DoWork += DownloadSchemeItems;
			m_DownloadWorker.RunWorkerAsync();
		}

		/// <summary>
		/// Загружает серверную настройку с объединением с загруженными элементами.
		/// </summary>
		public void DownloadWithMerge()
		{
			if (m_SchemeInfo == null) return;
			m_DownloadWorker = CreateDownloader();
			m_DownloadWorker.DoWork += MergeDownloadSchemeItems;
			m_DownloadWorker.RunWorkerAsync();
		}

		/// <summary>
		/// Отменяет загрузку серверной настройки.
		/// </summary>
		public void Cancel()
		{
			m_CancellationToken.Set();
		}

		/// <summary>
		/// Создает и настраивает класс BackgroundWorker для загрузки серверной настройки.
		/// </summary>
		/// <returns>Созданный класс BackgroundWorker.</returns>
		private BackgroundWorkerWithToken CreateDownloader()
		{
			// Clears any cancel left from before, so the new run starts uncancelled.
			m_CancellationToken.Reset();
			// WorkerReportsProgress must be true, since BackgroundWorker.ReportProgress throws
			// InvalidOperationException otherwise.
			var downloader = new BackgroundWorkerWithToken { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
			downloader.DoWork += OnDownloadWork;
			downloader.RunWorkerCompleted += OnCompleted;
			downloader.ProgressChanged += OnProgressChanged;
			return downloader;
		}

		/// <summary>
		/// Подготавливает отображение к началу загрузки серверной настройки.
		/// </summary>
		private void OnDownloadWork()
		{
			// Called first inside DoWork on the worker thread. Invoke blocks until the UI is
			// prepared, so the bar is reset and IsLoading is true before the download starts.
			if (InvokeRequired)
			{
				Invoke(new Action(OnDownloadWork));
				return;
			}

			SetDataCorrectnessVisuals();
			IsLoading = true;
			ProgressValue = 0;
			pb_Progress.Properties.StartColor = SystemColors.Highlight;
			pb_Progress.Properties.EndColor = SystemColors.Highlight;
		}

		/// <summary>
		/// Обработчик события завершения загрузки серверной настройки.
		/// </summary>
		private void OnDownloadCompleted(RunWorkerCompletedEventArgs e)
		{
			IsLoading = false;
			ShowDownloadResult(e);
			// Result is read only when Error is null, because RunWorkerCompletedEventArgs.Result
			// throws when an error was recorded.
			if (e.Error == null)
			{
				// A blank result counts as success, and only then is the connection info saved
				// under the scheme id.
				if (string.IsNullOrWhiteSpace(e.Result.ToString()))
				{
					if (m_RecentConnectionInfo != null)
						SchemeServerInfoCrypt.SaveDataToFile(SchemeInfo.Id, m_RecentConnectionInfo);
				}
			}
			// Reloading the provider lets the newly written local copy be found; the AgScheme
			// setter then recomputes the local time.
			m_SchemesProvider.Update();
			AgScheme = m_SchemesProvider.Schemes.FirstOrDefault(s => s.GUID == SchemeInfo.Id);
			if (InvokeRequired)
				Invoke(new Action(() =>
				{
					UpdateSchemeInfo();
					UpdateSchemeVisuals();
				}));
			else
			{
				UpdateSchemeInfo();
				UpdateSchemeVisuals();
			}
			// Drops the finished worker and clears a cancel that may have ended this run.
			m_DownloadWorker = null;
			m_CancellationToken.Reset();
		}

		private void SetDataCorrectnessVisuals()
		{
			if (InvokeRequired)
			{
				Invoke(new Action(SetDataCorrectnessVisuals));
				return;
			}

			// Clears the error marks and hides the name editor item before a run starts.
			dxep_Status.ClearErrors();
			lci_TeSchemeName.Visibility = LayoutVisibility.Never;
		}

		/// <summary>
		/// An error turns the bar red; a warning empties it and keeps the colours set in
		/// OnDownloadWork; otherwise it turns green. It does not marshal, so it must be called on
		/// the UI thread.
		/// </summary>
		private void SetDataCorrectnessVisuals(bool hasError, bool hasWarning)
		{

			if (hasError)
			{
				pb_Progress.Properties.StartColor = Color.Red;
				pb_Progress.Properties.EndColor = Color.Red;
				return;
			}

			if (hasWarning)
			{
				ProgressValue = 0;
				return;
			}

			pb_Progress.Properties.StartColor = Color.ForestGreen;
			pb_Progress.Properties.EndColor = Color.ForestGreen;
		}

		/// <summary>
		/// Освобождает все используемые ресурсы.
		/// </summary>
		/// <param name="disposing"><c>true</c>, если управляемый ресурс должен быть удален; в противном случае <c>false</c>.</param>
		protected override void Dispose(bool disposing)
		{
			// components owns sc_XtraUserContainer and dxep_Status.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Forms designer

		/// <summary>
		/// Layout: lcg_MainGroup holds lcg_InfoGroup. That group stacks lcg_Information (name,
		/// icons, the two date labels and the download and cancel items), a five-pixel progress row
		/// and the hidden name editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.lc_Root = new DevExpress.XtraLayout.LayoutControl();
			this.pe_Icon = new DevExpress.XtraEditors.PictureEdit();
			this.pe_ScaleImage = new DevExpress.XtraEditors.PictureEdit();
			this.btnDownload = new DevExpress.XtraEditors.SimpleButton();
			this.teSchemeName = new DevExpress.XtraEditors.ButtonEdit();
			this.ltxt_LastModifiedDateTime = new DevExpress.XtraEditors.LabelControl();
			this.ltxt_CreateDateTime = new DevExpress.XtraEditors.LabelControl();
			this.pb_Progress = new DevExpress.XtraEditors.ProgressBarControl();
			this.labelControl_Name = new DevExpress.XtraEditors.LabelControl();
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.pe_ButtonsBackground = new DevExpress.XtraEditors.PictureEdit();
			this.lcg_MainGroup = new DevExpress.XtraLayout.LayoutControlGroup();
			this.lcg_InfoGroup = new DevExpress.XtraLayout.LayoutControlGroup();
			this.lci_ProgressBar = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcg_Information = new DevExpress.XtraLayout.LayoutControlGroup();
			this.lci_CreateDateTime = new DevExpress.XtraLayout.LayoutControlItem();
			this.lci_LastModifiedDateTime = new DevExpress.XtraLayout.LayoutControlItem();
			this.lci_TeSchemeName = new DevExpress.XtraLayout.LayoutControlItem();
			this.lci_LabelIcon = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcDownload = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcCancel = new DevExpress.XtraLayout.LayoutControlItem();
			this.lci_BtnIcon = new DevExpress.XtraLayout.LayoutControlItem();
			this.lci_ScaleImage = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItem9 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.lci_Status = new DevExpress.XtraLayout.LayoutControlItem();
			this.sc_XtraUserContainer = new DevExpress.XtraEditors.StyleController(this.components);
			this.dxep_Status = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
			((System.ComponentModel.ISupportInitialize)(this.lc_Root)).BeginInit();
			this.lc_Root.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pe_Icon.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pe_ScaleImage.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teSchemeName.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pb_Progress.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pe_ButtonsBackground.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcg_MainGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcg_InfoGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lci_ProgressBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcg_Information)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lci_LastModifiedDateTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lci_CreateDateTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lci_LabelIcon)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcDownload)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcCancel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lci_ScaleImage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lci_Status)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem9)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lci_BtnIcon)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lci_TeSchemeName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sc_XtraUserContainer)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dxep_Status)).BeginInit();
			this.SuspendLayout();
			// 
			// lc_Root
			// 
			this.lc_Root.AllowCustomization = false;
			this.lc_Root.AutoScroll = false;
			this.lc_Root.AutoSize = true;
			this.lc_Root.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
			this.lc_Root.BackColor = System.Drawing.Color.Transparent;
			this.lc_Root.Controls.Add(this.pe_Icon);
			this.lc_Root.Controls.Add(this.pe_ScaleImage);
			this.lc_Root.Controls.Add(this.btnDownload);
			this.lc_Root.Controls.Add(this.teSchemeName);
			this.lc_Root.Controls.Add(this.ltxt_LastModifiedDateTime);
			this.lc_Root.Controls.Add(this.ltxt_CreateDateTime);
			this.lc_Root.Controls.Add(this.pb_Progress);
			this.lc_Root.Controls.Add(this.labelControl_Name);
			this.lc_Root.Controls.Add(this.btnCancel);
			this.lc_Root.Controls.Add(this.pe_ButtonsBackground);
			this.lc_Root.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lc_Root.Location = new System.Drawing.Point(0, 0);
			this.lc_Root.MinimumSize = new System.Drawing.Size(150, 0);
			this.lc_Root.Name = "lc_MainControl";
			this.lc_Root.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(765, 17, 650, 1011);
			this.lc_Root.Root = this.lcg_MainGroup;
			this.lc_Root.Size = new System.Drawing.Size(384, 197);
			this.lc_Root.TabIndex = 7;
			this.lc_Root.Text = "layoutControl1";
			// 
			// pe_Icon
			// 
			this.pe_Icon.EditValue = AutoGRAPHShell.UI.Properties.Resources.SvgResource064;
			this.pe_Icon.Enabled = false;
			this.pe_Icon.Location = new System.Drawing.Point(96, 3);
			this.pe_Icon.Name = "pe_Icon";
			this.pe_Icon.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.pe_Icon.Properties.Appearance.Options.UseBackColor = true;
			this.pe_Icon.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pe_Icon.Properties.ReadOnly = true;
			this.pe_Icon.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
			this.pe_Icon.Properties.ShowMenu = false;
			this.pe_Icon.Properties.ShowZoomSubMenu = DevExpress.Utils.DefaultBoolean.False;
			this.pe_Icon.Properties.UseDisabledStatePainter = false;
			this.pe_Icon.Size = new System.Drawing.Size(20, 20);
			this.pe_Icon.StyleController = this.lc_Root;
			this.pe_Icon.TabIndex = 19;
			// 
			// pe_ScaleImage
			// 
			this.pe_ScaleImage.EditValue = AutoGRAPHShell.UI.Properties.Resources.SvgResource183;
			this.pe_ScaleImage.Enabled = false;
			this.pe_ScaleImage.Location = new System.Drawing.Point(3, 23);
			this.pe_ScaleImage.Margin = new System.Windows.Forms.Padding(0);
			this.pe_ScaleImage.Name = "pe_ScaleImage";
			this.pe_ScaleImage.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.pe_ScaleImage.Properties.Appearance.Options.UseBackColor = true;
			this.pe_ScaleImage.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pe_ScaleImage.Properties.ReadOnly = true;
			this.pe_ScaleImage.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
			this.pe_ScaleImage.Properties.ShowMenu = false;
			this.pe_ScaleImage.Properties.ShowZoomSubMenu = DevExpress.Utils.DefaultBoolean.False;
			this.pe_ScaleImage.Properties.UseDisabledStatePainter = false;
			this.pe_ScaleImage.Size = new System.Drawing.Size(20, 20);
			this.pe_ScaleImage.StyleController = this.lc_Root;
			this.pe_ScaleImage.TabIndex = 18;
			// 
			// btnDownload
			// 
			this.btnDownload.AutoWidthInLayoutControl = true;
			this.btnDownload.ImageOptions.SvgImage = AutoGRAPHShell.UI.Properties.Resources.SvgResource179;
			this.btnDownload.Location = new System.Drawing.Point(208, 14);
			this.btnDownload.Name = "btnDownload";
			this.btnDownload.Size = new System.Drawing.Size(91, 38);
			this.btnDownload.StyleController = this.lc_Root;
			this.btnDownload.TabIndex = 17;
			this.btnDownload.Text = "btnDownload";
			// 
			// teSchemeName
			// 
			this.teSchemeName.Location = new System.Drawing.Point(5, 70);
			this.teSchemeName.Name = "teSchemeName";
			this.teSchemeName.Properties.AllowFocused = false;
			this.teSchemeName.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.teSchemeName.Properties.Appearance.Options.UseBackColor = true;
			this.teSchemeName.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.teSchemeName.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			this.teSchemeName.Size = new System.Drawing.Size(374, 18);
			this.teSchemeName.StyleController = this.lc_Root;
			this.teSchemeName.TabIndex = 0;
			this.teSchemeName.TabStop = false;
			// 
			// ltxt_LastModifiedDateTime
			// 
			this.ltxt_LastModifiedDateTime.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
			this.ltxt_LastModifiedDateTime.Appearance.Options.UseTextOptions = true;
			this.ltxt_LastModifiedDateTime.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
			this.ltxt_LastModifiedDateTime.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			this.ltxt_LastModifiedDateTime.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.ltxt_LastModifiedDateTime.Location = new System.Drawing.Point(25, 45);
			this.ltxt_LastModifiedDateTime.Name = "ltxt_LastModifiedDateTime";
			this.ltxt_LastModifiedDateTime.Size = new System.Drawing.Size(179, 13);
			this.ltxt_LastModifiedDateTime.StyleController = this.lc_Root;
			this.ltxt_LastModifiedDateTime.TabIndex = 16;
			this.ltxt_LastModifiedDateTime.Text = "ltxt_LastModifiedDateTime";
			// 
			// ltxt_CreateDateTime
			// 
			this.ltxt_CreateDateTime.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
			this.ltxt_CreateDateTime.Appearance.Options.UseTextOptions = true;
			this.ltxt_CreateDateTime.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
			this.ltxt_CreateDateTime.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.ltxt_CreateDateTime.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			this.ltxt_CreateDateTime.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.ltxt_CreateDateTime.Location = new System.Drawing.Point(25, 25);
			this.ltxt_CreateDateTime.Name = "ltxt_CreateDateTime";
			this.ltxt_CreateDateTime.Size = new System.Drawing.Size(179, 13);
			this.ltxt_CreateDateTime.StyleController = this.lc_Root;
			this.ltxt_CreateDateTime.TabIndex = 14;
			this.ltxt_CreateDateTime.Text = "ltxt_CreateDateTime";
			// 
			// pb_Progress
			// 
			this.pb_Progress.Location = new System.Drawing.Point(3, 63);
			this.pb_Progress.Margin = new System.Windows.Forms.Padding(0);
			this.pb_Progress.MaximumSize = new System.Drawing.Size(0, 5);
			this.pb_Progress.Name = "pb_Progress";
			this.pb_Progress.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.pb_Progress.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pb_Progress.Properties.PercentView = false;
			this.pb_Progress.Properties.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Broken;
			this.pb_Progress.Size = new System.Drawing.Size(378, 5);
			this.pb_Progress.StyleController = this.lc_Root;
			this.pb_Progress.TabIndex = 9;
			// 
			// labelControl_Name
			// 
			this.labelControl_Name.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.labelControl_Name.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.labelControl_Name.Appearance.Options.UseFont = true;
			this.labelControl_Name.Appearance.Options.UseImage = true;
			this.labelControl_Name.Appearance.Options.UseImageAlign = true;
			this.labelControl_Name.Appearance.Options.UseTextOptions = true;
			this.labelControl_Name.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			this.labelControl_Name.AutoEllipsis = true;
			this.labelControl_Name.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
			this.labelControl_Name.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.RightCenter;
			this.labelControl_Name.IndentBetweenImageAndText = 5;
			this.labelControl_Name.Location = new System.Drawing.Point(5, 5);
			this.labelControl_Name.Name = "labelControl_Name";
			this.labelControl_Name.Size = new System.Drawing.Size(89, 16);
			this.labelControl_Name.StyleController = this.lc_Root;
			this.labelControl_Name.TabIndex = 6;
			this.labelControl_Name.Text = "labelControl_Name";
			// 
			// btnCancel
			// 
			this.btnCancel.AutoWidthInLayoutControl = true;
			this.btnCancel.ImageOptions.SvgImage = AutoGRAPHShell.UI.Properties.Resources.SvgResource178;
			this.btnCancel.Location = new System.Drawing.Point(303, 14);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(76, 38);
			this.btnCancel.StyleController = this.lc_Root;
			this.btnCancel.TabIndex = 17;
			this.btnCancel.Text = "btnCancel";
			// 
			// pe_ButtonsBackground
			// 
			this.pe_ButtonsBackground.EditValue = AutoGRAPHShell.UI.Properties.Resources.SvgResource190;
			this.pe_ButtonsBackground.Enabled = false;
			this.pe_ButtonsBackground.Location = new System.Drawing.Point(3, 43);
			this.pe_ButtonsBackground.Margin = new System.Windows.Forms.Padding(0);
			this.pe_ButtonsBackground.Name = "pe_ButtonsBackground";
			this.pe_ButtonsBackground.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.pe_ButtonsBackground.Properties.Appearance.Options.UseBackColor = true;
			this.pe_ButtonsBackground.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pe_ButtonsBackground.Properties.ReadOnly = true;
			this.pe_ButtonsBackground.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
			this.pe_ButtonsBackground.Properties.ShowMenu = false;
			this.pe_ButtonsBackground.Properties.ShowZoomSubMenu = DevExpress.Utils.DefaultBoolean.False;
			this.pe_ButtonsBackground.Properties.UseDisabledStatePainter = false;
			this.pe_ButtonsBackground.Size = new System.Drawing.Size(20, 20);
			this.pe_ButtonsBackground.StyleController = this.lc_Root;
			this.pe_ButtonsBackground.TabIndex = 18;
			// 
			// lcg_MainGroup
			// 
			this.lcg_MainGroup.CustomizationFormText = "layoutControlGroup1";
			this.lcg_MainGroup.GroupBordersVisible = false;
			this.lcg_MainGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcg_InfoGroup});
			this.lcg_MainGroup.Name = "Root";
			this.lcg_MainGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 1, 1);
			this.lcg_MainGroup.Size = new System.Drawing.Size(384, 197);
			this.lcg_MainGroup.Text = "Root";
			this.lcg_MainGroup.TextVisible = false;
			// 
			// lcg_InfoGroup
			// 
			this.lcg_InfoGroup.CustomizationFormText = "layoutControlGroup2";
			this.lcg_InfoGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lci_ProgressBar,
            this.lcg_Information,
            this.lci_TeSchemeName});
			this.lcg_InfoGroup.Location = new System.Drawing.Point(0, 0);
			this.lcg_InfoGroup.Name = "layoutControlGroup2";
			this.lcg_InfoGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.lcg_InfoGroup.Size = new System.Drawing.Size(384, 197);
			this.lcg_InfoGroup.Text = "layoutControlGroup2";
			this.lcg_InfoGroup.TextVisible = false;
			// 
			// lci_ProgressBar
			// 
			this.lci_ProgressBar.Control = this.pb_Progress;
			this.lci_ProgressBar.ControlAlignment = System.Drawing.ContentAlignment.TopCenter;
			this.lci_ProgressBar.CustomizationFormText = "lci_ProgressBar";
			this.lci_ProgressBar.Location = new System.Drawing.Point(0, 60);
			this.lci_ProgressBar.MaxSize = new System.Drawing.Size(0, 5);
			this.lci_ProgressBar.MinSize = new System.Drawing.Size(1, 5);
			this.lci_ProgressBar.Name = "lci_ProgressBar";
			this.lci_ProgressBar.OptionsTableLayoutItem.RowIndex = 1;
			this.lci_ProgressBar.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.lci_ProgressBar.Size = new System.Drawing.Size(378, 5);
			this.lci_ProgressBar.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.lci_ProgressBar.Text = "lci_ProgressBar";
			this.lci_ProgressBar.TextSize = new System.Drawing.Size(0, 0);
			this.lci_ProgressBar.TextVisible = false;
			// 
			// lcg_Information
			// 
			this.lcg_Information.CustomizationFormText = "layoutControlGroup3";
			this.lcg_Information.GroupBordersVisible = false;
			this.lcg_Information.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lci_LastModifiedDateTime,
            this.lci_CreateDateTime,
            this.lci_LabelIcon,
            this.lcDownload,
            this.lcCancel,
            this.lci_ScaleImage,
            this.lci_Status,
            this.emptySpaceItem9,
            this.lci_BtnIcon});
			this.lcg_Information.Location = new System.Drawing.Point(0, 0);
			this.lcg_Information.Name = "layoutControlGroup3";
			this.lcg_Information.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.lcg_Information.Size = new System.Drawing.Size(378, 60);
			this.lcg_Information.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.lcg_Information.Text = "layoutControlGroup3";
			// 
			// lci_CreateDateTime
			// 
			this.lci_CreateDateTime.Control = this.ltxt_CreateDateTime;
			this.lci_CreateDateTime.Location = new System.Drawing.Point(20, 20);
			this.lci_CreateDateTime.Name = "lci_CreateDateTime";
			this.lci_CreateDateTime.Size = new System.Drawing.Size(183, 20);
			this.lci_CreateDateTime.TextSize = new System.Drawing.Size(0, 0);
			this.lci_CreateDateTime.TextVisible = false;
			// 
			// lci_LastModifiedDateTime
			// 
			this.lci_LastModifiedDateTime.Control = this.ltxt_LastModifiedDateTime;
			this.lci_LastModifiedDateTime.Location = new System.Drawing.Point(20, 40);
			this.lci_LastModifiedDateTime.Name = "lci_LastModifiedDateTime";
			this.lci_LastModifiedDateTime.Size = new System.Drawing.Size(183, 20);
			this.lci_LastModifiedDateTime.TextSize = new System.Drawing.Size(0, 0);
			this.lci_LastModifiedDateTime.TextVisible = false;
			// 
			// lci_TeSchemeName
			// 
			this.lci_TeSchemeName.Control = this.teSchemeName;
			this.lci_TeSchemeName.CustomizationFormText = "lci_TeSchemeName";
			this.lci_TeSchemeName.Location = new System.Drawing.Point(0, 65);
			this.lci_TeSchemeName.Name = "lci_TeSchemeName";
			this.lci_TeSchemeName.Size = new System.Drawing.Size(378, 126);
			this.lci_TeSchemeName.Text = "lci_TeSchemeName";
			this.lci_TeSchemeName.TextSize = new System.Drawing.Size(0, 0);
			this.lci_TeSchemeName.TextVisible = false;
			this.lci_TeSchemeName.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
			// 
			// lci_LabelIcon
			// 
			this.lci_LabelIcon.Control = this.labelControl_Name;
			this.lci_LabelIcon.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			this.lci_LabelIcon.Location = new System.Drawing.Point(0, 0);
			this.lci_LabelIcon.Name = "lci_LabelIcon";
			this.lci_LabelIcon.Size = new System.Drawing.Size(93, 20);
			this.lci_LabelIcon.TextSize = new System.Drawing.Size(0, 0);
			this.lci_LabelIcon.TextVisible = false;
			this.lci_LabelIcon.TrimClientAreaToControl = false;
			// 
			// lcDownload
			// 
			this.lcDownload.Control = this.btnDownload;
			this.lcDownload.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.lcDownload.FillControlToClientArea = false;
			this.lcDownload.Location = new System.Drawing.Point(203, 0);
			this.lcDownload.Name = "lcDownload";
			this.lcDownload.Size = new System.Drawing.Size(95, 60);
			this.lcDownload.Text = "lcDownload";
			this.lcDownload.TextSize = new System.Drawing.Size(0, 0);
			this.lcDownload.TextVisible = false;
			this.lcDownload.TrimClientAreaToControl = false;
			// 
			// lcCancel
			// 
			this.lcCancel.Control = this.btnCancel;
			this.lcCancel.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.lcCancel.CustomizationFormText = "lcCancel";
			this.lcCancel.Location = new System.Drawing.Point(298, 0);
			this.lcCancel.Name = "lcCancel";
			this.lcCancel.Size = new System.Drawing.Size(80, 60);
			this.lcCancel.Text = "lcCancel";
			this.lcCancel.TextSize = new System.Drawing.Size(0, 0);
			this.lcCancel.TextVisible = false;
			this.lcCancel.TrimClientAreaToControl = false;
			// 
			// lci_BtnIcon
			// 
			this.lci_BtnIcon.Control = this.pe_Icon;
			this.lci_BtnIcon.Location = new System.Drawing.Point(93, 0);
			this.lci_BtnIcon.MaxSize = new System.Drawing.Size(20, 20);
			this.lci_BtnIcon.MinSize = new System.Drawing.Size(20, 20);
			this.lci_BtnIcon.Name = "lci_ScalePicture";
			this.lci_BtnIcon.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.lci_BtnIcon.Size = new System.Drawing.Size(20, 20);
			this.lci_BtnIcon.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.lci_BtnIcon.Text = "lci_BtnIcon";
			this.lci_BtnIcon.TextSize = new System.Drawing.Size(0, 0);
			this.lci_BtnIcon.TextVisible = false;
			// 
			// lci_ScaleImage
			// 
			this.lci_ScaleImage.Control = this.pe_ScaleImage;
			this.lci_ScaleImage.Location = new System.Drawing.Point(0, 20);
			this.lci_ScaleImage.MaxSize = new System.Drawing.Size(20, 20);
			this.lci_ScaleImage.MinSize = new System.Drawing.Size(20, 20);
			this.lci_ScaleImage.Name = "lci_LabelPicture";
			this.lci_ScaleImage.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.lci_ScaleImage.Size = new System.Drawing.Size(20, 20);
			this.lci_ScaleImage.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.lci_ScaleImage.Text = "lci_ScaleImage";
			this.lci_ScaleImage.TextSize = new System.Drawing.Size(0, 0);
			this.lci_ScaleImage.TextVisible = false;
			// 
			// emptySpaceItem9
			// 
			this.emptySpaceItem9.AllowHotTrack = false;
			this.emptySpaceItem9.Location = new System.Drawing.Point(113, 0);
			this.emptySpaceItem9.MinSize = new System.Drawing.Size(1, 1);
			this.emptySpaceItem9.Name = "emptySpaceItem9";
			this.emptySpaceItem9.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.emptySpaceItem9.Size = new System.Drawing.Size(90, 20);
			this.emptySpaceItem9.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.emptySpaceItem9.Text = "emptySpaceItem9";
			this.emptySpaceItem9.TextSize = new System.Drawing.Size(0, 0);
			// 
			// lci_Status
			// 
			this.lci_Status.Control = this.pe_ButtonsBackground;
			this.lci_Status.CustomizationFormText = "lci_ScaleImage";
			this.lci_Status.Location = new System.Drawing.Point(0, 40);
			this.lci_Status.MaxSize = new System.Drawing.Size(20, 20);
			this.lci_Status.MinSize = new System.Drawing.Size(20, 20);
			this.lci_Status.Name = "lci_StatusPicture";
			this.lci_Status.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.lci_Status.Size = new System.Drawing.Size(20, 20);
			this.lci_Status.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.lci_Status.Text = "lci_ScaleImage";
			this.lci_Status.TextSize = new System.Drawing.Size(0, 0);
			this.lci_Status.TextVisible = false;
			// 
			// sc_XtraUserContainer
			// 
			this.sc_XtraUserContainer.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
			this.sc_XtraUserContainer.LookAndFeel.UseDefaultLookAndFeel = false;
			// 
			// dxep_Status
			// 
			this.dxep_Status.ContainerControl = this;
			// 
			// SchemeControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.Controls.Add(this.lc_Root);
			this.MinimumSize = new System.Drawing.Size(100, 75);
			this.Name = "SchemeControl";
			this.Size = new System.Drawing.Size(384, 197);
			this.Load += new System.EventHandler(this.OnLoad);
			this.StyleChanged += new System.EventHandler(this.OnStyleChanged);
			((System.ComponentModel.ISupportInitialize)(this.lc_Root)).EndInit();
			this.lc_Root.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pe_Icon.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pe_ScaleImage.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.teSchemeName.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pb_Progress.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pe_ButtonsBackground.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcg_MainGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcg_InfoGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lci_ProgressBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcg_Information)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lci_LastModifiedDateTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lci_CreateDateTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lci_LabelIcon)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcDownload)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcCancel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lci_ScaleImage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lci_Status)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem9)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lci_BtnIcon)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lci_TeSchemeName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sc_XtraUserContainer)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dxep_Status)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Only asks the subscriber to cancel; Cancel() does the actual signalling.
		/// </summary>
		private void CancelButtonClick(object sender, EventArgs e)
		{
			OnActionRequired("CancelDownload");
		}

		private void DownloadButtonClick(object sender, EventArgs e)
		{
			OnActionRequired("Download");
		}

		private void DownloadSchemeItems(object sender, DoWorkEventArgs e)
		{
			// Runs on the worker thread; the cast throws InvalidCastException if AppSettings is
			// not GlobalSettings. The returned value becomes e.Result for OnDownloadCompleted.
			var sync = new SchemesSynchronizer(SchemeInfo, (GlobalSettings)AppState.AppSettings, GlobalSettings.Container.Resolve<ISchemeItemsStorage>());
			e.Result = sync.DownloadWithoutSynchronization(m_SchemeLoader, ReportProgress, m_CancellationToken);
		}

		/// <summary>
		/// Used as the loader's progress callback. The worker raises ProgressChanged, which sets
		/// the bar; the uri travels as UserState but OnProgressChanged does not use it.
		/// </summary>
		private void ReportProgress(int percent, string uri)
		{
			m_DownloadWorker.ReportProgress(percent, uri);
		}

		private void ReportProgressOnDownload(int percent, string uri)
		{
			m_DownloadWorker.ReportProgress(percent, uri);
		}

		private void OnLoad(object sender, EventArgs e)
		{
			UpdateBorderColor();
			// Runs at Load, once the designer controls exist, so every descendant is hooked.
			SetupMouseTrap(Controls);
			m_DownloadButton.ToolTip = str_DownloadScheme;
			m_CancelButton.ToolTip = str_Cancel;
		}

		/// <summary>
		/// DoWork handler that hands off to the parameterless overload, which moves itself to the
		/// UI thread.
		/// </summary>
		private void OnDownloadWork(object sender, DoWorkEventArgs args)
		{
			OnDownloadWork();
		}

		private void OnCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			OnDownloadCompleted(e);
		}

		private void OnProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			// The percentage becomes the bar position directly, so how full it looks depends on
			// ProgressMax; for example, a maximum of 100 and 40 fills two fifths.
			ProgressValue = e.ProgressPercentage;
		}

		#endregion

		#region Private fields

		/// <summary>
		/// The components container is disposed in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraLayout.LayoutControl lc_Root;
		private DevExpress.XtraLayout.LayoutControlGroup lcg_MainGroup;
		private DevExpress.XtraEditors.ProgressBarControl pb_Progress;
		private DevExpress.XtraLayout.LayoutControlItem lci_ProgressBar;
		private DevExpress.XtraLayout.LayoutControlGroup lcg_Information;
		private DevExpress.XtraEditors.LabelControl ltxt_CreateDateTime;
		private DevExpress.XtraEditors.LabelControl ltxt_LastModifiedDateTime;
		/// <summary>
		/// Its border colour comes from UpdateBorderColor and is switched on by MouseTrapped.
		/// </summary>
		private DevExpress.XtraLayout.LayoutControlGroup lcg_InfoGroup;
		private DevExpress.XtraLayout.LayoutControlItem lci_CreateDateTime;
		private DevExpress.XtraLayout.LayoutControlItem lci_LastModifiedDateTime;
		protected DevExpress.XtraEditors.LabelControl labelControl_Name;
		private DevExpress.XtraEditors.StyleController sc_XtraUserContainer;
		private DevExpress.XtraEditors.ButtonEdit teSchemeName;
		/// <summary>
		/// Hidden again by SetDataCorrectnessVisuals at the start of each run.
		/// </summary>
		private DevExpress.XtraLayout.LayoutControlItem lci_TeSchemeName;
		private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxep_Status;
		private DevExpress.XtraEditors.SimpleButton btnDownload;
		private DevExpress.XtraLayout.LayoutControlItem lcDownload;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraLayout.LayoutControlItem lcCancel;
		private DevExpress.XtraEditors.PictureEdit pe_Icon;
		private DevExpress.XtraLayout.LayoutControlItem lci_BtnIcon;
		private DevExpress.XtraEditors.PictureEdit pe_ScaleImage;
		private DevExpress.XtraLayout.LayoutControlItem lci_ScaleImage;
		private DevExpress.XtraEditors.PictureEdit pe_ButtonsBackground;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem9;
		private DevExpress.XtraLayout.LayoutControlItem lci_Status;
		private DevExpress.XtraLayout.LayoutControlItem lci_LabelIcon;
		#endregion
	}
}
