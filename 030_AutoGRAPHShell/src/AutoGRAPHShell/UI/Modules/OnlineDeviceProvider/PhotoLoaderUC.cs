/*
 * A WinForms user control that lists device photos in a DevExpress grid, with a toolbar for
 * commands, grouping and an information selector. It keeps the shell and server references, the
 * list of loaded photos, pending loader requests, a cancel event and a 200 ms poll interval.
 * LockedState switches the toolbar and grid between their idle and loading states. isGrouped and
 * IsInfoSelected put the current state onto the toolbar items and the grouping column, and
 * RefreshCommandState applies that state again. Mode, set by the second constructor, decides
 * whether the information selector is shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.UI.Modules.DeviceDataHandler;
using BINParser;
using DataLoader;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using TKCommon;

namespace AutoGRAPHShell.UI.Modules.OnlineDeviceProvider
{
    public partial class PhotoLoaderUC : UserControl
    {
        /// <summary>
        /// Display strings are public fields marked Translatable. RefreshCommandState fills the
        /// selector combo from str_GSM and str_Info, and IsInfoSelected compares the edit value
        /// with str_Info by plain string equality, so both must hold the same values at both
        /// points.
        /// </summary>
        [Translatable]
        public string str_OnServer = "На сервере";
        [Translatable]
        public string str_OnDevice = "На устройстве";
        [Translatable]
        public string str_LoadingFromServer = "Загрузка с сервера";
        [Translatable]
        public string str_LoadingFromDevice = "Загрузка с устройства";
        [Translatable]
        public string str_Loaded = "Загружено";
        [Translatable]
        public string str_OperationComplete = "Операция выполнена";
        [Translatable]
        public string str_OperationWasCanceled = "Операция отменена";
        [Translatable]
        public string str_RequestListOfPhotosFromServer = "Запрос списка фотографий с сервера";
        [Translatable]
        public string str_ListOfPhotosFromDeviceLoaded = "Список фотографий с устройства загружен";
        [Translatable]
        public string str_NoNewPhotosFromDevice = "Нет новых фотографий на устройстве";
        [Translatable]
        public string str_ErrorDownloadingListOfPhotosFromServer = "Ошибка загрузки списка фотографий с сервера";
        [Translatable]
        public string str_ChoosePhotosToLoad = "Выберите фотографии для загрузки";
        [Translatable]
        public string str_RequestWasDeletedByTimeout = "Запрос был удален по тайм-ауту";
        [Translatable]
        public string str_ErrorHasOccured = "Произошла ошибка";
        [Translatable]
        public string str_ConnectionMissing = "Соединение отсутствует";
        [Translatable]
        public string str_LoadingListFromDevice = "Загрузка списка с устройства";
        [Translatable]
        public string str_LoadingPhotosFromDevice = "Загрузка фотографий с устройства";
        [Translatable]
        public string str_WaitingForDeviceResponse = "Ожидание ответа от устройства";
        [Translatable]
        public string str_Group = "Группировка";
        [Translatable]
        public string str_UnGroup = "Отменить группировку";
        [Translatable]
        public string str_Info = "Информация";
        [Translatable]
        public string str_GSM = "GSM";
        /// <summary>
        /// PhotoFolder allows this to be null, but FindSerialNumber calls it directly, so it must
        /// be assigned before that method runs.
        /// </summary>
        internal AGInterfaces.UI.IAutoGRAPHShell AutoGraphShell;
        internal AGInterfaces.UI.IServerInfo ServerInfo;
        private List<PhotoInfoExt> LoadedPhotos = new List<PhotoInfoExt>();
        internal PhotoLoaderKind Mode;
        /// <summary>
        /// Each entry pairs a data loader with the request result it belongs to.
        /// </summary>
        private readonly List<Tuple<IDataLoader, PhotoRequestResult>> PendingPhotoRequests = new List<Tuple<IDataLoader, PhotoRequestResult>>();
        /// <summary>
        /// Created unsignaled; once Set, it stays signaled until Reset is called.
        /// </summary>
        private readonly ManualResetEvent CancelSignal = new ManualResetEvent(false);
        private readonly TimeSpan pollInterval = TimeSpan.FromMilliseconds(200.0);
        /// <summary>
        /// Overlay colour is Silver with alpha 90 out of 255, so content beneath it stays visible.
        /// </summary>
        private readonly RepositoryItem placeholderRepository = new RepositoryItem();
        private readonly Brush overlayBrush = new SolidBrush(Color.FromArgb(90, Color.Silver));
        /// <summary>
        /// Backing field for isGrouped, read again by RefreshCommandState.
        /// </summary>
        private bool grouped;
        /// <summary>
        /// Remembers the last IsInfoSelected value so RefreshCommandState can restore the combo
        /// selection after rebuilding its items.
        /// </summary>
        private bool infoSelected;
        private IContainer components;
        private DevExpress.Utils.ImageCollection imageList;
        private BarManager barManager;
        private Bar mainBar;
        private BarButtonItem sendItem;
        private BarButtonItem removeItem;
        private BarEditItem modeItem;
        private RepositoryItemProgressBar progressRepository;
        private BarButtonItem lockedItem;
        private BarDockControl topDock;
        private BarDockControl bottomDock;
        private BarDockControl leftDock;
        private BarDockControl rightDock;
        private GridControl photoGrid;
        private GridView gridView;
        private GridColumn statusColumn;
        private GridColumn dateColumn;
        private GridColumn pathColumn;
        private GridColumn sizeColumn;
        private GridColumn typeColumn;
        private GridColumn selectColumn;
        private GridColumn groupColumn;
        private MemoEdit infoMemo;
        private SplitterControl splitter;
        private RepositoryItemCheckEdit selectRepository;
        private Bar secondaryBar;
        private BarButtonItem groupItem;
        private RepositoryItemCheckEdit groupCheckRepository;
        private RepositoryItemTextEdit textRepository;
        private BarButtonItem firstItem;
        private BarButtonItem secondItem;
        private BarEditItem infoSelectorItem;
        private RepositoryItemComboBox infoComboRepository;

        /// <summary>
        /// Gives an empty string when no shell is attached; otherwise the folder comes from the
        /// shell's devices provider.
        /// </summary>
        internal string PhotoFolder
        {
            get
            {
                return ((AutoGraphShell == null) ? string.Empty : AutoGraphShell.DevicesProvider.GetPhotoFolder());
            }
        }

        /// <summary>
        /// Write-only. While the control is disposing or has no window handle, the value is dropped
        /// and not stored, so it has to be set again later. Off the UI thread, Invoke runs the same
        /// updates synchronously. For example, true disables every command except lockedItem, shows
        /// the mode item, makes the grid read-only and sets the AppStarting cursor. False with zero
        /// grid rows enables group, send and the selector, but first, second and remove stay
        /// disabled.
        /// </summary>
        private bool LockedState
        {
            set
            {
                bool isLoading = value;
                if (base.Disposing || !base.IsHandleCreated)
                {
                    return;
                }
                if (base.InvokeRequired)
                {
                    Invoke(new Action(delegate
                    {
                        firstItem.Enabled = (secondItem.Enabled = (removeItem.Enabled = (!isLoading && gridView.DataRowCount > 0)));
                        groupItem.Enabled = (sendItem.Enabled = (infoSelectorItem.Enabled = !isLoading));
                        lockedItem.Enabled = isLoading;
                        modeItem.Visibility = (isLoading ? BarItemVisibility.Always : BarItemVisibility.Never);
                        gridView.OptionsBehavior.Editable = !isLoading;
                        photoGrid.Cursor = (isLoading ? Cursors.AppStarting : Cursors.Default);
                    }));
                    return;
                }
                firstItem.Enabled = (secondItem.Enabled = (removeItem.Enabled = (!isLoading && gridView.DataRowCount > 0)));
                groupItem.Enabled = (sendItem.Enabled = (infoSelectorItem.Enabled = !isLoading));
                lockedItem.Enabled = isLoading;
                modeItem.Visibility = (isLoading ? BarItemVisibility.Always : BarItemVisibility.Never);
                gridView.OptionsBehavior.Editable = !isLoading;
                photoGrid.Cursor = (isLoading ? Cursors.AppStarting : Cursors.Default);
            }
        }

        /// <summary>
        /// Image index 2 with the "ungroup" hint means grouped, and 1 with the "group" hint means
        /// flat. GroupIndex 0 groups rows by groupColumn, and -1 removes that grouping.
        /// </summary>
        public bool isGrouped
        {
            get
            {
                return grouped;
            }
            set
            {
                grouped = value;
                groupItem.ImageIndex = (grouped ? 2 : 1);
                groupItem.Hint = (grouped ? str_UnGroup : str_Group);
                groupColumn.GroupIndex = (grouped ? 0 : -1);
            }
        }

        /// <summary>
        /// The getter reads the editor's current value, not the field, so a choice the user makes
        /// in the combo shows up here. The setter updates both the editor and the field.
        /// </summary>
        public bool IsInfoSelected
        {
            get
            {
                return (string)infoSelectorItem.EditValue == str_Info;
            }
            set
            {
                infoSelectorItem.EditValue = (value ? str_Info : str_GSM);
                infoSelected = value;
            }
        }

        /// <summary>
        /// Leaves Mode at its default value; the other constructor sets it explicitly.
        /// </summary>
        public PhotoLoaderUC()
        {
            InitializeComponent();
        }

        internal PhotoLoaderUC(PhotoLoaderKind applicationUseType)
        {
            InitializeComponent();
            Mode = applicationUseType;
        }

        /// <summary>
        /// Event handler that applies the grouping visuals from the field without going through the
        /// setter. It shows the selector only in PHOTOVIEWER mode. The combo items are cleared
        /// before being added, so repeated calls do not stack duplicates, and they pick up the
        /// current string values. If the editor is not a combo box, the items and selection are
        /// left unchanged.
        /// </summary>
        private void RefreshCommandState(object sender, EventArgs e)
        {
            groupItem.ImageIndex = (grouped ? 2 : 1);
            groupItem.Hint = (grouped ? str_UnGroup : str_Group);
            groupColumn.GroupIndex = (grouped ? 0 : -1);
            infoSelectorItem.Visibility = ((Mode == PhotoLoaderKind.PHOTOVIEWER) ? BarItemVisibility.Always : BarItemVisibility.Never);
            RepositoryItemComboBox repositoryItemComboBox = infoSelectorItem.Edit as RepositoryItemComboBox;
            if (repositoryItemComboBox != null)
            {
                repositoryItemComboBox.Items.Clear();
                repositoryItemComboBox.Items.AddRange(new object[]
                {
                    str_GSM,
                    str_Info
                });
                infoSelectorItem.EditValue = (infoSelected ? str_Info : str_GSM);
            }
        }

        /// <summary>
        /// Passes straight through to the shell, so a null result from it comes back unchanged.
        /// </summary>
        private int? FindSerialNumber(Guid deviceVersionGuid)
        {
            return AutoGraphShell.GetSerialNumber(deviceVersionGuid);
        }
    }
}
