using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList.Nodes;
using AGInterfaces;
using AGInterfaces.Classes;
using AGInterfaces.UI;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.UI.Classes;
using DevExpress.LookAndFeel;
using GlobalSettings = AutoGRAPHShell.Classes.GlobalSettings;

namespace AutoGRAPHShell.UI
{
	public partial class AdministrativeForm : CustomSetupForm
	{
		private const string AdminRoleName = "admin";
		public const AGInterfaces.Classes.SecurityLevel DefaultSecurityLevel = AGInterfaces.Classes.SecurityLevel.Operator;
		private const int AdminSecurityRank = 2;
		private RoleEntry selectedRecord;
		private static System.Drawing.Color[] FillColors;
		private static System.Drawing.Pen[] GlowPens;
		private static System.Drawing.Pen[] BorderPens;
		private bool isClosing;
		private bool isSorting;
		private bool isBusy;
		private ModuleEntry sourceElement;
		private ModuleEntry targetElement;
		private System.Windows.Forms.Timer refreshTimer;
		private System.ComponentModel.IContainer components;
		private SimpleButton applyButton;
		private SimpleButton cancelButton;
		private SimpleButton saveButton;
		private CheckEdit autoSaveCheck;
		private GroupControl settingsGroup;
		private DevExpress.XtraTreeList.TreeList treeList;
		private DevExpress.XtraLayout.LayoutControl layoutControl;
		private DevExpress.XtraLayout.LayoutControlGroup rootLayoutGroup;
		private DevExpress.XtraLayout.LayoutControlItem treeLayoutItem;
		private DevExpress.Utils.ImageCollection stateImages;
		private BackgroundWorkerWithToken loadWorker;
		private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit memoEditor;
		private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox levelEditor;
		private DevExpress.XtraTreeList.Columns.TreeListColumn nameColumn;
		private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox buttonImages;
		private DevExpress.XtraEditors.PanelControl treePanel;
		private DevExpress.XtraLayout.LayoutControlItem leftLayoutItem;
		private DevExpress.XtraLayout.SplitterItem splitterItem;
		private DevExpress.XtraBars.BarDockControl topDock;
		private DevExpress.XtraBars.BarDockControl bottomDock;
		private DevExpress.XtraBars.BarDockControl leftDock;
		private DevExpress.XtraBars.BarDockControl rightDock;
		private DevExpress.XtraBars.BarManager barManager;
		private DevExpress.XtraBars.Bar mainBar;
		private DevExpress.XtraBars.BarButtonItem saveItem;
		private DevExpress.XtraBars.BarButtonItem resetItem;
		private DevExpress.XtraBars.BarButtonItem closeItem;
		private DevExpress.XtraBars.Bar statusBar;
		private DevExpress.XtraBars.BarStaticItem syncStatusItem;
		private DevExpress.XtraBars.BarStaticItem progressStatusItem;
		private DevExpress.XtraBars.BarStaticItem moduleCountItem;
		private DevExpress.XtraBars.BarStaticItem schemeItem;
		private DevExpress.XtraBars.BarStaticItem levelItem;
		private DevExpress.XtraBars.BarStaticItem stateItem;
		private DevExpress.XtraWaitForm.ProgressPanel progressPanel;
		private DevExpress.XtraEditors.LabelControl loadingLabel;
		private PanelControl bottomPanel;
		private DevExpress.XtraBars.Bar editBar;
		private DevExpress.XtraBars.BarEditItem editItem;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit lookUpEdit;
		private DevExpress.XtraBars.BarButtonItem addSchemeItem;
		private DevExpress.XtraBars.BarButtonItem deleteSchemeItem;
		private DevExpress.XtraBars.BarStaticItem schemeStatusItem;
		private DevExpress.XtraTreeList.Columns.TreeListColumn levelColumn;
		private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox levelColumnEditor;
		private DevExpress.XtraBars.BarStaticItem exportStatusItem;
		private DevExpress.XtraBars.BarStaticItem filterItem;
		private DevExpress.XtraBars.BarStaticItem countItem;
		private DevExpress.XtraBars.BarStaticItem hintItem;

