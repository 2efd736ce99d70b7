/*
 * Provides a two-tab tool window: the first tab loads a vector map, optionally builds a routing
 * graph and saves it in the mode chosen in rgSaveMode, and the second converts a black/white map
 * file through AddressGeocodeTask with a chosen culture. Option controls write straight into the
 * shared converter object, and each convert click copies those settings into an argument object
 * for a ProgressWorker. The DoWork handlers run off the UI thread and only report ProgressMessage
 * lines, which the ProgressChanged handlers append to the tab's log. OnFormLoad reads converter
 * and indexNames, and shell is used for logging and translation, so the owner assigns all three
 * before showing the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraTab;
using DevExpress.XtraWaitForm;

using AGInterfaces;
using AGInterfaces.UI;
using AGInterfaces.UI.Extenders;

namespace JallaDex.UI
{
	public partial class ConvertVectorMapForm : DevExpress.XtraEditors.XtraForm
	{
		#region Öffentliche  Felder..

		/// <summary>
		/// Shown by lueCulture as its NullText, so it appears whenever no culture is selected or
		/// the culture list is empty.
		/// </summary>
		[TranslatableAttribute()]
		public string culturesAddrBaseNoData = "Keine Daten (Standard)";

		/// <summary>
		/// Log lines reported by OnConvertDoWork, in the order open, optional graph build, save.
		/// </summary>
		[TranslatableAttribute()]
		public string statusOpenMap = "Datei wird geöffnet...";
		[TranslatableAttribute()]
		public string statusOpenMapError = "Fehler beim Öffnen";

		[TranslatableAttribute()]
		public string statusCreateGraph = "Graph wird aufgebaut...";
		[TranslatableAttribute()]
		public string statusCreateGraphError = "Graph-Fehler";

		[TranslatableAttribute()]
		public string statusSaveMap = "Datei wird gespeichert...";
		[TranslatableAttribute()]
		public string statusSaveMapOK = "Gespeichert!";
		[TranslatableAttribute()]
		public string statusSaveMapError = "Fehler beim Speichern";
		[TranslatableAttribute()]
		public string statusKeyError = "Schlüssel nicht einlesbar!";

		/// <summary>
		/// Assigned to openMapDialog each time before it opens, replacing the filter set in
		/// InitializeComponent.
		/// </summary>
		[TranslatableAttribute()]
		public string filterOpenDialog = "Vector-Map (*.map, *.mbin, *.ag4, *.agvp)|*.map;*.mbin;*.ag4;*.agvp";
		/// <summary>
		/// filterSaveDialog1 is used only when SaveMapType is Agv; every other mode gets
		/// filterSaveDialog2, which adds a .map entry.
		/// </summary>
		[TranslatableAttribute()]
		public string filterSaveDialog1 = "Geschütztes ags Vector-Map (*.ags)|*.ags|Geschütztes ags Vector-Map 3.3 (*.ags)|*.ags|Garmin-Map (*.img)|*.img";
		[TranslatableAttribute()]
		public string filterSaveDialog2 = "Geschütztes ags Vector-Map (*.ags)|*.ags|Geschütztes ags Vector-Map 3.3 (*.ags)|*.ags|Garmin-Map (*.img)|*.img|GPS-Map (*.map)|*.map";
		/// <summary>
		/// Entry order carries meaning: OnIndexChanged treats position 0 as enabled and OnFormLoad
		/// selects by the same rule, so the texts may change but the order must not.
		/// </summary>
		[TranslatableAttribute()]
		public string[] statusGraph = new string[] { "Import aktiv", "Import inaktiv" };

		[TranslatableAttribute()]
		public string filterOpenDialogAB = "Black/White-Map (*.agvp)|*.agvp";
		/// <summary>
		/// Save filter for black/white output; the suggested file name's extension comes from the
		/// resource table, not from this filter.
		/// </summary>
		[TranslatableAttribute()]
		public string filterSaveDialogAB1 = "Enhanced Geosuite Blackwhite-Map (*.bwm)|*.bwm";

		/// <summary>
		/// Success and failure lines for every black/white outcome, including unsupported
		/// extensions and files that cannot be opened or decrypted.
		/// </summary>
		[TranslatableAttribute()]
		public string statusConverAB1 = "Konvertierung erfolgreich!";
		[TranslatableAttribute()]
		public string statusConverAB2 = "Konvertierung fehlgeschlagen!";

		#endregion..

		#region Interne Felder..

		/// <summary>
		/// Host shell used for error logging and for translating the map info dialog.
		/// </summary>
		internal AGInterfaces.UI.IAutoGRAPHShell shell;

		/// <summary>
		/// Holds the live option state: the option handlers write into it and OnConvertClick reads
		/// it when a run starts. OnConvertDoWork also calls an instance method on it from the
		/// worker thread.
		/// </summary>
		internal VectorMapControl converter;

		/// <summary>
		/// Data source for lueProjection; each entry's value member must be the projection's int
		/// value, since OnProjectionChanged casts EditValue to MapProjection.
		/// </summary>
		internal UI.Classes.classIndexName[] indexNames;

		/// <summary>
		/// OnFormLoad puts this value into txtKey, first filling it from VectorMapControl.GetMapKey
		/// when it is null or empty.
		/// </summary>
		internal string defaultOutputDir = string.Empty;

		/// <summary>
		/// Point.Empty means no remembered position, and the info dialog is then centred on the
		/// screen.
		/// </summary>
		internal Point dialogLocation = Point.Empty;

		CultureInfo[] cultures = null;

		internal string cultureName = "de-DE";

		#endregion..

		#region Private Felder..

		/// <summary>
		/// Non-null while a map conversion runs; OnConvertClick, IsIdle and DetachWorkers use it as
		/// the busy flag.
		/// </summary>
		ProgressWorker convertWorker;

		/// <summary>
		/// Same role for the black/white tab. The two fields are checked independently, so both
		/// conversions can run at the same time.
		/// </summary>
		ProgressWorker blackWhiteWorker;

		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.CheckEdit chkRefine;
		private DevExpress.XtraEditors.LabelControl lblSaveMode;
		private DevExpress.XtraEditors.RadioGroup rgSaveMode;
		private DevExpress.XtraEditors.SimpleButton btnConvert;
		private System.Windows.Forms.OpenFileDialog openMapDialog;
		private System.Windows.Forms.SaveFileDialog saveMapDialog;
		private DevExpress.XtraEditors.ListBoxControl lbLog;
		private DevExpress.XtraWaitForm.ProgressPanel progressPanel;
		private DevExpress.XtraEditors.TextEdit txtKey;
		private DevExpress.XtraEditors.LabelControl lblKey;
		private DevExpress.XtraEditors.ButtonEdit beInputFile;
		private DevExpress.XtraEditors.LabelControl lblInputFile;
		private LookUpEdit lueIndex;
		private CheckEdit chkCrossings;
		private SimpleButton btnMapInfo;
		private XtraTabControl tabControl;
		private XtraTabPage tabConvert;
		private XtraTabPage tabBlackWhite;
		private ButtonEdit beBlackWhiteFile;
		private OpenFileDialog openBlackWhiteDialog;
		private SimpleButton btnConvertBlackWhite;
		private LabelControl lblBlackWhiteFile;
		private SaveFileDialog saveBlackWhiteDialog;
		private ProgressPanel progressPanelBlackWhite;
		private ListBoxControl lbLogBlackWhite;
		private LookUpEdit lueProjection;
		private LabelControl lblProjection;
		private LookUpEdit lueCulture;
		private LabelControl lblCulture;

		#endregion..

		public ConvertVectorMapForm()
		{
			InitializeComponent();

			try
			{
				// Any failure leaves cultures null; OnFormLoad and OnConvertBlackWhiteClick both
				// handle null and empty lists.
				cultures = CultureInfo.GetCultures(CultureTypes.AllCultures);
			}
			catch { cultures = null; }
		}

		/// <summary>
		/// The chosen path goes into beInputFile, whose TextChanged handler then updates the map
		/// info button.
		/// </summary>
		private void OnInputFileButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			openMapDialog.Filter = filterOpenDialog;
			if (openMapDialog.ShowDialog() == DialogResult.OK)
			{
				beInputFile.Text = openMapDialog.FileName;
			}
		}

		/// <summary>
		/// Does nothing while a run is active, when the input path does not exist or when the save
		/// dialog is cancelled; otherwise it locks the options and starts convertWorker with a
		/// snapshot of them.
		/// </summary>
		private void OnConvertClick(object sender, System.EventArgs e)
		{
			if (convertWorker == null)
			{
				if (File.Exists(beInputFile.Text))
				{
					// Inputs with the black/white extension are not converted on this tab, and the
					// click does nothing.
					if (Path.GetExtension(beInputFile.Text).ToLower() != ".agvp")
					{
						if (converter.SaveMapType == TypeSaveMap.Agv)
						{
							saveMapDialog.Filter = filterSaveDialog1;
							// The suggested output name keeps the input's base name with the
							// extension of the first filter entry, for example "roads.mbin"
							// becomes "roads.ags".
							saveMapDialog.FileName = Path.ChangeExtension(Path.GetFileName(beInputFile.Text), ".ags");
						}
						else
						{
							saveMapDialog.Filter = filterSaveDialog2;
							saveMapDialog.FileName = Path.ChangeExtension(Path.GetFileName(beInputFile.Text), ".map");
						}
						saveMapDialog.InitialDirectory = Path.GetDirectoryName(beInputFile.Text);

						if (saveMapDialog.ShowDialog() == DialogResult.OK)
						{
							// Every option control is locked while running, so the converter's
							// settings cannot change under an active job.
							btnConvert.Enabled = false;
							beInputFile.Enabled = false;
							rgSaveMode.Enabled = false;
							chkRefine.Enabled = false;
							lueIndex.Enabled = false;
							lueProjection.Enabled = false;
							chkCrossings.Enabled = false;
							txtKey.Enabled = false;

							progressPanel.Visible = true;

							// Clearing the log per run keeps only the current run's messages.
							lbLog.Items.Clear();

							// A fresh worker is made for every run, and OnConvertCompleted drops
							// it afterwards.
							convertWorker = new ProgressWorker();
							convertWorker.WorkerSupportsCancellation = true;
							convertWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(OnConvertDoWork);
							convertWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(OnConvertCompleted);
							convertWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(OnConvertProgressChanged);

							// Options are read from the converter here, so changes made in the
							// dialog during a run do not affect it. Argument order matters:
							// IsZoomEnabled is passed as createGraph, IsDragEnabled as
							// useGraphOption and IsMapReady2 as keepLinks.
							convertWorker.StartWork(new VectorConvertArgs(converter.IsZoomEnabled, converter.IsDragEnabled, converter.IsMapReady2, beInputFile.Text, saveMapDialog.FileName, converter.SaveMapType, txtKey.Text, converter.Projection), 0);
						}
					}
				}
			}
		}

		/// <summary>
		/// OnConvertDoWork always reports percentage 0 with a ProgressMessage; CreateRoutingGraph
		/// also receives the worker and may report through it.
		/// </summary>
		private void OnConvertProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
		{
			// Reports with percentage -1 carry no log message and are skipped.
			if (e.ProgressPercentage != -1)
			{
				ProgressMessage message = e.UserState as ProgressMessage;
				lbLog.Items.Add(message.Message);
				// Selecting the last line keeps the newest message in view.
				lbLog.SelectedIndex = lbLog.Items.Count - 1;
			}
		}

		private void OnConvertCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			// Clearing the field first makes IsIdle true and lets OnConvertClick start a new run;
			// OnConvertClick ignores clicks while this is non-null.
			convertWorker = null;

			btnConvert.Enabled = true;
			beInputFile.Enabled = true;
			rgSaveMode.Enabled = true;
			chkRefine.Enabled = true;

			// The graph option stays tied to the refine checkbox, not simply re-enabled, matching
			// OnRefineCheckedChanged.
			lueIndex.Enabled = chkRefine.Checked;
			lueProjection.Enabled = true;
			chkCrossings.Enabled = true;

			// The key box is re-enabled only for the keyed save mode, not unconditionally like the
			// other controls.
			UpdateKeyEnabled();

			progressPanel.Visible = false;

			// An exception thrown in OnConvertDoWork arrives here as e.Error and goes to both the
			// log and the shell logger; ordinary failures have already been logged as status
			// lines.
			if (e.Error != null)
			{
				lbLog.Items.Add(e.Error.Message);
				shell.Logger.LogError(e.Error.Message);
			}
		}

		/// <summary>
		/// Reads the options only from the args snapshot and reaches the UI only through
		/// ReportProgress. It sets no e.Result, so success or failure shows only as log lines.
		/// </summary>
		private void OnConvertDoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			VectorConvertArgs args = (VectorConvertArgs)e.Argument;
			ProgressWorker worker = sender as ProgressWorker;

			worker.ReportProgress(0, new ProgressMessage(statusOpenMap));

			// Lowercasing makes the comparisons case-insensitive, for example "Roads.MBIN" gives
			// ".mbin" and still gets the .mbin steps.
			string extension = Path.GetExtension(args.InputPath).ToLower();

			// Failure is signalled by a null Value. In that case Name may carry a reason, which is
			// written to the log after the generic open error.
			NamedValue result = (extension != ResourceStringTable.GetString(17177)) ? VectorMapControl.LoadMapWithProjection(args.InputPath, args.Projection) : new NamedValue(null, "...kein unterstütztes Format!");

			if (result.Value != null)
			{
				object oData = result.Value;

				object oGraph = null;
				// Without the graph option oGraph stays null and is passed to TrySaveMap as null.
				if (args.CreateGraph == true)
				{
					worker.ReportProgress(0, new ProgressMessage(statusCreateGraph));
					oGraph = VectorMapControl.CreateRoutingGraph(oData, args.UseGraphOption, worker);

					// A failed graph build is only logged; the map is still saved, with a null
					// graph.
					if (oGraph == null)
					{
						worker.ReportProgress(0, new ProgressMessage(statusCreateGraphError));
					}
				}

				// Cancellation is polled only after the optional graph build and before saving. A
				// cancelled run writes no file and logs no save status.
				if (worker.PollCancellation() == false)
				{
					// The projection and priority steps are applied only to .mbin inputs, after
					// loading and before saving.
					if (extension == ".mbin")
					{
						if (args.KeepLinks == true)
						{
							converter.ChangeMapProjection(oData, args.Projection);
						}

						if (args.KeepIndex == true)
						{
							VectorMapControl.TryChangePriority(oData);
						}
					}

					worker.ReportProgress(0, new ProgressMessage(statusSaveMap));

					bool saved = false;

					// Agv saves without the point flag and with no key. AgvPoint saves with the
					// flag. Every other mode needs a key that passes IsValidMapKey; otherwise only
					// the key error is logged, and because saved stays false the save error
					// follows it.
					if (args.SaveMode == TypeSaveMap.Agv)
					{
						saved = VectorMapControl.TrySaveMap(args.OutputPath, oData, oGraph, string.Empty, false);
					}
					else if (args.SaveMode == TypeSaveMap.AgvPoint)
					{
						saved = VectorMapControl.TrySaveMap(args.OutputPath, oData, oGraph, string.Empty, true);
					}
					else
					{
						if (VectorMapControl.IsValidMapKey(args.EncryptionKey) == true)
						{
							saved = VectorMapControl.TrySaveMap(args.OutputPath, oData, oGraph, args.EncryptionKey, true);
						}
						else
						{
							worker.ReportProgress(0, new ProgressMessage(statusKeyError));
						}
					}

					if (saved == true)
					{
						worker.ReportProgress(0, new ProgressMessage(statusSaveMapOK));
					}
					else
					{
						worker.ReportProgress(0, new ProgressMessage(statusSaveMapError));
					}
				}
			}
			else
			{
				worker.ReportProgress(0, new ProgressMessage(statusOpenMapError));
				if (string.IsNullOrEmpty(result.Name) == false)
				{
					worker.ReportProgress(0, new ProgressMessage(result.Name));
				}
			}
		}

		/// <summary>
		/// True only when neither conversion is running, on either tab.
		/// </summary>
		internal bool IsIdle()
		{
			return (convertWorker == null && blackWhiteWorker == null);
		}

		/// <summary>
		/// The handlers are removed before cancelling, so a worker that finishes later never
		/// touches this form's controls. Nulling both fields makes IsIdle true at once, even while
		/// the background work is still winding down.
		/// </summary>
		internal void DetachWorkers()
		{
			if (convertWorker != null)
			{
				convertWorker.RunWorkerCompleted -= new System.ComponentModel.RunWorkerCompletedEventHandler(OnConvertCompleted);
				convertWorker.ProgressChanged -= new System.ComponentModel.ProgressChangedEventHandler(OnConvertProgressChanged);
				// OnConvertDoWork checks for cancellation only once, before saving, so the load
				// and the graph build still run to the end after this call.
				convertWorker.RequestCancel();
				convertWorker = null;
			}

			if (blackWhiteWorker != null)
			{
				blackWhiteWorker.RunWorkerCompleted -= new System.ComponentModel.RunWorkerCompletedEventHandler(OnBlackWhiteCompleted);
				blackWhiteWorker.ProgressChanged -= new System.ComponentModel.ProgressChangedEventHandler(OnBlackWhiteProgressChanged);
				// OnBlackWhiteDoWork never polls for cancellation, so a detached black/white run
				// still goes on to write its output.
				blackWhiteWorker.RequestCancel();
				blackWhiteWorker = null;
			}
		}

		/// <summary>
		/// Copies the converter's current options into the controls. Setting them can raise the
		/// CheckedChanged and EditValueChanged handlers, which write the same values back into
		/// converter.
		/// </summary>
		private void OnFormLoad(object sender, EventArgs e)
		{
			lueProjection.Properties.DataSource = indexNames;
			// The lookup's ValueMember holds the projection as an int, so the enum is cast to int
			// here and cast back in OnProjectionChanged.
			lueProjection.EditValue = (int)converter.Projection;

			chkRefine.Checked = converter.IsZoomEnabled;
			// Set explicitly because OnRefineCheckedChanged does not fire when the converter's
			// value equals the designer default of true.
			lueIndex.Enabled = converter.IsZoomEnabled;
			lueIndex.Properties.DataSource = statusGraph;
			// Selects the entry by the same position rule that OnIndexChanged reads back.
			lueIndex.EditValue = converter.IsDragEnabled ? statusGraph[0] : statusGraph[1];

			lueCulture.Properties.NullText = culturesAddrBaseNoData;

			// With no culture list the lookup stays empty and shows its NullText, and the
			// black/white run then passes a null culture.
			if ((cultures != null) && (cultures.Length != 0))
			{
				lueCulture.Properties.DataSource = cultures;
				try
				{
					// The preferred culture comes from cultureName. If it cannot be built, the
					// first available culture is used and the error is logged through the shell.
					lueCulture.EditValue = new CultureInfo(cultureName);
				}
				catch (Exception ex)
				{
					lueCulture.EditValue = cultures[0];
					shell.Logger.LogError(ex.Message);
				}
			}
			else
			{
				lueCulture.Properties.DataSource = null;
			}

			chkCrossings.Checked = converter.IsMapReady2;
			// Same index-to-enum mapping as OnSaveModeChanged, in reverse.
			rgSaveMode.SelectedIndex = (int)converter.SaveMapType;

			if (string.IsNullOrEmpty(defaultOutputDir))
			{
				defaultOutputDir = VectorMapControl.GetMapKey();
			}

			txtKey.Text = defaultOutputDir;

			// Called last so the key box follows the save mode set just above, even if setting
			// SelectedIndex raised no change event.
			UpdateKeyEnabled();
		}

		/// <summary>
		/// Designer layout: builds both tab pages and wires the control event handlers. The filters
		/// given here to openMapDialog and saveMapDialog are replaced before those dialogs open.
		/// </summary>
		private void InitializeComponent()
		{
			this.chkRefine = new DevExpress.XtraEditors.CheckEdit();
			this.lblSaveMode = new DevExpress.XtraEditors.LabelControl();
			this.rgSaveMode = new DevExpress.XtraEditors.RadioGroup();
			this.btnConvert = new DevExpress.XtraEditors.SimpleButton();
			this.openMapDialog = new System.Windows.Forms.OpenFileDialog();
			this.saveMapDialog = new System.Windows.Forms.SaveFileDialog();
			this.lbLog = new DevExpress.XtraEditors.ListBoxControl();
			this.progressPanel = new DevExpress.XtraWaitForm.ProgressPanel();
			this.txtKey = new DevExpress.XtraEditors.TextEdit();
			this.lblKey = new DevExpress.XtraEditors.LabelControl();
			this.beInputFile = new DevExpress.XtraEditors.ButtonEdit();
			this.lblInputFile = new DevExpress.XtraEditors.LabelControl();
			this.lueIndex = new DevExpress.XtraEditors.LookUpEdit();
			this.chkCrossings = new DevExpress.XtraEditors.CheckEdit();
			this.btnMapInfo = new DevExpress.XtraEditors.SimpleButton();
			this.tabControl = new DevExpress.XtraTab.XtraTabControl();
			this.tabConvert = new DevExpress.XtraTab.XtraTabPage();
			this.lblProjection = new DevExpress.XtraEditors.LabelControl();
			this.lueProjection = new DevExpress.XtraEditors.LookUpEdit();
			this.tabBlackWhite = new DevExpress.XtraTab.XtraTabPage();
			this.lblCulture = new DevExpress.XtraEditors.LabelControl();
			this.lueCulture = new DevExpress.XtraEditors.LookUpEdit();
			this.progressPanelBlackWhite = new DevExpress.XtraWaitForm.ProgressPanel();
			this.lbLogBlackWhite = new DevExpress.XtraEditors.ListBoxControl();
			this.lblBlackWhiteFile = new DevExpress.XtraEditors.LabelControl();
			this.btnConvertBlackWhite = new DevExpress.XtraEditors.SimpleButton();
			this.beBlackWhiteFile = new DevExpress.XtraEditors.ButtonEdit();
			this.openBlackWhiteDialog = new System.Windows.Forms.OpenFileDialog();
			this.saveBlackWhiteDialog = new System.Windows.Forms.SaveFileDialog();
			((System.ComponentModel.ISupportInitialize)(this.chkRefine.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rgSaveMode.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lbLog)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtKey.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.beInputFile.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lueIndex.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkCrossings.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
			this.tabControl.SuspendLayout();
			this.tabConvert.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lueProjection.Properties)).BeginInit();
			this.tabBlackWhite.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lueCulture.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lbLogBlackWhite)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.beBlackWhiteFile.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// chkRefine
			// 
			this.chkRefine.EditValue = true;
			this.chkRefine.Location = new System.Drawing.Point(4, 37);
			this.chkRefine.Name = "ccb_Veredelung";
			this.chkRefine.Properties.Caption = "Veredelung der Karteninformationen aktiv";
			this.chkRefine.Size = new System.Drawing.Size(127, 19);
			this.chkRefine.TabIndex = 2;
			this.chkRefine.CheckedChanged += new System.EventHandler(this.OnRefineCheckedChanged);
			// 
			// lblSaveMode
			// 
			this.lblSaveMode.Location = new System.Drawing.Point(6, 85);
			this.lblSaveMode.Name = "cl_Speichermodus";
			this.lblSaveMode.Size = new System.Drawing.Size(61, 13);
			this.lblSaveMode.TabIndex = 3;
			this.lblSaveMode.Text = "Map speichern:";
			// 
			// rgSaveMode
			// 
			this.rgSaveMode.Location = new System.Drawing.Point(6, 104);
			this.rgSaveMode.Name = "ccbo_Speichermodus";
			this.rgSaveMode.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.rgSaveMode.Properties.Appearance.Options.UseBackColor = true;
			this.rgSaveMode.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.rgSaveMode.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
			new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Exportmodus aktiv"),
			new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Arbeitsmodus aktiv (unverschlüsselt)"),
			new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Arbeitsmodus aktiv (mit Schlüssel)")});
			this.rgSaveMode.Size = new System.Drawing.Size(409, 96);
			this.rgSaveMode.TabIndex = 4;
			this.rgSaveMode.SelectedIndexChanged += new System.EventHandler(this.OnSaveModeChanged);
			// 
			// btnConvert
			// 
			this.btnConvert.Location = new System.Drawing.Point(6, 232);
			this.btnConvert.Name = "cb_Start";
			this.btnConvert.Size = new System.Drawing.Size(125, 45);
			this.btnConvert.TabIndex = 5;
			this.btnConvert.Text = "Map konvertieren";
			this.btnConvert.Click += new System.EventHandler(this.OnConvertClick);
			// 
			// openMapDialog
			// 
			this.openMapDialog.Filter = "Karten (*.map, *.mbin, *.agrp)|*.map;*.mbin;*.agrp";
			// 
			// saveMapDialog
			// 
			this.saveMapDialog.Filter = "Geschütztes ags Vector-Map (*.ags)|*.ags|Geschütztes ags Vector-Map 3.3 (*.ags)|*" +
				".ags|Garmin-Map (*.img)|*.img";
			// 
			// lbLog
			// 
			this.lbLog.Location = new System.Drawing.Point(6, 283);
			this.lbLog.Name = "clbo_Log";
			this.lbLog.Size = new System.Drawing.Size(409, 68);
			this.lbLog.TabIndex = 6;
			// 
			// progressPanel
			// 
			this.progressPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.progressPanel.Appearance.Options.UseBackColor = true;
			this.progressPanel.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 12F);
			this.progressPanel.AppearanceCaption.Options.UseFont = true;
			this.progressPanel.AppearanceDescription.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.progressPanel.AppearanceDescription.Options.UseFont = true;
			this.progressPanel.BarAnimationElementThickness = 2;
			this.progressPanel.Description = "";
			this.progressPanel.Location = new System.Drawing.Point(120, 146);
			this.progressPanel.Name = "pp_Progress";
			this.progressPanel.ShowCaption = false;
			this.progressPanel.Size = new System.Drawing.Size(180, 66);
			this.progressPanel.TabIndex = 7;
			this.progressPanel.Visible = false;
			// 
			// txtKey
			// 
			this.txtKey.Enabled = false;
			this.txtKey.Location = new System.Drawing.Point(27, 206);
			this.txtKey.Name = "fb_Key";
			this.txtKey.Size = new System.Drawing.Size(388, 20);
			this.txtKey.TabIndex = 8;
			// 
			// lblKey
			// 
			this.lblKey.Location = new System.Drawing.Point(6, 209);
			this.lblKey.Name = "cl_Key";
			this.lblKey.Size = new System.Drawing.Size(15, 13);
			this.lblKey.TabIndex = 9;
			this.lblKey.Text = "Key:";
			// 
			// beInputFile
			// 
			this.beInputFile.Location = new System.Drawing.Point(50, 11);
			this.beInputFile.Name = "fbe_P";
			this.beInputFile.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton()});
			this.beInputFile.Size = new System.Drawing.Size(365, 20);
			this.beInputFile.TabIndex = 10;
			this.beInputFile.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.OnInputFileButtonClick);
			this.beInputFile.TextChanged += new System.EventHandler(this.OnInputFileTextChanged);
			// 
			// lblInputFile
			// 
			this.lblInputFile.Location = new System.Drawing.Point(6, 14);
			this.lblInputFile.Name = "cl_Eingabe";
			this.lblInputFile.Size = new System.Drawing.Size(24, 13);
			this.lblInputFile.TabIndex = 11;
			this.lblInputFile.Text = "Datei:";
			// 
			// lueIndex
			// 
			this.lueIndex.Location = new System.Drawing.Point(137, 37);
			this.lueIndex.Name = "clbo_Index";
			this.lueIndex.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.lueIndex.Properties.DropDownRows = 2;
			this.lueIndex.Properties.NullText = "";
			this.lueIndex.Properties.PopupFormMinSize = new System.Drawing.Size(50, 0);
			this.lueIndex.Properties.ShowFooter = false;
			this.lueIndex.Properties.ShowHeader = false;
			this.lueIndex.Size = new System.Drawing.Size(135, 20);
			this.lueIndex.TabIndex = 12;
			this.lueIndex.EditValueChanged += new System.EventHandler(this.OnIndexChanged);
			// 
			// chkCrossings
			// 
			this.chkCrossings.Location = new System.Drawing.Point(251, 62);
			this.chkCrossings.Name = "cbb_Kreuzungspunkte";
			this.chkCrossings.Properties.Caption = "Kreuzungen setzen";
			this.chkCrossings.Size = new System.Drawing.Size(164, 19);
			this.chkCrossings.TabIndex = 13;
			this.chkCrossings.CheckedChanged += new System.EventHandler(this.OnCrossingsCheckedChanged);
			// 
			// btnMapInfo
			// 
			this.btnMapInfo.Enabled = false;
			this.btnMapInfo.Location = new System.Drawing.Point(323, 37);
			this.btnMapInfo.Name = "cb_Info";
			this.btnMapInfo.Size = new System.Drawing.Size(92, 19);
			this.btnMapInfo.TabIndex = 14;
			this.btnMapInfo.Text = "Map-Info";
			this.btnMapInfo.Click += new System.EventHandler(this.OnMapInfoClick);
			// 
			// tabControl
			// 
			this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl.Location = new System.Drawing.Point(0, 0);
			this.tabControl.Name = "xtcPages";
			this.tabControl.SelectedTabPage = this.tabConvert;
			this.tabControl.Size = new System.Drawing.Size(427, 387);
			this.tabControl.TabIndex = 15;
			this.tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabConvert,
            this.tabBlackWhite});
			// 
			// tabConvert
			// 
			this.tabConvert.Controls.Add(this.lblProjection);
			this.tabConvert.Controls.Add(this.lueProjection);
			this.tabConvert.Controls.Add(this.beInputFile);
			this.tabConvert.Controls.Add(this.progressPanel);
			this.tabConvert.Controls.Add(this.chkCrossings);
			this.tabConvert.Controls.Add(this.lblKey);
			this.tabConvert.Controls.Add(this.btnMapInfo);
			this.tabConvert.Controls.Add(this.txtKey);
			this.tabConvert.Controls.Add(this.lblInputFile);
			this.tabConvert.Controls.Add(this.lbLog);
			this.tabConvert.Controls.Add(this.lueIndex);
			this.tabConvert.Controls.Add(this.btnConvert);
			this.tabConvert.Controls.Add(this.chkRefine);
			this.tabConvert.Controls.Add(this.lblSaveMode);
			this.tabConvert.Controls.Add(this.rgSaveMode);
			this.tabConvert.Name = "xtpInput";
			this.tabConvert.Size = new System.Drawing.Size(421, 359);
			this.tabConvert.Text = "Datenumwandlung";
			// 
			// lblProjection
			// 
			this.lblProjection.Location = new System.Drawing.Point(6, 65);
			this.lblProjection.Name = "cl_Projektion";
			this.lblProjection.Size = new System.Drawing.Size(52, 13);
			this.lblProjection.TabIndex = 16;
			this.lblProjection.Text = "Projektion:";
			// 
			// lueProjection
			// 
			this.lueProjection.EditValue = 0;
			this.lueProjection.Location = new System.Drawing.Point(70, 62);
			this.lueProjection.Name = "clbe_Projektion";
			this.lueProjection.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.lueProjection.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
			new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Projektion (Zieleinstellung)")});
			this.lueProjection.Properties.DisplayMember = "Name";
			this.lueProjection.Properties.DropDownRows = 3;
			this.lueProjection.Properties.NullText = "";
			this.lueProjection.Properties.PopupFormMinSize = new System.Drawing.Size(50, 0);
			this.lueProjection.Properties.ShowFooter = false;
			this.lueProjection.Properties.ShowHeader = false;
			this.lueProjection.Properties.ValueMember = ResourceStringTable.GetString(19509);
			this.lueProjection.Size = new System.Drawing.Size(175, 20);
			this.lueProjection.TabIndex = 15;
			this.lueProjection.EditValueChanged += new System.EventHandler(this.OnProjectionChanged);
			// 
			// tabBlackWhite
			// 
			this.tabBlackWhite.Controls.Add(this.lblCulture);
			this.tabBlackWhite.Controls.Add(this.lueCulture);
			this.tabBlackWhite.Controls.Add(this.progressPanelBlackWhite);
			this.tabBlackWhite.Controls.Add(this.lbLogBlackWhite);
			this.tabBlackWhite.Controls.Add(this.lblBlackWhiteFile);
			this.tabBlackWhite.Controls.Add(this.btnConvertBlackWhite);
			this.tabBlackWhite.Controls.Add(this.beBlackWhiteFile);
			this.tabBlackWhite.Name = "xtpTools";
			this.tabBlackWhite.Size = new System.Drawing.Size(421, 359);
			this.tabBlackWhite.Text = "Konv. BlackWhite";
			// 
			// lblCulture
			// 
			this.lblCulture.Location = new System.Drawing.Point(11, 40);
			this.lblCulture.Name = "cl_Projektion2";
			this.lblCulture.Size = new System.Drawing.Size(57, 13);
			this.lblCulture.TabIndex = 16;
			this.lblCulture.Text = "Projektion:";
			// 
			// lueCulture
			// 
			this.lueCulture.Location = new System.Drawing.Point(98, 37);
			this.lueCulture.Name = "clbe_Projektion2";
			this.lueCulture.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.lueCulture.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
			new DevExpress.XtraEditors.Controls.LookUpColumnInfo("DisplayName", "Datenkultur (Zuweisung für Sprachzeichen o.ä.)")});
			this.lueCulture.Properties.DisplayMember = "DisplayName";
			this.lueCulture.Properties.NullText = "";
			this.lueCulture.Properties.ShowFooter = false;
			this.lueCulture.Properties.ShowHeader = false;
			this.lueCulture.Size = new System.Drawing.Size(188, 20);
			this.lueCulture.TabIndex = 15;
			// 
			// progressPanelBlackWhite
			// 
			this.progressPanelBlackWhite.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.progressPanelBlackWhite.Appearance.Options.UseBackColor = true;
			this.progressPanelBlackWhite.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 12F);
			this.progressPanelBlackWhite.AppearanceCaption.Options.UseFont = true;
			this.progressPanelBlackWhite.AppearanceDescription.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.progressPanelBlackWhite.AppearanceDescription.Options.UseFont = true;
			this.progressPanelBlackWhite.BarAnimationElementThickness = 2;
			this.progressPanelBlackWhite.Description = "";
			this.progressPanelBlackWhite.Location = new System.Drawing.Point(95, 146);
			this.progressPanelBlackWhite.Name = "pp_Progress2";
			this.progressPanelBlackWhite.ShowCaption = false;
			this.progressPanelBlackWhite.Size = new System.Drawing.Size(230, 66);
			this.progressPanelBlackWhite.TabIndex = 13;
			this.progressPanelBlackWhite.Visible = false;
			// 
			// lbLogBlackWhite
			// 
			this.lbLogBlackWhite.Location = new System.Drawing.Point(11, 114);
			this.lbLogBlackWhite.Name = "clbo_Log2";
			this.lbLogBlackWhite.Size = new System.Drawing.Size(403, 68);
			this.lbLogBlackWhite.TabIndex = 14;
			// 
			// lblBlackWhiteFile
			// 
			this.lblBlackWhiteFile.Location = new System.Drawing.Point(11, 14);
			this.lblBlackWhiteFile.Name = "cl_EingabeTools";
			this.lblBlackWhiteFile.Size = new System.Drawing.Size(69, 13);
			this.lblBlackWhiteFile.TabIndex = 12;
			this.lblBlackWhiteFile.Text = "BlackWhite-Map:";
			// 
			// btnConvertBlackWhite
			// 
			this.btnConvertBlackWhite.Location = new System.Drawing.Point(11, 63);
			this.btnConvertBlackWhite.Name = "cb_Start2";
			this.btnConvertBlackWhite.Size = new System.Drawing.Size(125, 45);
			this.btnConvertBlackWhite.TabIndex = 1;
			this.btnConvertBlackWhite.Text = "Map konvertieren";
			this.btnConvertBlackWhite.Click += new System.EventHandler(this.OnConvertBlackWhiteClick);
			// 
			// beBlackWhiteFile
			// 
			this.beBlackWhiteFile.Location = new System.Drawing.Point(98, 11);
			this.beBlackWhiteFile.Name = "fbe_P2";
			this.beBlackWhiteFile.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton()});
			this.beBlackWhiteFile.Size = new System.Drawing.Size(316, 20);
			this.beBlackWhiteFile.TabIndex = 0;
			this.beBlackWhiteFile.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.OnBlackWhiteFileButtonClick);
			// 
			// ConvertVectorMapForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(427, 387);
			this.Controls.Add(this.tabControl);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "ConvertVectorMapForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Vector Map-Umwandlung";
			this.Load += new System.EventHandler(this.OnFormLoad);
			((System.ComponentModel.ISupportInitialize)(this.chkRefine.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rgSaveMode.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lbLog)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtKey.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.beInputFile.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lueIndex.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkCrossings.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
			this.tabControl.ResumeLayout(false);
			this.tabConvert.ResumeLayout(false);
			this.tabConvert.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.lueProjection.Properties)).EndInit();
			this.tabBlackWhite.ResumeLayout(false);
			this.tabBlackWhite.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.lueCulture.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lbLogBlackWhite)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.beBlackWhiteFile.Properties)).EndInit();
			this.ResumeLayout(false);

		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// lueIndex is enabled only while chkRefine is checked; OnFormLoad and OnConvertCompleted
		/// apply the same rule.
		/// </summary>
		private void OnRefineCheckedChanged(object sender, System.EventArgs e)
		{
			lueIndex.Enabled = chkRefine.Checked;
			converter.IsZoomEnabled = chkRefine.Checked;
		}

		/// <summary>
		/// Opens ConvertTypeMapForm modally, only for an existing file with a vector map extension,
		/// which is the same test that enables btnMapInfo.
		/// </summary>
		private void OnMapInfoClick(object sender, System.EventArgs e)
		{
			if (File.Exists(beInputFile.Text))
			{
				string sExt = Path.GetExtension(beInputFile.Text).ToLower();
				if (VectorMapControl.IsVectorMapFile(sExt) == true)
				{
					ConvertTypeMapForm f = new ConvertTypeMapForm();

					shell.TranslateForm(f);
					f.AppShell = shell;
					f.filePath = beInputFile.Text;

					if (dialogLocation.IsEmpty == false)
					{
						f.StartPosition = FormStartPosition.Manual;
						f.Location = dialogLocation;
					}
					else
					{
						f.StartPosition = FormStartPosition.CenterScreen;
					}

					// The bounds are corrected so the info dialog stays on the screen that shows
					// this form, including a remembered location that may now be off-screen.
					f.Bounds = AGInterfaces.UI.Extenders.GraphicsExtenders.getCorrectedBounds(f.Bounds, BoundsSpecified.Location, Screen.GetBounds(this));
					// FormClosed fires before ShowDialog returns, so dialogLocation is updated
					// before the form is disposed.
					f.FormClosed += new FormClosedEventHandler(OnTypeMapFormClosed);

					f.ShowDialog(this);
					// ShowDialog does not dispose the form on close, so it is disposed here once
					// the dialog returns.
					f.Dispose();
				}
			}
		}

		private void OnTypeMapFormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			// Remembers where the user left the info dialog so the next one opens at the same
			// place.
			dialogLocation = (sender as ConvertTypeMapForm).Location;
		}

		private void OnInputFileTextChanged(object sender, System.EventArgs e)
		{
			if (File.Exists(beInputFile.Text))
			{
				string sExt = Path.GetExtension(beInputFile.Text).ToLower();
				// Map info is enabled only for an existing file whose extension VectorMapControl
				// accepts.
				btnMapInfo.Enabled = VectorMapControl.IsVectorMapFile(sExt);
			}
			else
			{
				btnMapInfo.Enabled = false;
			}
		}

		private void OnSaveModeChanged(object sender, System.EventArgs e)
		{
			// The radio index is cast straight to TypeSaveMap, so the order of rgSaveMode items
			// must match the enum order. For example, item 2 ("mit Schlüssel") has to be the keyed
			// mode that UpdateKeyEnabled checks.
			converter.SaveMapType = (TypeSaveMap)(rgSaveMode.SelectedIndex);
			UpdateKeyEnabled();
		}

		/// <summary>
		/// Expects EditValue to hold the projection's int value, as OnFormLoad sets it.
		/// </summary>
		private void OnProjectionChanged(object sender, System.EventArgs e)
		{
			converter.Projection = (GeoClasses.MapProjection)(lueProjection.EditValue);
		}

		private void OnIndexChanged(object sender, System.EventArgs e)
		{
			// Position 0 of statusGraph ("Import aktiv") means enabled; any other selection,
			// including none, gives false.
			converter.IsDragEnabled = (Array.IndexOf(statusGraph, lueIndex.GetSelectedDataRow()) == 0);
		}

		private void OnCrossingsCheckedChanged(object sender, System.EventArgs e)
		{
			converter.IsMapReady2 = chkCrossings.Checked;
		}

		/// <summary>
		/// Only agvp_key enables the key box. During a run the box is disabled, and
		/// OnConvertCompleted restores it through this method.
		/// </summary>
		private void UpdateKeyEnabled()
		{
			txtKey.Enabled = (converter.SaveMapType == TypeSaveMap.agvp_key);
		}

		private void OnBlackWhiteFileButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			openBlackWhiteDialog.Filter = filterOpenDialogAB;
			if (openBlackWhiteDialog.ShowDialog() == DialogResult.OK)
			{
				beBlackWhiteFile.Text = openBlackWhiteDialog.FileName;
			}
		}

		/// <summary>
		/// Follows the same pattern as OnConvertClick: it ignores clicks while blackWhiteWorker is
		/// set or the input file is missing, asks for an output path and starts the worker with a
		/// snapshot of the inputs.
		/// </summary>
		private void OnConvertBlackWhiteClick(object sender, System.EventArgs e)
		{
			if (blackWhiteWorker == null)
			{
				if (File.Exists(beBlackWhiteFile.Text))
				{
					saveBlackWhiteDialog.Filter = filterSaveDialogAB1;
					saveBlackWhiteDialog.InitialDirectory = Path.GetDirectoryName(beBlackWhiteFile.Text);
					// The suggested name keeps the input's base name with the extension taken from
					// the resource table.
					saveBlackWhiteDialog.FileName = Path.ChangeExtension(Path.GetFileName(beBlackWhiteFile.Text), ResourceStringTable.GetString(17209));

					if (saveBlackWhiteDialog.ShowDialog() == DialogResult.OK)
					{
                        CultureInfo oCulture = null;

						// The culture is read only when a culture list exists; otherwise null is
						// passed on.
						if ((cultures != null) && (cultures.Length != 0))
						{
							oCulture = lueCulture.EditValue as CultureInfo;
						}

						lbLogBlackWhite.Items.Clear();

						// Only the black/white tab's controls are locked, so the map tab stays
						// usable during this run.
						lueCulture.Enabled = false;
						beBlackWhiteFile.Enabled = false;
						btnConvertBlackWhite.Enabled = false;

						progressPanelBlackWhite.Visible = true;

						blackWhiteWorker = new ProgressWorker();
						blackWhiteWorker.WorkerSupportsCancellation = true;
						blackWhiteWorker.DoWork += new DoWorkEventHandler(OnBlackWhiteDoWork);
						blackWhiteWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnBlackWhiteCompleted);
						blackWhiteWorker.ProgressChanged += new ProgressChangedEventHandler(OnBlackWhiteProgressChanged);

						blackWhiteWorker.StartWork(new AbConvertArgs(beBlackWhiteFile.Text, saveBlackWhiteDialog.FileName, oCulture), 0);
					}
				}
			}
		}

		private void OnBlackWhiteProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
		{
			if (e.ProgressPercentage != -1)
			{
				ProgressMessage message = e.UserState as ProgressMessage;
				lbLogBlackWhite.Items.Add(message.Message);
			}
		}

		/// <summary>
		/// Chooses one of three outcomes by lowercased extension: .bwm converts straight from the
		/// path, the resource-table extension converts from a decrypted stream, and any other
		/// extension logs a failure without opening the file.
		/// </summary>
		private void OnBlackWhiteDoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			AbConvertArgs args = (AbConvertArgs)e.Argument;
			ProgressWorker worker = sender as ProgressWorker;

			string extension = Path.GetExtension(args.InputPath).ToLower();

			// .bwm input is converted directly from its path, and the method returns without
			// reaching the stream path below.
			if (extension == ".bwm")
			{
                if (AddressGeocodeTask.LoadCsvFile(args.InputPath, args.OutputPath, args.Culture) == true)
                {
                    worker.ReportProgress(0, new ProgressMessage(statusConverAB1));
                }
                else
                {
                    worker.ReportProgress(0, new ProgressMessage(statusConverAB2));
                }

                return;
			}

			// Any other extension that does not match the expected black/white type is reported as
			// a failed conversion.
			if (extension != ResourceStringTable.GetString(17218))
			{
				worker.ReportProgress(0, new ProgressMessage(statusConverAB2));
				return;
			}

            FileStream stFile = null;

            try
            {
                // An open failure leaves stFile null; the else branch then reports failure without
                // an exception.
                stFile = new FileStream(args.InputPath, FileMode.Open, FileAccess.Read);
            }
            catch { stFile = null; }

            // The nested try blocks close both streams even if DecryptStream or LoadCsvStream
            // throws.
            try
            {
                // The file is decrypted into a separate stream, which is what gets parsed.
                var stStream = (stFile != null) ? VectorMapControl.DecryptStream(stFile) : null;

                try
                {
                    if ((stStream != null) && (AddressGeocodeTask.LoadCsvStream(stStream, Path.GetFileName(args.InputPath), args.OutputPath, args.Culture) == true))
                    {
                        worker.ReportProgress(0, new ProgressMessage(statusConverAB1));
                    }
                    else
                    {
                        worker.ReportProgress(0, new ProgressMessage(statusConverAB2));
                    }
                }
                finally
                {
                    // The decrypted stream is closed before the file stream it was built from.
                    if (stStream != null)
                    {
                        stStream.Close();
                        stStream = null;
                    }
                }
            }
            finally
            {
                if (stFile != null)
                {
                    stFile.Close();
                    stFile = null;
                }
            }
		}

		/// <summary>
		/// Carries one log line from the background thread to the progress handlers.
		/// </summary>
		private class ProgressMessage
		{
			internal string Message;

			internal ProgressMessage(string message)
			{
				Message = message;
			}
		}

		/// <summary>
		/// Snapshot of the conversion options taken on the UI thread when the run starts.
		/// </summary>
		private class VectorConvertArgs
		{
			internal bool CreateGraph;
			internal string InputPath;
			internal string OutputPath;
			internal bool UseGraphOption;
			internal bool KeepLinks;
			internal bool KeepIndex;
			internal TypeSaveMap SaveMode;
			internal string EncryptionKey;
			internal GeoClasses.MapProjection Projection;

			internal VectorConvertArgs(bool createGraph, bool useGraphOption, bool keepLinks, string inputPath, string outputPath, TypeSaveMap saveMode, string encryptionKey, GeoClasses.MapProjection projection)
			{
				CreateGraph = createGraph;
				UseGraphOption = useGraphOption;
				KeepLinks = keepLinks;
				InputPath = inputPath;
				OutputPath = outputPath;
				SaveMode = saveMode;
				EncryptionKey = encryptionKey;
				Projection = projection;
			}
		}

		/// <summary>
		/// Snapshot of the black/white inputs; Culture may be null.
		/// </summary>
		private class AbConvertArgs
		{
			internal string InputPath;
			internal string OutputPath;
			internal CultureInfo Culture;

			internal AbConvertArgs(string inputPath, string outputPath, CultureInfo culture)
			{
				InputPath = inputPath;
				OutputPath = outputPath;
				Culture = culture;
			}
		}
	}
}
