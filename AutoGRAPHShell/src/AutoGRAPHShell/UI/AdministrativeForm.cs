/*
 * Builds a tree of settings pages from the installed modules: each new module class becomes a
 * top-level node holding its class-wide pages, and each parentless module that has pages becomes a
 * child node holding its own pages. PopulateSettingsTree gathers each module's settings objects,
 * has AddModuleControls fill ModuleEntry lists, stores those lists in the node Tags, and then adds
 * three columns per page (image, caption, security level), enough for the longest list. It then
 * gathers the role names from every page's sheet keys into a sorted set that feeds the role
 * lookup. UpdateLookUpDropDown sets that lookup's drop-down height and the delete button's state.
 * Skin colors are applied again whenever the tree's look-and-feel style changes.
 */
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

		/// <summary>
		/// Only builds the designer controls; the tree, columns and role list are filled later by
		/// PopulateSettingsTree.
		/// </summary>
		public AdministrativeForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Subscribed in PopulateSettingsTree; the sender is cast straight to UserLookAndFeel, so
		/// this handler must only be attached to look-and-feel StyleChanged events.
		/// </summary>
		private void OnLookAndFeelStyleChanged(object sender, System.EventArgs e)
		{
			ApplySkinColors((UserLookAndFeel)sender);
		}

		/// <summary>
		/// Event handler that fills the form once. It restores the saved geometry, builds one node
		/// per module class and one per parentless module, adds the page columns and selects a
		/// role. The focus handlers are detached while nodes are added and attached again before
		/// the saved node gets focus.
		/// </summary>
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
			// Starts as null and is not reset inside the loop, because consecutive modules of the
			// same class share the class list built for the first of them.
			List<ModuleEntry> classControls = null;
			loadingLabel.Text = GlobalSettings.CommonFields.str_NoOptions;
			// Geometry is restored only when a size was saved; the stored size is first trimmed
			// against the working area of the screen that holds the main window.
			if (!OptionsStore.formSize.IsEmpty)
			{
				AutoGRAPHShell.UI.Extenders.DesktopStoreExtenders.trimFormSize(OptionsStore, System.Windows.Forms.Screen.GetWorkingArea((System.Windows.Forms.Control)AppState.MainWindow));
				base.Size = OptionsStore.formSize;
				leftLayoutItem.Width = OptionsStore.leftLayoutWidth;
			}
			// Centering runs on the restored size, and the saved WindowState is applied only
			// afterwards, so the normal bounds are placed before any maximized or minimized state.
			base.CenterToParent();
			if (!OptionsStore.formSize.IsEmpty)
			{
				base.WindowState = OptionsStore.formState;
			}
			// The editor items hold their values as text; Enum.Parse turns each into a
			// SecurityLevel so they match the enum values in the security columns. A name that is
			// not a SecurityLevel member makes Enum.Parse throw.
			foreach (ImageComboBoxItem item in levelEditor.Items)
			{
				item.Value = System.Enum.Parse(typeof(AGInterfaces.Classes.SecurityLevel), item.Value.ToString());
			}
			ApplySkinColors(treeList.LookAndFeel);
			treeList.LookAndFeel.StyleChanged += OnLookAndFeelStyleChanged;
			// The loops below only compare neighbouring entries, both for duplicate captions and
			// for class changes, so they rely on the order InstalledModuleComparer gives this
			// copied list.
			List<InstalledModule> installedModules = new List<InstalledModule>(AppState.AppSettings.GetModulesIncludesAutoAdded().Cast<InstalledModule>());
			installedModules.Sort(new InstalledModuleComparer());
			bool[] hasSameCaption = new bool[installedModules.Count];
			// Flags both neighbours when their module names and captions match case-insensitively
			// and both are top-level or both are children. For example, three adjacent parentless
			// modules all captioned "Tracks" get all three flags set, because each pair sets both
			// of its entries.
			for (int i = 0; i < installedModules.Count - 1; i++)
			{
				if (string.Compare(installedModules[i].ModuleInfo.ModuleName, installedModules[i + 1].ModuleInfo.ModuleName, ignoreCase: true) == 0 && string.Compare(((MultiCaption)installedModules[i]).Caption, ((MultiCaption)installedModules[i + 1]).Caption, ignoreCase: true) == 0 && (installedModules[i].parentModule == null) == (installedModules[i + 1].parentModule == null))
				{
					hasSameCaption[i] = (hasSameCaption[i + 1] = true);
				}
			}
			ModuleClassInfo moduleClassInfo = null;
			TreeListNode classNode = null;
			TreeListNode nodeToFocus = null;
			int maxControlCount = 0;
			// Updates and sorting are batched until EndSort and EndUpdate further down. The focus
			// events are detached so that adding nodes does not run their handlers while the tree
			// is only partly built.
			treeList.BeginUpdate();
			treeList.BeginSort();
			treeList.FocusedNodeChanged -= OnFocusedNodeChanged;
			treeList.FocusedColumnChanged -= OnFocusedColumnChanged;
			for (int j = 0; j < installedModules.Count; j++)
			{
				InstalledModule installedModule = installedModules[j];
				// The GUID of the first node in each element collection is read again for every
				// module. It serves as the element whose Assembly settings are fetched and as the
				// GUID passed to AddModuleControls.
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
				// Module-level pages (User and OldOption settings types) are built only for
				// modules without a parent; child modules add no child node of their own.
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
				// Compares by reference. A class group starts whenever ModuleInfo changes, and its
				// class-wide pages (Option and Assembly settings types) come from the first module
				// of that group.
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
					// When neither list has pages, the module adds no node at all. moduleClassInfo
					// has already been updated, so later modules of the same class do not build
					// the class node again.
					if (!classControls.Any() && !moduleControls.Any())
					{
						continue;
					}
					classNode = treeList.Nodes.Add();
					// The Tag tuple pairs the module with its page list; the column-filling loop
					// below reads it back by casting to this exact tuple type.
					classNode.Tag = Tuple.Create(installedModule, classControls);
					classNode.ImageIndex = 0;
					classNode.SelectImageIndex = 0;
					classNode.SetValue(nameColumn, moduleClassInfo.ModuleName);
					// The saved selection is restored by class type name. A matching module node
					// found later overrides it, because nodeToFocus is assigned again further on.
					if (moduleClassInfo.TypeName == OptionsStore.selectedClassName)
					{
						nodeToFocus = classNode;
					}
					// Tracks the longest page list over class and module nodes, so that enough
					// column triples are created for every node.
					if (maxControlCount < classControls.Count)
					{
						maxControlCount = classControls.Count;
					}
				}
				if (moduleControls.Any())
				{
					string moduleCaption = ((MultiCaption)installedModule).Caption;
					// Modules flagged as duplicates get their Name added after the caption, so
					// that identical captions can be told apart in the tree.
					if (hasSameCaption[j])
					{
						moduleCaption = moduleCaption + StringDecoder.DecodeString("", 60826) + installedModule.Name;
					}
					TreeListNode moduleNode = classNode.Nodes.Add();
					moduleNode.Tag = Tuple.Create(installedModule, moduleControls);
					moduleNode.ImageIndex = 1;
					moduleNode.SelectImageIndex = 1;
					moduleNode.SetValue(nameColumn, moduleCaption);
					if (installedModule.Name == OptionsStore.selectedModuleName)
					{
						nodeToFocus = moduleNode;
					}
					if (maxControlCount < moduleControls.Count)
					{
						maxControlCount = moduleControls.Count;
					}
				}
			}
			// Adds one triple per page slot: an image column, a caption column and a security
			// column. The fill loop below starts at column index 2, after the first two columns.
			for (int k = 0; k < maxControlCount; k++)
			{
				// Narrow fixed image column that cannot take focus; its value is the page kind
				// number computed below.
				DevExpress.XtraTreeList.Columns.TreeListColumn buttonColumn = treeList.Columns.Add();
				buttonColumn.Width = 24;
				buttonColumn.ColumnEdit = buttonImages;
				buttonColumn.OptionsColumn.FixedWidth = true;
				buttonColumn.OptionsColumn.AllowFocus = false;
				buttonColumn.OptionsColumn.AllowMove = false;
				buttonColumn.OptionsColumn.AllowSize = false;
				buttonColumn.OptionsColumn.AllowSort = false;
				buttonColumn.Visible = true;
				// Caption column shown with the memo editor so long page captions can wrap; it
				// cannot take focus.
				DevExpress.XtraTreeList.Columns.TreeListColumn captionColumn = treeList.Columns.Add();
				captionColumn.ColumnEdit = memoEditor;
				captionColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
				captionColumn.OptionsColumn.AllowFocus = false;
				captionColumn.OptionsColumn.AllowMove = false;
				captionColumn.OptionsColumn.AllowSort = false;
				captionColumn.Visible = true;
				// Unlike the other two columns, AllowFocus stays on here, so the security level
				// can be edited through levelEditor.
				DevExpress.XtraTreeList.Columns.TreeListColumn securityColumn = treeList.Columns.Add();
				securityColumn.Width = 24;
				securityColumn.ColumnEdit = levelEditor;
				securityColumn.OptionsColumn.FixedWidth = true;
				securityColumn.OptionsColumn.AllowMove = false;
				securityColumn.OptionsColumn.AllowSize = false;
				securityColumn.OptionsColumn.AllowSort = false;
				securityColumn.Visible = true;
			}
			// A SortedSet drops duplicate role names and keeps them ordered, based on how
			// RoleEntry compares.
			SortedSet<RoleEntry> roleEntries = new SortedSet<RoleEntry>();
			foreach (TreeListNode topNode in treeList.Nodes)
			{
				// Each page uses three columns: the image and caption are written and the security
				// column is skipped. For example, the second page writes columns 5 and 6 and skips
				// 7.
				int columnIndex = 2;
				foreach (ModuleEntry classEntry in ((Tuple<InstalledModule, List<ModuleEntry>>)topNode.Tag).Item2)
				{
					foreach (string keyName in classEntry.SheetSecurityLevels.Keys.Select((SettingsSheetInfo key) => key.name))
					{
						roleEntries.Add(new RoleEntry(keyName));
					}
					// Only the first sheet key of each page decides its image and caption.
					KeyValuePair<SettingsSheetInfo, AGInterfaces.Classes.SecurityLevel> firstSheet = classEntry.SheetSecurityLevels.First();
					SettingsSheetInfo firstKey = firstSheet.Key;
					// Image value is SheetRank × 2, plus 1 for non-Options class pages of the
					// Option settings type. For example, a rank of 3 gives 7 for an Option page
					// and 6 for an Assembly page. Options pages always get an even value.
					topNode.SetValue(treeList.Columns[columnIndex++], SheetRank(firstKey.elementType) * 2 + ((firstKey.elementType != ElementType.Options && firstKey.settingsType == SettingsType.Option) ? 1 : 0));
					// The caption is the Text of the page itself, which is cast to Control here.
					topNode.SetValue(treeList.Columns[columnIndex++], ((System.Windows.Forms.Control)classEntry.Module).Text);
					columnIndex++;
				}
				foreach (TreeListNode subNode in topNode.Nodes)
				{
					int childColumnIndex = 2;
					foreach (ModuleEntry childEntry in ((Tuple<InstalledModule, List<ModuleEntry>>)subNode.Tag).Item2)
					{
						foreach (string childKeyName in childEntry.SheetSecurityLevels.Keys.Select((SettingsSheetInfo key) => key.name))
						{
							roleEntries.Add(new RoleEntry(childKeyName));
						}
						KeyValuePair<SettingsSheetInfo, AGInterfaces.Classes.SecurityLevel> firstSheet = childEntry.SheetSecurityLevels.First();
						SettingsSheetInfo childFirstKey = firstSheet.Key;
						// Child nodes mark OldOption pages as the odd variant, matching the
						// User/OldOption lists built for modules, while class nodes use Option.
						subNode.SetValue(treeList.Columns[childColumnIndex++], SheetRank(childFirstKey.elementType) * 2 + ((childFirstKey.elementType != ElementType.Options && childFirstKey.settingsType == SettingsType.OldOption) ? 1 : 0));
						subNode.SetValue(treeList.Columns[childColumnIndex++], ((System.Windows.Forms.Control)childEntry.Module).Text);
						childColumnIndex++;
					}
				}
			}
			// The handlers are attached again before sorting ends and focus is set, so the focus
			// change made below reaches OnFocusedNodeChanged.
			treeList.FocusedNodeChanged += OnFocusedNodeChanged;
			treeList.FocusedColumnChanged += OnFocusedColumnChanged;
			treeList.EndSort();
			treeList.EndUpdate();
			// Prefers the first role that MatchesRole accepts, then falls back to the first role
			// in sort order; with no roles at all the result is null.
			RoleEntry role = roleEntries.FirstOrDefault(MatchesRole) ?? roleEntries.FirstOrDefault();
			lookUpEdit.DataSource = roleEntries;
			UpdateLookUpDropDown(roleEntries);
			editItem.EditValue = role;
			// Best fit runs after every cell value is set, so the widths match the final content;
			// the fixed-width columns are created with a width of 24.
			treeList.BestFitColumns();
			treeList.ExpandAll();
			if (nodeToFocus != null)
			{
				treeList.FocusedNode = nodeToFocus;
			}
			enableBtnApply();
			autoSaveCheck.Checked = AppState.OptionsViewSettings.OptionsFormStore.autosaving;
		}

		/// <summary>
		/// The drop-down shows at most 20 rows. For example, 35 roles show 20 rows, 5 roles show 5,
		/// and an empty set shows 0.
		/// </summary>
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
			// Delete is enabled only while more than one role exists, so the last remaining role
			// cannot be removed.
			deleteSchemeItem.Enabled = set.Count > 1;
		}
	}
}
