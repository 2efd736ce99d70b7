/*
 * Holds the state of a photo loader control: localizable UI texts, the photo list, pending loader
 * requests paired with their results, a reload gate event, and the toolbar and grid editors. The
 * grouped flag drives the group button's image and hint and the grid's grouping, both through
 * isGrouped and when UpdateToolbarState runs. The infoSelected flag and the camera type combo
 * together hold the GSM/Info choice. PhotoFolder works without a shell, but ReadSerialNumber and
 * GetHostName cast Shell directly, so Shell must be set first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AGInterfaces;
using AutoGRAPHShell.Modules.OnlineDeviceProvider;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using System.Drawing;
using DataLoader;

namespace AutoGRAPHShell.UI.Modules.OnlineDeviceProvider
{
	public partial class PhotoLoaderUC : UserControl
	{
		/// <summary>
		/// These are public instance fields rather than constants, so each control's texts can be
		/// reassigned before they are shown.
		/// </summary>
		[Translatable] public string str_OnServer = "On server";
		[Translatable] public string str_OnDevice = "On device";
		[Translatable] public string str_LoadingFromServer = "Loading from server...";
		[Translatable] public string str_LoadingFromDevice = "Loading from device...";
		[Translatable] public string str_Loaded = "Loaded";
		[Translatable] public string str_OperationComplete = "Progress";
		[Translatable] public string str_OperationWasCanceled = "Canceled";
		[Translatable] public string str_RequestListOfPhotosFromServer = "Requesting list of photos from server...";
		[Translatable] public string str_ListOfPhotosFromDeviceLoaded = "List of photos from device was loaded";
		[Translatable] public string str_NoNewPhotosFromDevice = "There are no photos on device";
		[Translatable] public string str_ErrorDownloadingListOfPhotosFromServer = "Error occured during downloading list of photos";
		[Translatable] public string str_ChoosePhotosToLoad = "Please choose photos to load";
		[Translatable] public string str_RequestWasDeletedByTimeout = "Request was canceled by timeout";
		[Translatable] public string str_ErrorHasOccured = "Error has occured";
		[Translatable] public string str_ConnectionMissing = "Connection missing";
		[Translatable] public string str_LoadingListFromDevice = "Requesting list of photos from device...";
		[Translatable] public string str_LoadingPhotosFromDevice = "Requesting photos from device...";
		[Translatable] public string str_WaitingForDeviceResponse = "Waiting for response from device";

		[Translatable] public string str_Group = "Group";
		[Translatable] public string str_UnGroup = "UnGroup";

		[Translatable] public string str_Info = "Info";
		[Translatable] public string str_GSM = "Gsm";

		private List<PhotoInfoExt> Photos = new List<PhotoInfoExt>();
		/// <summary>
		/// Each entry pairs the loader that issued a request with the result object for that
		/// request.
		/// </summary>
		private readonly List<Tuple<IDataLoader, PhotoRequestResult>> PendingRequests = new List<Tuple<IDataLoader, PhotoRequestResult>>();
		/// <summary>
		/// Created unsignaled, so any wait on it blocks until Set is called, and it stays open
		/// until Reset.
		/// </summary>
		private readonly ManualResetEvent ReloadGate = new ManualResetEvent(false);
		private readonly TimeSpan pollInterval = TimeSpan.FromMilliseconds(200);

		internal global::ToggleState Kind;
		internal AGInterfaces.UI.IAutoGRAPHShell Shell;
		internal AGInterfaces.UI.IServerInfo ServerInfo;

		private readonly RepositoryItem defaultRepository = new RepositoryItem();
		/// <summary>
		/// An alpha of 90 out of 255 makes the silver fill about 35% opaque.
		/// </summary>
		private readonly Brush overlayBrush = new SolidBrush(Color.FromArgb(90, Color.Silver));

		private bool grouped;
		private bool infoSelected;

		private System.ComponentModel.IContainer components;
		private ImageCollection images;
		private BarManager barManager;
		private Bar mainBar;
		private BarButtonItem loadItem;
		private BarButtonItem cancelItem;
		private BarEditItem progressItem;
		private RepositoryItemProgressBar progressBarEdit;
		private BarButtonItem reloadItem;
		private BarDockControl dockTop;
		private BarDockControl dockBottom;
		private BarDockControl dockLeft;
		private BarDockControl dockRight;
		private GridControl photoGrid;
		private GridView MainGridView;
		private GridColumn nameColumn;
		private GridColumn sizeColumn;
		private GridColumn dateColumn;
		private GridColumn pathColumn;
		private GridColumn typeColumn;
		private GridColumn selectedColumn;
		private GridColumn groupColumn;
		private MemoEdit infoMemo;
		private SplitterControl splitter;
		private RepositoryItemCheckEdit checkEdit;
		private Bar secondaryBar;
		private BarButtonItem groupItem;
		private RepositoryItemCheckEdit groupCheckEdit;
		private RepositoryItemTextEdit textEditRepo;
		private BarButtonItem chooseItem;
		private BarButtonItem sendItem;
		private BarEditItem CameraTypeEdit;
		private RepositoryItemComboBox infoSourceCombo;

		internal string PhotoFolder
		{
			get
			{
				// Without a shell an empty path is returned, so callers get no exception before
				// the shell is assigned.
				if (Shell == null) return string.Empty;

				return Shell.DevicesProvider.GetPhotoFolder();
			}
		}

		public bool isGrouped
		{
			get => grouped;
			set
			{
				grouped = value;
				// While grouped, the hint names the action the button will do next, which is
				// UnGroup. Group index 0 groups the grid by groupColumn, and -1 removes that
				// grouping.
				groupItem.ImageIndex = grouped ? 2 : 1;
				groupItem.Hint = grouped ? str_UnGroup : str_Group;
				groupColumn.GroupIndex = grouped ? 0 : -1;
			}
		}

		public PhotoLoaderUC()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Kind decides, in UpdateToolbarState, whether the camera type selector is shown.
		/// </summary>
		internal PhotoLoaderUC(global::ToggleState param)
		{
			InitializeComponent();
			Kind = param;
		}

		private void UpdateToolbarState(object sender, EventArgs e)
		{
			groupItem.ImageIndex = grouped ? 2 : 1;
			groupItem.Hint = grouped ? str_UnGroup : str_Group;
			groupColumn.GroupIndex = grouped ? 0 : -1;
			CameraTypeEdit.Visibility = Kind == global::ToggleState.PhotoListSelector ? BarItemVisibility.Always : BarItemVisibility.Never;
			if (CameraTypeEdit.Edit is RepositoryItemComboBox combo)
			{
				// The items are cleared before they are added, so repeated calls don't duplicate
				// GSM and Info in the list.
				combo.Items.Clear();
				combo.Items.AddRange(new object[] { str_GSM, str_Info });
				// The shown choice is restored from the infoSelected field, not from the previous
				// editor value.
				CameraTypeEdit.EditValue = infoSelected ? str_Info : str_GSM;
			}
		}

		private int? ReadSerialNumber(Guid device)
		{
			// The cast needs Shell to implement the non-UI shell interface as well. A null result
			// means the shell had no serial number for the device.
			return ((AGInterfaces.IAutoGRAPHShell) Shell).GetSerialNumber(device);
		}

		public string GetHostName(Guid guid)
		{
			// Reads the Host settings of the plugin instance, inheriting only along the devices
			// tree.
			var settings = ((AGInterfaces.IAutoGRAPHShell) Shell).GetMySettings(SettingsType.Host, ElementType.PluginInstance, guid, InheritType.DevicesTreeOnly);
			if (settings == null) return string.Empty;
			if (!settings.Any()) return string.Empty;
			// Only the first DataSourceSettings and its first remote point count. A missing link
			// at any step gives an empty string.
			var hostSettings = settings.OfType<DataSourceSettings>().FirstOrDefault();
			if (hostSettings == null) return string.Empty;
			var hostPoints = hostSettings.remotePoints;
			if (hostPoints == null) return string.Empty;
			if (!hostPoints.Any()) return string.Empty;
			return hostPoints[0].hostName;
		}

		public bool IsInfoSelected
		{
			// The getter reads the editor, so it follows a choice the user makes in the combo. The
			// infoSelected field changes only through the setter.
			get => (string)CameraTypeEdit.EditValue == str_Info;
			set
			{
				// The setter updates both, so a later UpdateToolbarState shows the same choice
				// again.
				CameraTypeEdit.EditValue = value ? str_Info : str_GSM;
				infoSelected = value;
			}
		}
	}
}
