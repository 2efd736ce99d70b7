/*
 * Builds the administrator's tree of per-module settings restrictions and the list of roles that
 * appear in them. The installed modules are sorted and neighbouring look-alikes are flagged. Each
 * module's settings sheets for software and for five element kinds are passed to
 * CollectModuleSettings, which fills limit lists by ref. Provider nodes and child module nodes
 * keep their module and limit list as a Tuple in Tag. A later pass adds three columns per limit
 * slot and writes values from those Tags. Focus handlers stay detached while the tree is filled,
 * and skin colours are applied now and after each look-and-feel change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.UI.Classes;
using AutoGRAPHShell.UI.Extenders;
using AGInterfaces;
using AGInterfaces.Classes;
using AGInterfaces.UI;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraWaitForm;

namespace AutoGRAPHShell.UI
{
	/// <summary>
	///   Форма администратора
	/// </summary>
	public partial class AdministrativeForm : CustomSetupForm
	{
		#region Константы

		private const string AdminRoleName = "admin";

		/// <summary>
		///   Уровень безопасности доступа к настройкам по умолчанию
		/// </summary>
		public const SecurityLevel DefaultSecurityLevel = SecurityLevel.Other;

		/// <summary>
		/// Column index at which per-limit values start being written. Each limit uses three
		/// neighbouring columns from here, so limit k starts at 2 + 3k; the second limit, for
		/// example, starts at column 5.
		/// </summary>
		private const Int32 InitialLayoutMode = 2;

		#endregion

		#region Переменные

		private AdministrativeEntry CurrentRole;

		/// <summary>
		/// Static, so these colour and pen arrays are shared by every instance of the form.
		/// </summary>
		private static Color[] RowBackColors;
		private static Pen[] NormalRowPens;
		private static Pen[] FocusedRowPens;

		private Boolean IsExitRequested;
		private Boolean isSyncing;
		private Boolean IsBusy;

		private ModuleLoadState primaryEntry;
		private ModuleLoadState lastSelectedModule;

		private System.Windows.Forms.Timer refreshTimer;
		private System.ComponentModel.IContainer components;
		private SimpleButton ApplyButton;
		private SimpleButton RestoreDefaultsButton;
		private SimpleButton ExpandButton;
		private CheckEdit AutosaveCheckBox;
		private GroupControl ModuleGroup;
		private TreeList moduleTree;
		private LayoutControl MainLayout;
		private LayoutControlGroup RootLayoutGroup;
		private LayoutControlItem TreeLayoutItem;
		private ImageCollection TreeImages;
		private BackgroundWorkerWithToken LoadWorker;
		private RepositoryItemMemoEdit MemoEditor;
		private RepositoryItemImageComboBox SecurityLevelEditor;
		private TreeListColumn NameColumn;
		private RepositoryItemImageComboBox IndicatorEditor;
		private PanelControl DetailsPanel;
		private LayoutControlItem LeftPanelItem;
		private SplitterItem LeftSplitter;
		private BarDockControl TopDock;
		private BarDockControl BottomDock;
		private BarDockControl LeftDock;
		private BarDockControl RightDock;
		private BarManager ToolbarManager;
		private Bar MainBar;
		private BarButtonItem ApplyItem;
		private BarButtonItem ResetItem;
		private BarButtonItem ExitItem;
		private Bar StatusBar;
		private BarStaticItem StatusUserItem;
		private BarStaticItem StatusRoleItem;
		private BarStaticItem StatusTimeItem;
		private BarStaticItem StatusModeItem;
		private BarStaticItem StatusCountItem;
		private BarStaticItem StatusInfoItem;
		private ProgressPanel LoadingPanel;
		private LabelControl HeaderLabel;
		private PanelControl FooterPanel;
		private Bar OptionsBar;
		private BarEditItem ElementSelectorItem;
		private RepositoryItemLookUpEdit ElementLookUpEditor;
		private BarButtonItem ExpandItem;
		private BarButtonItem CollapseItem;
		private BarStaticItem StatusSelectionItem;
		private TreeListColumn LevelColumn;
		private RepositoryItemImageComboBox StateEditor;
		private BarStaticItem StatusElementItem;
		private BarStaticItem StatusSheetItem;
		private BarStaticItem StatusModuleItem;
		private BarStaticItem StatusStateItem;

		[Translatable]
		public string str_SetQuestion = "";

		[Translatable]
		public string str_Role = "";

		#endregion

		#region Конструктор

		/// <summary>
		///   Создаёт объект класса <see cref="AdministrativeForm" />
		/// </summary>
		public AdministrativeForm()
		{
			InitializeComponent();
		}
		#endregion

		#region Обработчики событий

		/// <summary>
		/// The sender is cast to UserLookAndFeel, so this handler only suits look-and-feel events;
		/// any other sender type throws InvalidCastException.
		/// </summary>
		private void OnStyleChanged(Object sender, EventArgs e)
		{
			ApplySkinColors((UserLookAndFeel) sender);
		}

		/// <summary>
		///   Заполняет дерево ограничений модулей
		/// </summary>
		/// <param name="sender">объект, инициировавший событие</param>
		/// <param name="e">параметры события</param>
		private void PopulateSettingsTree(Object sender, EventArgs e)
		{
			// The header begins with the no-options text before anything is loaded.
			HeaderLabel.Text = GlobalSettings.CommonFields.str_NoOptions;

			// A saved size is restored only when one was stored (non-empty). It is first trimmed
			// to the working area of the screen that holds the main window, then applied together
			// with the left panel width.
			if (OptionsStore.formSize != Size.Empty)
			{
				DesktopStoreExtenders.trimFormSize(OptionsStore, Screen.GetWorkingArea(AppStartup.MainWindow));

				this.Size = OptionsStore.formSize;
				LeftPanelItem.Width = OptionsStore.leftLayoutWidth;
			}

			// Centering happens at the restored size; the saved window state is applied only
			// afterwards, so a maximized state is not overridden by the centering.
			CenterToParent();

			if (OptionsStore.formSize != Size.Empty)
			{
				WindowState = OptionsStore.formState;
			}

			// The editor items hold their values as strings; parsing them into SecurityLevel makes
			// edit values compare as typed enum values. Enum.Parse throws if a string is not a
			// member name.
			foreach (ImageComboBoxItem item in SecurityLevelEditor.Items)  //преобразуем элементы в типизированные
			{
				item.Value = Enum.Parse(typeof(SecurityLevel), item.Value.ToString());
			}

			// Applies the current skin colours once, then subscribes so later skin changes reapply
			// them.
			OnStyleChanged(moduleTree.LookAndFeel, e);
			moduleTree.LookAndFeel.StyleChanged += OnStyleChanged;

			#region Получаем описание всех модулей, разбираем описание

			// The duplicate scan below only compares adjacent pairs, so it only catches look-alike
			// modules that the comparer places next to each other.
			List<InstalledModule> _modules = new List<InstalledModule>(AppStartup.AppSettings.GetModulesIncludesAutoAdded().Cast<InstalledModule>());
			_modules.Sort(new InstalledModuleComparer());

			// Flags modules whose name matches its neighbour's (ignoring case), whose caption also
			// matches, and where both or neither have a parent. For example, if items 3 and 4
			// match, both flags are set, and both rows later show as "Caption\Name". With fewer
			// than two modules the loop does not run.
			Boolean[] _sameProviderFlags = new Boolean[_modules.Count];

			for (Int32 _item1 = 0, _item2 = 1; _item2 < _modules.Count; _item1++, _item2++)
			{
				if (String.Compare(_modules[_item1].ModuleInfo.ModuleName, _modules[_item2].ModuleInfo.ModuleName, true) == 0)
				{
					// The cast to MultiCaption throws if a module is not one.
					if (String.Compare(((MultiCaption) _modules[_item1]).Caption, ((MultiCaption) _modules[_item2]).Caption, true) == 0 && (_modules[_item1].parentModule == null) == (_modules[_item2].parentModule == null))
					{
						_sameProviderFlags[_item1] = _sameProviderFlags[_item2] = true;
					}
				}
			}

			#endregion

			// Holds the ModuleInfo of the last module seen. Because the list is sorted,
			// consecutive modules whose ModuleInfo compares equal under != share one provider
			// node.
			ModuleClassInfo selectedModuleInfo = null;

			TreeListNode providerNode = null;
			// The node to focus after filling. It is set when a saved class name or module name
			// matches; a later match replaces an earlier one.
			TreeListNode rightNode = null;

			// The largest limit count of any node, which decides how many three-column groups are
			// added.
			Int32 _maxSettingsCount = 0;

			#region Анализируем ограничения всех модулей. Заполняем дерево ограничений

			// Redraw and sorting are suspended, and the focus handlers are detached so that adding
			// nodes does not run them. They are reattached before EndSort and EndUpdate.
			moduleTree.BeginUpdate();
			moduleTree.BeginSort();
			moduleTree.FocusedNodeChanged -= HandleFocusedNodeChanged;
			moduleTree.FocusedColumnChanged -= HandleFocusedColumnChanged;
			for (Int32 _index = 0; _index < _modules.Count; _index++)
			{
				InstalledModule installedModule = _modules[_index];

				// The GUID at index 0 of each collection is used, so every collection must hold at
				// least one node or indexing throws.
				Guid nodeGUID = AppStartup.AppSettings.Devices.Nodes[0].GUID;
				Guid geozoneGUID = AppStartup.AppSettings.GeoFences.Nodes[0].GUID;
				Guid driverGUID = AppStartup.AppSettings.Drivers.Nodes[0].GUID;
				Guid implementGUID = AppStartup.AppSettings.Implements.Nodes[0].GUID;
				Guid taskGUID = AppStartup.AppSettings.Tasks.Nodes[0].GUID;

				// Software-level sheets are requested with Guid.Empty and without inheritance.
				Object softwareSettingsSheet = installedModule.ShellProvider.GetMySettings(
					SettingsType.Info,
					ElementType.Software, Guid.Empty, InheritType.NoInheritance);

				Object softwareModuleSheet = installedModule.ShellProvider.GetMySettings(
					SettingsType.ModuleInfo,
					ElementType.Software, Guid.Empty, InheritType.NoInheritance);

				// For each element kind, the AccessLevel sheet of that first node is paired with
				// the module's Info settings object.
				Object nodeSettingsSheet = installedModule.ShellProvider.GetMySettings(
					SettingsType.AccessLevel,
					ElementType.Autograph, nodeGUID, InheritType.NoInheritance);
				Object nodeSettingsInfo = installedModule.Module.GetSettingsObject(installedModule.ShellProvider, SettingsType.Info, ElementType.Autograph);

				Object geozoneSettingsSheet = installedModule.ShellProvider.GetMySettings(
					SettingsType.AccessLevel,
					ElementType.GeoFence, geozoneGUID, InheritType.NoInheritance);
				Object geozoneSettingsInfo = installedModule.Module.GetSettingsObject(installedModule.ShellProvider, SettingsType.Info, ElementType.GeoFence);

				Object driverSettingsSheet = installedModule.ShellProvider.GetMySettings(
					SettingsType.AccessLevel,
					ElementType.Driver, driverGUID, InheritType.NoInheritance);
				Object driverSettingsInfo = installedModule.Module.GetSettingsObject(installedModule.ShellProvider, SettingsType.Info, ElementType.Driver);

				Object implementSettingsSheet = installedModule.ShellProvider.GetMySettings(
					SettingsType.AccessLevel,
					ElementType.Plugin, implementGUID, InheritType.NoInheritance);
				Object implementSettingsInfo = installedModule.Module.GetSettingsObject(installedModule.ShellProvider, SettingsType.Info, ElementType.Plugin);

				Object taskSettingsSheet = installedModule.ShellProvider.GetMySettings(
					SettingsType.AccessLevel,
					ElementType.Task, taskGUID, InheritType.NoInheritance);
				Object taskSettingsInfo = installedModule.Module.GetSettingsObject(installedModule.ShellProvider, SettingsType.Info, ElementType.Task);

				// Limits for the module's own child node. Only top-level modules (no parent)
				// collect ModuleAccessLevel and ModuleInfo limits; child modules leave this list
				// empty and so get no child node.
				List<ModuleLoadState> nodeLimits = new List<ModuleLoadState>();

				if (installedModule.parentModule == null)
				{
					CollectModuleSettings(
						installedModule, ref nodeLimits,
						ElementType.Software, SettingsType.ModuleInfo,
						softwareSettingsSheet, softwareModuleSheet, null, null, Guid.Empty);
					CollectModuleSettings(
						installedModule, ref nodeLimits,
						ElementType.Autograph, SettingsType.ModuleAccessLevel,
						softwareSettingsSheet, softwareModuleSheet, nodeSettingsSheet, nodeSettingsInfo, nodeGUID);
					CollectModuleSettings(
						installedModule, ref nodeLimits,
						ElementType.Autograph, SettingsType.ModuleInfo,
						softwareSettingsSheet, softwareModuleSheet, nodeSettingsSheet, nodeSettingsInfo, nodeGUID);
					CollectModuleSettings(
						installedModule, ref nodeLimits,
						ElementType.GeoFence, SettingsType.ModuleAccessLevel,
						softwareSettingsSheet, softwareModuleSheet, geozoneSettingsSheet, geozoneSettingsInfo, geozoneGUID);
					CollectModuleSettings(
						installedModule, ref nodeLimits,
						ElementType.GeoFence, SettingsType.ModuleInfo,
						softwareSettingsSheet, softwareModuleSheet, geozoneSettingsSheet, geozoneSettingsInfo, geozoneGUID);
					CollectModuleSettings(
						installedModule, ref nodeLimits,
						ElementType.Driver, SettingsType.ModuleAccessLevel,
						softwareSettingsSheet, softwareModuleSheet, driverSettingsSheet, driverSettingsInfo, driverGUID);
					CollectModuleSettings(
						installedModule, ref nodeLimits,
						ElementType.Driver, SettingsType.ModuleInfo,
						softwareSettingsSheet, softwareModuleSheet, driverSettingsSheet, driverSettingsInfo, driverGUID);
					CollectModuleSettings(
						installedModule, ref nodeLimits,
						ElementType.Plugin, SettingsType.ModuleAccessLevel,
						softwareSettingsSheet, softwareModuleSheet, implementSettingsSheet, implementSettingsInfo, implementGUID);
					CollectModuleSettings(
						installedModule, ref nodeLimits,
						ElementType.Plugin, SettingsType.ModuleInfo,
						softwareSettingsSheet, softwareModuleSheet, implementSettingsSheet, implementSettingsInfo, implementGUID);
					CollectModuleSettings(
						installedModule, ref nodeLimits,
						ElementType.Task, SettingsType.ModuleAccessLevel,
						softwareSettingsSheet, softwareModuleSheet, taskSettingsSheet, taskSettingsInfo, taskGUID);
					CollectModuleSettings(
						installedModule, ref nodeLimits,
						ElementType.Task, SettingsType.ModuleInfo,
						softwareSettingsSheet, softwareModuleSheet, taskSettingsSheet, taskSettingsInfo, taskGUID);
				}

				// A provider node is considered only when ModuleInfo changes from the previous
				// module. Its detail limits use the AccessLevel and Info settings types.
				if (selectedModuleInfo != installedModule.ModuleInfo)
				{
					selectedModuleInfo = installedModule.ModuleInfo;

					List<ModuleLoadState> detailLimits = new List<ModuleLoadState>();

					CollectModuleSettings(
						installedModule, ref detailLimits,
						ElementType.Software, SettingsType.Info,
						softwareSettingsSheet, softwareModuleSheet, null, null, Guid.Empty);
					CollectModuleSettings(
						installedModule, ref detailLimits,
						ElementType.Autograph, SettingsType.AccessLevel,
						softwareSettingsSheet, softwareModuleSheet, nodeSettingsSheet, nodeSettingsInfo, nodeGUID);
					CollectModuleSettings(
						installedModule, ref detailLimits,
						ElementType.Autograph, SettingsType.Info,
						softwareSettingsSheet, softwareModuleSheet, nodeSettingsSheet, nodeSettingsInfo, nodeGUID);
					CollectModuleSettings(
						installedModule, ref detailLimits,
						ElementType.GeoFence, SettingsType.AccessLevel,
						softwareSettingsSheet, softwareModuleSheet, geozoneSettingsSheet, geozoneSettingsInfo, geozoneGUID);
					CollectModuleSettings(
						installedModule, ref detailLimits,
						ElementType.GeoFence, SettingsType.Info,
						softwareSettingsSheet, softwareModuleSheet, geozoneSettingsSheet, geozoneSettingsInfo, geozoneGUID);
					CollectModuleSettings(
						installedModule, ref detailLimits,
						ElementType.Driver, SettingsType.AccessLevel,
						softwareSettingsSheet, softwareModuleSheet, driverSettingsSheet, driverSettingsInfo, driverGUID);
					CollectModuleSettings(
						installedModule, ref detailLimits,
						ElementType.Driver, SettingsType.Info,
						softwareSettingsSheet, softwareModuleSheet, driverSettingsSheet, driverSettingsInfo, driverGUID);
					CollectModuleSettings(
						installedModule, ref detailLimits,
						ElementType.Plugin, SettingsType.AccessLevel,
						softwareSettingsSheet, softwareModuleSheet, implementSettingsSheet, implementSettingsInfo, implementGUID);
					CollectModuleSettings(
						installedModule, ref detailLimits,
						ElementType.Plugin, SettingsType.Info,
						softwareSettingsSheet, softwareModuleSheet, implementSettingsSheet, implementSettingsInfo, implementGUID);
					CollectModuleSettings(
						installedModule, ref detailLimits,
						ElementType.Task, SettingsType.AccessLevel,
						softwareSettingsSheet, softwareModuleSheet, taskSettingsSheet, taskSettingsInfo, taskGUID);
					CollectModuleSettings(
						installedModule, ref detailLimits,
						ElementType.Task, SettingsType.Info,
						softwareSettingsSheet, softwareModuleSheet, taskSettingsSheet, taskSettingsInfo, taskGUID);

					// When both lists are empty, neither a provider node nor a module node is
					// added, and providerNode keeps its previous value.
					if (!detailLimits.Any() && !nodeLimits.Any())
					{
						continue;
					}

					providerNode = moduleTree.Nodes.Add();
					// The Tag tuple is read back later to fill the columns, so its shape must
					// match the casts in the filling loops.
					providerNode.Tag = new Tuple<InstalledModule, List<ModuleLoadState>>(installedModule, detailLimits);
					// Image index 0 marks provider rows; module rows use 1.
					providerNode.ImageIndex =
						providerNode.SelectImageIndex = 0;
					providerNode.SetValue(NameColumn, selectedModuleInfo.ModuleName);

					// A provider whose TypeName equals the saved class name becomes the focus
					// target.
					if (selectedModuleInfo.TypeName == OptionsStore.selectedClassName)
					{
						rightNode = providerNode;
					}

					if (_maxSettingsCount < detailLimits.Count)
					{
						_maxSettingsCount = detailLimits.Count;
					}
				}

				if (nodeLimits.Any())
				{
					// Flagged duplicates get the module name appended, so caption "Reports" with
					// name "R2" shows as "Reports\R2".
					String providerName = ((MultiCaption) installedModule).Caption;

					if (_sameProviderFlags[_index])
					{
						providerName = $@"{providerName}\{installedModule.Name}";
					}

					// The module node hangs under the most recent provider node.
					TreeListNode moduleNode = providerNode.Nodes.Add();
					moduleNode.Tag = new Tuple<InstalledModule, List<ModuleLoadState>>(installedModule, nodeLimits);
					moduleNode.ImageIndex =
						moduleNode.SelectImageIndex = 1;
					moduleNode.SetValue(NameColumn, providerName);

					if (installedModule.Name == OptionsStore.selectedModuleName)
					{
						rightNode = moduleNode;
					}

					if (_maxSettingsCount < nodeLimits.Count)
					{
						_maxSettingsCount = nodeLimits.Count;
					}
				}
			}

			// Each limit slot gets three columns: a fixed 24 px indicator that cannot take focus,
			// a memo column for the reason text, and a fixed 24 px security-level editor. That
			// last column does not set AllowFocus false, so it can be focused. A maximum of 4
			// limits adds 12 columns.
			for (Int32 _column = 0; _column < _maxSettingsCount; _column++)
			{
				TreeListColumn _newCol = moduleTree.Columns.Add();
				_newCol.Width = 24;
				_newCol.ColumnEdit = IndicatorEditor;
				_newCol.OptionsColumn.FixedWidth = true;
				_newCol.OptionsColumn.AllowFocus = false;
				_newCol.OptionsColumn.AllowMove = false;
				_newCol.OptionsColumn.AllowSize = false;
				_newCol.OptionsColumn.AllowSort = false;
				_newCol.Visible = true;

				_newCol = moduleTree.Columns.Add();
				_newCol.ColumnEdit = MemoEditor;
				_newCol.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
				_newCol.OptionsColumn.AllowFocus = false;
				_newCol.OptionsColumn.AllowMove = false;
				_newCol.OptionsColumn.AllowSort = false;
				_newCol.Visible = true;

				_newCol = moduleTree.Columns.Add();
				_newCol.Width = 24;
				_newCol.ColumnEdit = SecurityLevelEditor;
				_newCol.OptionsColumn.FixedWidth = true;
				_newCol.OptionsColumn.AllowMove = false;
				_newCol.OptionsColumn.AllowSize = false;
				_newCol.OptionsColumn.AllowSort = false;
				_newCol.Visible = true;
			}

			// The SortedSet removes duplicate role entries and keeps them ordered for the lookup.
			SortedSet<AdministrativeEntry> forSetters = new SortedSet<AdministrativeEntry>();

			foreach (TreeListNode providerNodesIterator in moduleTree.Nodes)
			{
				Int32 col = InitialLayoutMode;
				// Each limit writes its indicator value and reason text, then skips the third
				// column of its group.
				foreach (ModuleLoadState SettingsLimit in ((Tuple<InstalledModule, List<ModuleLoadState>>) providerNodesIterator.Tag).Item2)
				{
					// Every role name in the limit's securityLevel keys is added to the role set.
					forSetters.UnionWith(from x in SettingsLimit.securityLevel.Keys select (new AdministrativeEntry(x.roleName)));
					// First() throws if securityLevel is empty. The first key alone supplies the
					// element and settings type for the indicator.
					KeyValuePair<SettingsSheetInfo, SecurityLevel> ele = SettingsLimit.securityLevel.First();
					SettingsSheetInfo myLevel = ele.Key;
					// The indicator value is (elementType − 1) × 2, plus 1 for a non-software Info
					// sheet. If elementType's numeric value were 3, Info gives 5 and AccessLevel
					// gives 4.
					providerNodesIterator.SetValue(moduleTree.Columns[col++], ((Int32)myLevel.elementType - 1) * 2 + ((myLevel.elementType != ElementType.Software && myLevel.settingsType == SettingsType.Info) ? 1 : 0));
					providerNodesIterator.SetValue(moduleTree.Columns[col++], SettingsLimit.reasonText.Text);

					col++;
				}
				foreach (TreeListNode treeListNodesIterator in providerNodesIterator.Nodes)
				{
					Int32 _col = InitialLayoutMode;
					foreach (ModuleLoadState SettingsLimit in ((Tuple<InstalledModule, List<ModuleLoadState>>) treeListNodesIterator.Tag).Item2)
					{
						forSetters.UnionWith(from x in SettingsLimit.securityLevel.Keys select (new AdministrativeEntry(x.roleName)));
						KeyValuePair<SettingsSheetInfo, SecurityLevel> ele = SettingsLimit.securityLevel.First();
						SettingsSheetInfo myLevel = ele.Key;
						// Module rows add 1 for ModuleInfo rather than Info, matching the settings
						// types collected for them.
						treeListNodesIterator.SetValue(moduleTree.Columns[_col++], ((Int32)myLevel.elementType - 1) * 2 + ((myLevel.elementType != ElementType.Software && myLevel.settingsType == SettingsType.ModuleInfo) ? 1 : 0));
						treeListNodesIterator.SetValue(moduleTree.Columns[_col++], SettingsLimit.reasonText.Text);

						_col++;
					}
				}
			}

			#endregion

			// Handlers are back in place before focus is set below, so focusing rightNode raises
			// HandleFocusedNodeChanged.
			moduleTree.FocusedNodeChanged += HandleFocusedNodeChanged;
			moduleTree.FocusedColumnChanged += HandleFocusedColumnChanged;
			moduleTree.EndSort();
			moduleTree.EndUpdate();

			// Prefers the entry matching IsCurrentRole, otherwise the first entry; with an empty
			// set the result stays null.
			AdministrativeEntry _start = forSetters.FirstOrDefault(IsCurrentRole);

			if (_start == null)
			{
				_start = forSetters.FirstOrDefault();
			}

			// The data source and drop-down size are set before the edit value, so the value is
			// chosen from a populated list.
			ElementLookUpEditor.DataSource = forSetters;
			UpdateLookUpDropDown(forSetters);
			ElementSelectorItem.EditValue = _start;

			// Widths are fitted after all values are written so that they reflect the content.
			moduleTree.BestFitColumns();
			moduleTree.ExpandAll();

			//выбранный модуль
			if (rightNode != null)
			{
				moduleTree.FocusedNode = rightNode;
			}

			UpdateTreeListValues();

			// The checkbox shows the stored autosave option.
			AutosaveCheckBox.Checked = AppStartup.CurrentDataManager.OptionsFormStore.autosaving;
		}

		#endregion

		private void UpdateLookUpDropDown(SortedSet<AdministrativeEntry> setters)
		{
			// The drop-down shows at most 20 rows: 7 roles show 7 rows, 35 roles show 20 rows.
			// CollapseItem is enabled only when more than one role exists.
			ElementLookUpEditor.DropDownRows = setters.Count < 20 ? setters.Count : 20;
			CollapseItem.Enabled = setters.Count > 1;
		}
	}
}
