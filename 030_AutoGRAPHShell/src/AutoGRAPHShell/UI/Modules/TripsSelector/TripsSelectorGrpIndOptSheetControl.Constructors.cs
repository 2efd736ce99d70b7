/*
 * Constructs and loads the trip-grouping options sheet, a WinForms user control that edits a
 * device's trip splitters in DevExpress grids. The parameterized constructor only stores the
 * shell, device GUID and splitter set. The real setup waits for the Load event, because the grids,
 * repositories and lookups it builds need the shell and the device GUID. The public LookUpEditItem
 * arrays pair enum values with the captions shown to the user.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Modules.TripsSelector;
using AutoGRAPHShell.UI.Classes;
using AutoGRAPHShell.UI.Controls;
using AutoGRAPHShell.UI.Extenders;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Views.Layout.ViewInfo;
using DevExpress.XtraGrid.Views.WinExplorer;
using DevExpress.XtraGrid.Views.WinExplorer.ViewInfo;
using DevExpress.XtraLayout;
using DevExpress.XtraTreeList.Nodes;

namespace AutoGRAPHShell.UI.Modules.TripsSelector
{
    public partial class TripsSelectorGrpIndOptSheetControl : UserControl
    {
        /// <summary>
        /// One grid per trip sharer type, filled elsewhere in the class.
        /// </summary>
        private readonly Dictionary<TripSharerType, GridControl>
            gridsByTripSharerType = new Dictionary<TripSharerType, GridControl>(); 

        private readonly List<TripSharerType> tripSharerTypes = new List<TripSharerType>();
        
        /// <summary>
        /// With error set to true, any compiled call to this constructor is rejected, while
        /// creation through reflection still works. It leaves Shell, deviceGuid and splitters
        /// unset.
        /// </summary>
        [Obsolete("Use constructor with parameters", true)]
        public TripsSelectorGrpIndOptSheetControl()
        {
            InitializeComponent();
        }
        
        public TripsSelectorGrpIndOptSheetControl(AGInterfaces.UI.IAutoGRAPHShell shell, Guid deviceGuid, TripSplitters splitters)
        {
            InitializeComponent();

            Shell = shell;
            this.deviceGuid = deviceGuid;

            // A null splitter set leaves the field at its default, and HandleLoad then skips
            // binding the grid's data source.
            if (splitters == null) return;

            this.splitters = splitters;
        }

        /// <summary>
        /// Each entry maps a TripSharerType value to its caption in the type column's lookup.
        /// </summary>
        [Translatable]
        public LookUpEditItem[] repositoryTypeGridColumnItems = new LookUpEditItem[]
        {
            new LookUpEditItem(TripSharerType.BySchedule, "Расписание"),
            new LookUpEditItem(TripSharerType.ByGroup, "Группа"),
            new LookUpEditItem(TripSharerType.ByDays, "Суточные"),
            new LookUpEditItem(TripSharerType.ByCallback, "Обратная связь"),
            new LookUpEditItem(TripSharerType.ByDay, "День недели"),
            new LookUpEditItem(TripSharerType.ByLocation, "Местоположение"),
            new LookUpEditItem(TripSharerType.ByTime, "Время суток"),
            new LookUpEditItem(TripSharerType.ByUserData, "Пользовательские данные"),
            new LookUpEditItem(TripSharerType.ByTripSpeed, "Скорость поездок"),
            new LookUpEditItem(TripSharerType.ByFuel, "Топливо"),
            new LookUpEditItem(TripSharerType.ByRoute,"Маршруты")
        };
        
        [Translatable]
        public LookUpEditItem[] repositoryJoinToGridColumnItems = new LookUpEditItem[]
        {
            new LookUpEditItem(TripJoinTo.ByGroup, "Группа"),
            new LookUpEditItem(TripJoinTo.BySubgroup, "Подгруппа")
        };

        /// <summary>
        /// Operator.Nope takes a blank caption so that "no operator" shows as an empty cell.
        /// </summary>
        public LookUpEditItem[] operatorLookUpEditItems = new LookUpEditItem[]
        {
            new LookUpEditItem(Operator.Nope, " "),
            new LookUpEditItem(Operator.Contains, "Содержит"),
            new LookUpEditItem(Operator.Eq, "Равен"),
            new LookUpEditItem(Operator.Gt, "Больше"),
            new LookUpEditItem(Operator.Lt, "Меньше"),
            new LookUpEditItem(Operator.NotEq, "Не равно"),
        };

        [Translatable]
        public LookUpEditItem[] repositoryGFCondGridColumnItems = new LookUpEditItem[]
        {
            new LookUpEditItem(GFShareCondition.Nope, ""),
            new LookUpEditItem(GFShareCondition.LessThan, "Меньше чем"),
            new LookUpEditItem(GFShareCondition.GreaterThan, "Больше чем"),
            new LookUpEditItem(GFShareCondition.DividedBy, "Не превышает"),
            new LookUpEditItem(GFShareCondition.Equal, "Равен"),
        };
        
        [Translatable]
        public string str_ChangeTypeQuestion = 
            "Вы уверены что хотите изменить тип способа группировки" + Environment.NewLine + 
            "текущая конфигурация будет потеряна!";
        [Translatable]
        public string str_SetDefaultSettingsQuestion = "Установить настройки по умолчанию";

        /// <summary>
        /// The order matters: translation and sharer-grid setup come first, the repository must be
        /// assigned before typeGridColumn reads its item from it, and the data binding comes last.
        /// </summary>
        private void HandleLoad(object sender, EventArgs e)
        {
            // Returning in design mode keeps the designer from running code that needs a live
            // Shell.
            if (DesignMode) return;

            this.TranslateForm();

            InitializeSharerGrids();
            LoadDevicePrmNames();

            grid.ExternalRepository = new RegistryValuePersistentRepository(
                Shell, grid.LookAndFeel, new[] { PropType.GroupedBySetOpts },
                deviceGuid, null, false, false, true);
            // This cast always succeeds because the instance assigned just above has exactly this
            // type.
            typeGridColumn.ColumnEdit = ((RegistryValuePersistentRepository)grid.ExternalRepository)
                .GetRepositoryItem(PropType.GroupedBySetOpts, null);

            LoadLookUpItems();

            // The cast to the non-UI shell interface is needed to reach GetElementNodes. Only the
            // first project node returned is used, and its GUID becomes elementGuid.
            elementGuid = ((AGInterfaces.IAutoGRAPHShell)Shell)
                .GetElementNodes(ElementType.Projects, default(Guid), true)[0].GUID;

            if (splitters != null)
                splitterBindingSource.DataSource = splitters.Splitters;

            SetupCopyPaste(GlobalSettings.CommonFields);
        }
    }
}