		[Translatable]
		public string str_SetQuestion = StringDecoder.DecodeString("", 62037);

		[Translatable]
		public string str_Role = StringDecoder.DecodeString("", 60758);

		public AdministrativeForm()
		{
			InitializeComponent();
		}

		private void OnLookAndFeelStyleChanged(object sender, System.EventArgs e)
		{
			ApplySkinColors((UserLookAndFeel)sender);
		}

		private void PopulateSettingsTree(object sender, System.EventArgs e)
		{
			System.Guid deviceGuid;
			System.Guid geoFenceGuid;
			System.Guid driverGuid;
			System.Guid commandGuid;
			System.Guid taskGuid;
			object classOptions;
			object moduleOptions;
			object deviceSettings;
			object deviceObject;
			object geoFenceSettings;
			object geoFenceObject;
			object driverSettings;
			object driverObject;
			object commandSettings;
			object commandObject;
			object taskSettings;
			object taskObject;
			List<ModuleEntry> moduleControls;
			List<ModuleEntry> classControls = null;
			loadingLabel.Text = GlobalSettings.CommonFields.str_NoOptions;
			if (!OptionsStore.formSize.IsEmpty)
			{
				AutoGRAPHShell.UI.Extenders.DesktopStoreExtenders.trimFormSize(OptionsStore, System.Windows.Forms.Screen.GetWorkingArea((System.Windows.Forms.Control)AppState.MainWindow));
				base.Size = OptionsStore.formSize;
				leftLayoutItem.Width = OptionsStore.leftLayoutWidth;
			}
			base.CenterToParent();
			if (!OptionsStore.formSize.IsEmpty)
			{
				base.WindowState = OptionsStore.formState;
			}
			foreach (ImageComboBoxItem item in levelEditor.Items)
			{
				item.Value = System.Enum.Parse(typeof(AGInterfaces.Classes.SecurityLevel), item.Value.ToString());
			}
			ApplySkinColors(treeList.LookAndFeel);
			treeList.LookAndFeel.StyleChanged += OnLookAndFeelStyleChanged;
			List<InstalledModule> list2 = new List<InstalledModule>(AppState.AppSettings.GetModulesIncludesAutoAdded().Cast<InstalledModule>());
			list2.Sort(new InstalledModuleComparer());
			bool[] array = new bool[list2.Count];
			for (int i = 0; i < list2.Count - 1; i++)
			{
				if (string.Compare(list2[i].ModuleInfo.ModuleName, list2[i + 1].ModuleInfo.ModuleName, ignoreCase: true) == 0 && string.Compare(((MultiCaption)list2[i]).Caption, ((MultiCaption)list2[i + 1]).Caption, ignoreCase: true) == 0 && (list2[i].parentModule == null) == (list2[i + 1].parentModule == null))
				{
					array[i] = (array[i + 1] = true);
				}
			}
			ModuleClassInfo moduleClassInfo = null;
			TreeListNode treeListNode = null;
			TreeListNode node = null;
			int num = 0;
			treeList.BeginUpdate();
			treeList.BeginSort();
			treeList.FocusedNodeChanged -= OnFocusedNodeChanged;
			treeList.FocusedColumnChanged -= OnFocusedColumnChanged;
			for (int j = 0; j < list2.Count; j++)
			{
				InstalledModule installedModule = list2[j];
				deviceGuid = AppState.AppSettings.Devices.Nodes[0].GUID;
				geoFenceGuid = AppState.AppSettings.GeoFences.Nodes[0].GUID;
				driverGuid = AppState.AppSettings.Drivers.Nodes[0].GUID;
				commandGuid = AppState.AppSettings.Implements.Nodes[0].GUID;
				taskGuid = AppState.AppSettings.Tasks.Nodes[0].GUID;
				classOptions = installedModule.ShellProvider.GetMySettings(SettingsType.Option, ElementType.Options, default(System.Guid), InheritType.NoInheritance);
				moduleOptions = installedModule.ShellProvider.GetMySettings(SettingsType.OldOption, ElementType.Options, default(System.Guid), InheritType.NoInheritance);
				deviceSettings = installedModule.ShellProvider.GetMySettings(SettingsType.Assembly, ElementType.Device, deviceGuid, InheritType.NoInheritance);
				deviceObject = installedModule.Module.GetSettingsObject(installedModule.ShellProvider, SettingsType.Option, ElementType.Device);
				geoFenceSettings = installedModule.ShellProvider.GetMySettings(SettingsType.Assembly, ElementType.GeoFence, geoFenceGuid, InheritType.NoInheritance);
				geoFenceObject = installedModule.Module.GetSettingsObject(installedModule.ShellProvider, SettingsType.Option, ElementType.GeoFence);
				driverSettings = installedModule.ShellProvider.GetMySettings(SettingsType.Assembly, ElementType.Driver, driverGuid, InheritType.NoInheritance);
				driverObject = installedModule.Module.GetSettingsObject(installedModule.ShellProvider, SettingsType.Option, ElementType.Driver);
				commandSettings = installedModule.ShellProvider.GetMySettings(SettingsType.Assembly, ElementType.SystemCommand, commandGuid, InheritType.NoInheritance);
				commandObject = installedModule.Module.GetSettingsObject(installedModule.ShellProvider, SettingsType.Option, ElementType.SystemCommand);
				taskSettings = installedModule.ShellProvider.GetMySettings(SettingsType.Assembly, ElementType.Task, taskGuid, InheritType.NoInheritance);
				taskObject = installedModule.Module.GetSettingsObject(installedModule.ShellProvider, SettingsType.Option, ElementType.Task);
				moduleControls = new List<ModuleEntry>();
				if (installedModule.parentModule == null)
				{
					AddModuleControls(installedModule, ref moduleControls, ElementType.Options, SettingsType.OldOption, classOptions, moduleOptions, null, null, default(System.Guid));
					AddModuleControls(installedModule, ref moduleControls, ElementType.Device, SettingsType.User, classOptions, moduleOptions, deviceSettings, deviceObject, deviceGuid);
					AddModuleControls(installedModule, ref moduleControls, ElementType.Device, SettingsType.OldOption, classOptions, moduleOptions, deviceSettings, deviceObject, deviceGuid);
					AddModuleControls(installedModule, ref moduleControls, ElementType.GeoFence, SettingsType.User, classOptions, moduleOptions, geoFenceSettings, geoFenceObject, geoFenceGuid);
					AddModuleControls(installedModule, ref moduleControls, ElementType.GeoFence, SettingsType.OldOption, classOptions, moduleOptions, geoFenceSettings, geoFenceObject, geoFenceGuid);
					AddModuleControls(installedModule, ref moduleControls, ElementType.Driver, SettingsType.User, classOptions, moduleOptions, driverSettings, driverObject, driverGuid);
					AddModuleControls(installedModule, ref moduleControls, ElementType.Driver, SettingsType.OldOption, classOptions, moduleOptions, driverSettings, driverObject, driverGuid);
					AddModuleControls(installedModule, ref moduleControls, ElementType.SystemCommand, SettingsType.User, classOptions, moduleOptions, commandSettings, commandObject, commandGuid);
					AddModuleControls(installedModule, ref moduleControls, ElementType.SystemCommand, SettingsType.OldOption, classOptions, moduleOptions, commandSettings, commandObject, commandGuid);
					AddModuleControls(installedModule, ref moduleControls, ElementType.Task, SettingsType.User, classOptions, moduleOptions, taskSettings, taskObject, taskGuid);
					AddModuleControls(installedModule, ref moduleControls, ElementType.Task, SettingsType.OldOption, classOptions, moduleOptions, taskSettings, taskObject, taskGuid);
				}
				if (moduleClassInfo != installedModule.ModuleInfo)
				{
					moduleClassInfo = installedModule.ModuleInfo;
					classControls = new List<ModuleEntry>();
					AddModuleControls(installedModule, ref classControls, ElementType.Options, SettingsType.Option, classOptions, moduleOptions, null, null, default(System.Guid));
					AddModuleControls(installedModule, ref classControls, ElementType.Device, SettingsType.Assembly, classOptions, moduleOptions, deviceSettings, deviceObject, deviceGuid);
					AddModuleControls(installedModule, ref classControls, ElementType.Device, SettingsType.Option, classOptions, moduleOptions, deviceSettings, deviceObject, deviceGuid);
					AddModuleControls(installedModule, ref classControls, ElementType.GeoFence, SettingsType.Assembly, classOptions, moduleOptions, geoFenceSettings, geoFenceObject, geoFenceGuid);
					AddModuleControls(installedModule, ref classControls, ElementType.GeoFence, SettingsType.Option, classOptions, moduleOptions, geoFenceSettings, geoFenceObject, geoFenceGuid);
					AddModuleControls(installedModule, ref classControls, ElementType.Driver, SettingsType.Assembly, classOptions, moduleOptions, driverSettings, driverObject, driverGuid);
					AddModuleControls(installedModule, ref classControls, ElementType.Driver, SettingsType.Option, classOptions, moduleOptions, driverSettings, driverObject, driverGuid);
					AddModuleControls(installedModule, ref classControls, ElementType.SystemCommand, SettingsType.Assembly, classOptions, moduleOptions, commandSettings, commandObject, commandGuid);
					AddModuleControls(installedModule, ref classControls, ElementType.SystemCommand, SettingsType.Option, classOptions, moduleOptions, commandSettings, commandObject, commandGuid);
					AddModuleControls(installedModule, ref classControls, ElementType.Task, SettingsType.Assembly, classOptions, moduleOptions, taskSettings, taskObject, taskGuid);
					AddModuleControls(installedModule, ref classControls, ElementType.Task, SettingsType.Option, classOptions, moduleOptions, taskSettings, taskObject, taskGuid);
					if (!classControls.Any() && !moduleControls.Any())
					{
						continue;
					}
					treeListNode = treeList.Nodes.Add();
					treeListNode.Tag = Tuple.Create(installedModule, classControls);
					treeListNode.ImageIndex = 0;
					treeListNode.SelectImageIndex = 0;
					treeListNode.SetValue(nameColumn, moduleClassInfo.ModuleName);
					if (moduleClassInfo.TypeName == OptionsStore.selectedClassName)
					{
						node = treeListNode;
					}
					if (num < classControls.Count)
					{
						num = classControls.Count;
					}
				}
				if (moduleControls.Any())
				{
					string text = ((MultiCaption)installedModule).Caption;
					if (array[j])
					{
						text = text + StringDecoder.DecodeString("", 60826) + installedModule.Name;
					}
					TreeListNode treeListNode3 = treeListNode.Nodes.Add();
					treeListNode3.Tag = Tuple.Create(installedModule, moduleControls);
					treeListNode3.ImageIndex = 1;
					treeListNode3.SelectImageIndex = 1;
					treeListNode3.SetValue(nameColumn, text);
					if (installedModule.Name == OptionsStore.selectedModuleName)
					{
						node = treeListNode3;
					}
					if (num < moduleControls.Count)
					{
						num = moduleControls.Count;
					}
				}
			}
			for (int k = 0; k < num; k++)
			{
				DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn = treeList.Columns.Add();
				treeListColumn.Width = 24;
				treeListColumn.ColumnEdit = buttonImages;
				treeListColumn.OptionsColumn.FixedWidth = true;
				treeListColumn.OptionsColumn.AllowFocus = false;
				treeListColumn.OptionsColumn.AllowMove = false;
				treeListColumn.OptionsColumn.AllowSize = false;
				treeListColumn.OptionsColumn.AllowSort = false;
				treeListColumn.Visible = true;
				DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2 = treeList.Columns.Add();
				treeListColumn2.ColumnEdit = memoEditor;
				treeListColumn2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
				treeListColumn2.OptionsColumn.AllowFocus = false;
				treeListColumn2.OptionsColumn.AllowMove = false;
				treeListColumn2.OptionsColumn.AllowSort = false;
				treeListColumn2.Visible = true;
				DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3 = treeList.Columns.Add();
				treeListColumn3.Width = 24;
				treeListColumn3.ColumnEdit = levelEditor;
				treeListColumn3.OptionsColumn.FixedWidth = true;
				treeListColumn3.OptionsColumn.AllowMove = false;
				treeListColumn3.OptionsColumn.AllowSize = false;
				treeListColumn3.OptionsColumn.AllowSort = false;
				treeListColumn3.Visible = true;
			}
			SortedSet<RoleEntry> sortedSet = new SortedSet<RoleEntry>();
			foreach (TreeListNode treeListNode4 in treeList.Nodes)
			{
				int num3 = 2;
				foreach (ModuleEntry current in ((Tuple<InstalledModule, List<ModuleEntry>>)treeListNode4.Tag).Item2)
				{
					foreach (string current2 in current.SheetSecurityLevels.Keys.Select((SettingsSheetInfo key) => key.name))
					{
						sortedSet.Add(new RoleEntry(current2));
					}
					KeyValuePair<SettingsSheetInfo, AGInterfaces.Classes.SecurityLevel> keyValuePair = current.SheetSecurityLevels.First();
					SettingsSheetInfo key2 = keyValuePair.Key;
					treeListNode4.SetValue(treeList.Columns[num3++], SheetRank(key2.elementType) * 2 + ((key2.elementType != ElementType.Options && key2.settingsType == SettingsType.Option) ? 1 : 0));
					treeListNode4.SetValue(treeList.Columns[num3++], ((System.Windows.Forms.Control)current.Module).Text);
					num3++;
				}
				foreach (TreeListNode treeListNode5 in treeListNode4.Nodes)
				{
					int num4 = 2;
					foreach (ModuleEntry current3 in ((Tuple<InstalledModule, List<ModuleEntry>>)treeListNode5.Tag).Item2)
					{
						foreach (string current4 in current3.SheetSecurityLevels.Keys.Select((SettingsSheetInfo key) => key.name))
						{
							sortedSet.Add(new RoleEntry(current4));
						}
						KeyValuePair<SettingsSheetInfo, AGInterfaces.Classes.SecurityLevel> keyValuePair = current3.SheetSecurityLevels.First();
						SettingsSheetInfo key3 = keyValuePair.Key;
						treeListNode5.SetValue(treeList.Columns[num4++], SheetRank(key3.elementType) * 2 + ((key3.elementType != ElementType.Options && key3.settingsType == SettingsType.OldOption) ? 1 : 0));
						treeListNode5.SetValue(treeList.Columns[num4++], ((System.Windows.Forms.Control)current3.Module).Text);
						num4++;
					}
				}
			}
			treeList.FocusedNodeChanged += OnFocusedNodeChanged;
			treeList.FocusedColumnChanged += OnFocusedColumnChanged;
			treeList.EndSort();
			treeList.EndUpdate();
			RoleEntry role = sortedSet.FirstOrDefault(MatchesRole) ?? sortedSet.FirstOrDefault();
			lookUpEdit.DataSource = sortedSet;
			UpdateLookUpDropDown(sortedSet);
			editItem.EditValue = role;
			treeList.BestFitColumns();
			treeList.ExpandAll();
			if (node != null)
			{
				treeList.FocusedNode = node;
			}
			enableBtnApply();
			autoSaveCheck.Checked = AppState.OptionsViewSettings.OptionsFormStore.autosaving;
		}

		private void UpdateLookUpDropDown(SortedSet<RoleEntry> set)
		{
			int count;
			if (set.Count >= 20)
			{
				count = 20;
			}
			else
			{
				count = set.Count;
			}
			lookUpEdit.DropDownRows = count;
			deleteSchemeItem.Enabled = set.Count > 1;
		}
	}
}
