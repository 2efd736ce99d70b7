/*
 * Settings dialog that lists the installed modules' common and individual settings in a tree and
 * shows the focused entry's editor controls as tab pages. Load builds a flat list of
 * OptionsTreeViewNode records (group headers, common entries, individual entries) that the tree
 * binds to. Focusing a node rebuilds the tabs, and each page's control is created only when its
 * tab is first selected. Before focus leaves a node, updateSettings writes the page values back
 * into that node's settings copy and flags it Modified. OK and Apply then clone the modified
 * copies into the modules, fire change notifications and can save the scheme on a background
 * worker. Window size, splitter width and the last focused entry are stored on close and restored
 * on the next Load.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using AGInterfaces;
using AGInterfaces.Classes;
using AGInterfaces.Extenders;
using AGInterfaces.UI;
using AutoGRAPHShell.Classes;
using static AutoGRAPHShell.DesktopStore;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.UI.Extenders;
using DevExpress.Utils;
using ImageCollection = DevExpress.Utils.ImageCollection;
using ModuleClassInfo = AutoGRAPHShell.UI.Classes.ModuleClassInfo;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraWaitForm;
using BackgroundWorkerWithToken = AGInterfaces.UI.BackgroundWorkerWithToken;
using TreeList = DevExpress.XtraTreeList.TreeList;

namespace AutoGRAPHShell.UI {
	public partial class OptionsForm : CustomSetupForm {
		private const string optionsExchangeItemsFormat = "OptionsExchangeItems";
		/// <summary>
		/// Splits a settings description into up to three parts: the group header text, the entry
		/// text and an optional third part passed to the node. For example, "A|B|C" gives header
		/// "A", entry "B" and third part "C", while "B" alone gives an entry with no header.
		/// </summary>
		private static readonly char[] exchangeDataSeparator = new[] {
			'|'
		};
		/// <summary>
		/// Separators for splitting the search text into words; empty entries are dropped, so
		/// repeated spaces or tabs yield no empty words.
		/// </summary>
		private static readonly char[] capTagListSeparators = new[] {
			' ', '\t'
		};

		/// <summary>
		/// Set by FormClosing; the worker completion handler closes the form when it is set, so a
		/// close requested during an autosave happens once the save ends.
		/// </summary>
		private bool closeOnWorkerCompletion;
		/// <summary>
		/// Set only when OK applied the settings; saveFormState stores the autosave checkbox only
		/// in that case, so Cancel leaves the stored choice as it was.
		/// </summary>
		private bool settingsApplied;
		/// <summary>
		/// Set when an apply is requested while the save worker is busy; the completion handler
		/// then runs applySettings again.
		/// </summary>
		private bool workerPending;
		/// <summary>
		/// updateSettings writes page values back only while this node and prevSelected are the
		/// same object.
		/// </summary>
		private OptionsTreeViewNode selectedBeforeApply;
		private OptionsTreeViewNode prevSelected;
		private object setupTimeProviders;
		/// <summary>
		/// One-shot 300 ms timer: it is created on the first start, restarted on each later start,
		/// and discarded when it ticks or the form closes.
		/// </summary>
		private Timer searchDebouncing;
		/// <summary>
		/// Parameters for a page control's OnActivate, held until buildParameter creates that
		/// control; buildParameter clears them on every call.
		/// </summary>
		private object paramsOnActivate;

		private IContainer components;
		private SimpleButton btnOK;
		private SimpleButton btnCancel;
		private SimpleButton btnApply;
		private CheckEdit checkAutosave;
		private GroupControl grPanel;
		private LabelControl lbIemptyText;
		private XtraTabControl xtcPages;
		private TreeList treeList;
		private TreeListColumn colTreeListNode;
		private LayoutControl layoutControl;
		private LayoutControlGroup layoutControlGroup;
		private LayoutControlItem lciTreeList;
		private SplitterItem splitterItem;
		private LayoutControlItem lciPanel;
		private ProgressPanel progressPanel;
		private ImageCollection imageCollection;
		private BackgroundWorkerWithToken worker;
		private LookUpEdit cbModules;
		private LayoutControlItem lciModules;
		private ButtonEdit tbNodesFilter;
		private LayoutControlItem lciNodesFilter;
		private BarManager barManager;
		private BarDockControl barDockControlTop;
		private BarDockControl barDockControlBottom;
		private BarDockControl barDockControlLeft;
		private BarDockControl barDockControlRight;
		private BarButtonItem biCopy;
		private BarButtonItem biPaste;
		private PopupMenu popupMenu;
		private ImageCollection imageCollectionMenu;

		/// <summary>
		/// Data source of the tree. The code indexes it with a tree node's Id
		/// (treeViewNodes[node.Id]), so this list's order must match the bound records; Load only
		/// appends to it.
		/// </summary>
		private List<OptionsTreeViewNode> treeViewNodes = new List<OptionsTreeViewNode>();

		[Translatable] public string str_CantPaste = "Cannot paste a portion of the settings";

		/// <summary>
		/// Role names whose keys drive the visibility checks in Load and the page security levels
		/// in buildTabPage; Load replaces the collection with getRoles().
		/// </summary>
		private SortedDictionary<string, ServerSecurityInfo> roles = new SortedDictionary<string, ServerSecurityInfo>();

		public OptionsForm() {
			InitializeComponent();
		}

		/// <summary>
		/// Restores the stored window layout, builds the tree records from every installed module
		/// the current roles may see, picks the node to refocus from the stored selection,
		/// disambiguates duplicate captions and fills the module filter list.
		/// </summary>
		private void OptionsForm_Load(object sender, EventArgs e) {
			// A stored size is applied only if one was saved; trimFormSize first fits it to the
			// working area of the screen that holds the main window.
			Size sFormSize = OptionsStore.formSize;
			if (!sFormSize.IsEmpty) {
				var ddsDefaultWorkingArea = Screen.GetWorkingArea(AppState.MainWindow);
				OptionsStore.trimFormSize(ddsDefaultWorkingArea);
				Size = OptionsStore.formSize;
			}

			CenterToParent();
			{
				// Window state and splitter width are restored only when a size was stored by a
				// previous close.
				var sSize = OptionsStore.formSize;
				if (!sSize.IsEmpty) {
					WindowState = OptionsStore.formState;
					lciTreeList.Width = OptionsStore.leftLayoutWidth;
				}
			}

			// The duplicate scan below compares only neighbours in this sorted list. It flags
			// modules sharing module name and caption (ignoring case) that are both top-level or
			// both linked, so their individual entries later read "Caption - Name".
			var oModules = new List<Classes.InstalledModule>(AppState.AppSettings.GetModulesIncludesAutoAdded().Cast<Classes.InstalledModule>());
			oModules.Sort(new InstalledModuleComparer());
			var bHasBrotherOrSame = new bool[oModules.Count];
			for (int ab = 0, a = 1; a < oModules.Count; ab++, a++) {
				if (string.Compare(oModules[ab].ModuleInfo.ModuleName, oModules[a].ModuleInfo.ModuleName, true) != 0) {
					continue;
				}

				if (string.Compare(oModules[ab].Caption, oModules[a].Caption, true) == 0
					&& oModules[ab].parentModule == null == (oModules[a].parentModule == null)) {
					bHasBrotherOrSame[ab] = bHasBrotherOrSame[a] = true;
				}
			}

			ModuleClassInfo prevClassInfo = null;
			OptionsTreeViewNode prevParent = null, extra = null;
			// Each new node takes the next value of this counter, starting at 1; entries under a
			// header carry the header's ID, and others carry 0.
			var idPriority = 1;
			roles = AppState.AppSettings.getRoles();
			for (var index = 0; index < oModules.Count; index++) {
				var oiInstalledModule = oModules[index];
				// Only top-level modules offer individual settings; modules with a parent
				// contribute common settings only.
				object obRolesObject = oiInstalledModule.parentModule == null
					? oiInstalledModule.IndividualSettings
					: null;
				if (oiInstalledModule.CommonSettings == null && obRolesObject == null) {
					continue;
				}

				// Both checks use the current role names; a module visible for neither kind of
				// settings gets no nodes.
				var bAllowCommon = oiInstalledModule.ModuleInfo.SecurityLevels
					.CheckVisibility(roles.Keys, ElementType.Settings, SettingsType.Common);
				var bAllowIndividual = oiInstalledModule.SecurityLevels
					.CheckVisibility(roles.Keys, ElementType.Settings, SettingsType.Individual);
				if (!bAllowCommon && !bAllowIndividual) {
					continue;
				}

				// Common nodes are built once per module class. Consecutive modules sharing
				// ModuleInfo reuse that class's nodes and prevParent, which relies on the sort
				// keeping them together.
				if (prevClassInfo != oiInstalledModule.ModuleInfo) {
					prevClassInfo = oiInstalledModule.ModuleInfo;
					string[] asrtPath = null;
					if (oiInstalledModule.CommonSettings != null) {
						// Description paths come from the class metadata first, then from the
						// concatenated Descriptions of each non-null common settings object; with
						// neither, this class gets no common nodes.
						asrtPath = prevClassInfo.getSettingsDescriptions(ElementType.Settings, SettingsType.Common);
						if (asrtPath == null) {
							if (oiInstalledModule.CommonSettings != null) {
								var asDescriptions = new List<string>();
								var aisSettingses = oiInstalledModule.CommonSettings;
								for (var index0 = 0; index0 < aisSettingses.Length; index0++) {
									var isSettings = aisSettingses[index0];
									if (isSettings?.Descriptions != null) {
										asDescriptions.AddRange(isSettings.Descriptions);
									}
								}

								if (asDescriptions.Any()) {
									asrtPath = asDescriptions.ToArray();
								}
							} else {
								asrtPath = new[] {
									prevClassInfo.ModuleName
								};
							}
						}
					}

					// prevParent ends up as the last common node of this class, which individual
					// nodes of its modules then receive.
					prevParent = null;
					var settingsGroupIndex = 0;
					if (asrtPath != null) {
						foreach (var sPath in asrtPath) {
							var paths = sPath.Split(exchangeDataSeparator);
							if (paths.Length == 0) {
								continue;
							}

							OptionsTreeViewNode optionsTreeViewNode = null;
							string text;
							if (paths.Length >= 2) {
								text = paths[1];
								if (!string.IsNullOrWhiteSpace(paths[0])) {
									// An existing header of type None with the same text is
									// reused, so descriptions of different modules with the same
									// first part share one header.
									optionsTreeViewNode = treeViewNodes.LastOrDefault(node => node.Type == SettingsType.None
										&& node.Text == paths[0]);
									if (optionsTreeViewNode == null) {
										treeViewNodes.Add(optionsTreeViewNode = new OptionsTreeViewNode(
											paths[0], null, 0, null, 0, idPriority++, oiInstalledModule
											, SettingsType.None, -1, null));
									}
								}
							}
							else {
								text = paths[0];
							}

							treeViewNodes.Add(prevParent = new OptionsTreeViewNode(text
								, paths.Length >= 3 ? paths[2] : null
								, 1, null, optionsTreeViewNode != null
									? optionsTreeViewNode.ID
									: 0, idPriority++, oiInstalledModule, SettingsType.Common
								, settingsGroupIndex, prevParent));
							// The class name and group index stored at the last close select the
							// node to refocus; with stored index 1, the second description of that
							// class is chosen.
							if (settingsGroupIndex == OptionsStore.settingsGroupIndex
								&& prevClassInfo.TypeName == OptionsStore.selectedClassName) {
								extra = prevParent;
							}

							settingsGroupIndex++;
						}
					}
				}

				if (obRolesObject != null && bAllowIndividual) {
					string[] asrtPath = null;
					if (obRolesObject != null) {
						// Individual paths fall back in this order: class metadata, the
						// Descriptions of a single settings object, the combined Descriptions of
						// an array, and finally the module caption with " - Name" appended when
						// the module was flagged as a duplicate.
						asrtPath = prevClassInfo.getSettingsDescriptions(ElementType.Settings, SettingsType.Individual);
						if (asrtPath == null) {
							if (obRolesObject is IAutoGRAPHSettings)
							{
								asrtPath = ((IAutoGRAPHSettings)obRolesObject).Descriptions;
							}
								else {
								if (obRolesObject is IAutoGRAPHSettings[])
								{
									var asDescriptions = new List<string>();
									var aisSettingses = (IAutoGRAPHSettings[])obRolesObject;
									for (var index0 = 0; index0 < aisSettingses.Length; index0++) {
										var isSettings = aisSettingses[index0];
										if (isSettings != null) {
											if (isSettings.Descriptions != null) {
												asDescriptions.AddRange(isSettings.Descriptions);
											}
										}
									}

									if (asDescriptions.Any()) {
										asrtPath = asDescriptions.ToArray();
									}
								}
								else {
									asrtPath = new[] {
										oiInstalledModule.Caption
									};
									if (bHasBrotherOrSame[index]) {
										asrtPath[0] += " - " + oiInstalledModule.Name;
									}
								}
							}
						}
					}

					OptionsTreeViewNode optionsTreeViewNode = null;
					var settingsGroupIndex = 0;
					if (asrtPath != null) {
						foreach (var sPath in asrtPath) {
							var paths = sPath.Split(exchangeDataSeparator);
							if (paths.Length == 0) {
								continue;
							}

							OptionsTreeViewNode optionsTreeViewNode0 = null;
							string text;
							if (paths.Length >= 2) {
								text = paths[1];
								if (!string.IsNullOrWhiteSpace(paths[0])) {
									optionsTreeViewNode0 = treeViewNodes.LastOrDefault(node => node.Type == SettingsType.None
										&& node.Text == paths[0]);
									if (optionsTreeViewNode0 == null) {
										treeViewNodes.Add(optionsTreeViewNode0 = new OptionsTreeViewNode(
											paths[0], null, 0, null, 0, idPriority++, oiInstalledModule
											, SettingsType.None, -1, null));
									}
								}
							}
							else {
								text = paths[0];
							}

							// Each individual node gets the class's last common node and is
							// chained to the previous individual node of the same module.
							treeViewNodes.Add(optionsTreeViewNode = new OptionsTreeViewNode(
								text, paths.Length >= 3
									? paths[2]
									: null, 1, prevParent, optionsTreeViewNode0 != null
									? optionsTreeViewNode0.ID
									: 0, idPriority++, oiInstalledModule, SettingsType.Individual
								, settingsGroupIndex, optionsTreeViewNode));
							// Individual entries match on module name instead of class name, and a
							// later match replaces an earlier one in extra.
							if (settingsGroupIndex == OptionsStore.settingsGroupIndex
								&& oiInstalledModule.Name == OptionsStore.selectedModuleName) {
								extra = optionsTreeViewNode;
							}

							settingsGroupIndex++;
						}
					}
				}
			}

			// The focus handler is detached while binding and restoring focus, so pages are built
			// only once, by the buildTabPage call at the end.
			treeList.FocusedNodeChanged -= treeList_FocusedNodeChanged;
			treeList.DataSource = treeViewNodes;
			if (extra != null) {
				// Placing the stored tab index on the node makes buildTabPage select that tab.
				extra.TabIndex = OptionsStore.tabIndex;
				treeList.FocusedNode = treeList.FindNodeByKeyID(extra.ID);
			}

			// After sorting by text, neighbouring individual entries whose texts are equal
			// ignoring case get the module name appended; for example, two "Display" entries
			// become "Display - A" and "Display - B".
			var oColumnedTreeViewNodes = treeViewNodes.Where(node => node.Type == SettingsType.Individual).OrderBy(node => node.Text)
				.ToArray();
			var bSameText = new bool[oColumnedTreeViewNodes.Length];
			for (int ab = 0, a = 1; a < oColumnedTreeViewNodes.Length; ab++, a++) {
				if (string.Compare(oColumnedTreeViewNodes[ab].Text, oColumnedTreeViewNodes[a].Text
					, true) == 0) {
					bSameText[ab] = bSameText[a] = true;
				}
			}

			for (var index = 0; index < oColumnedTreeViewNodes.Length; index++) {
				if (bSameText[index]) {
					oColumnedTreeViewNodes[index].Text += " - " + oColumnedTreeViewNodes[index].iModule.Name;
				}
			}

			// The filter list holds the distinct modules that own nodes, with "All" (null value)
			// first. Duplicate captions under the same module name are disambiguated as above, and
			// DropDownRows shows every item without scrolling.
			var modulesList = treeViewNodes.Select(node => node.iModule).Where(module => module != null).Distinct().ToList();
			modulesList.Sort(new InstalledModuleComparer());
			var bSame = new bool[modulesList.Count];
			for (int ab = 0, a = 1; a < modulesList.Count; ab++, a++) {
				if (string.Compare(modulesList[ab].ModuleInfo.ModuleName, modulesList[a].ModuleInfo.ModuleName
					, true) == 0) {
					if (string.Compare(modulesList[ab].Caption, modulesList[a].Caption, true) == 0) {
						bSame[ab] = bSame[a] = true;
					}
				}
			}

			var ddsItems = new LookUpEditItem[modulesList.Count + 1];
			ddsItems[0] = new LookUpEditItem(null, GlobalSettings.CommonFields.str_All);
			for (var index = 0; index < modulesList.Count; index++) {
				var iModule = modulesList[index];
				ddsItems[index + 1] = new LookUpEditItem(iModule,
					bSame[index]
						? iModule.Caption + " - " + iModule.Name
						: iModule.Caption);
			}

			cbModules.Properties.DataSource = ddsItems;
			cbModules.Properties.DropDownRows = ddsItems.Length;
			cbModules.Properties.NullText = GlobalSettings.CommonFields.str_All;
			treeList.FocusedNodeChanged += treeList_FocusedNodeChanged;
			buildTabPage();
			checkAutosave.Checked = AppState.OptionsViewSettings.OptionsFormStore.autosaving;
		}

		/// <summary>
		/// Scrolls the restored focused node into view once the form is shown.
		/// </summary>
		private void OptionsForm_Shown(object sender, EventArgs e) {
			if (treeList.FocusedNode != null) {
				treeList.MakeNodeVisible(treeList.FocusedNode);
			}
		}

		/// <summary>
		/// KeyPreview is on, so Ctrl+W closes the form from any control.
		/// </summary>
		private void OptionsForm_KeyDown(object sender, KeyEventArgs e) {
			if (e.KeyCode == Keys.W && e.Control) {
				Close();
				e.Handled = true;
			}
		}

#region Навигация по дереву
#region Фильтр по модулю
		/// <summary>
		/// Shared by the module filter and the search box, whose change event fires buffered. For a
		/// search, the first passing node is focused. Otherwise the current focus is kept if
		/// visible, moved to its parent if that is visible, or reset to the first node.
		/// </summary>
		private void cbModules_EditValueChanged(object sender, EventArgs e) {
			var node = filterTreeNodesAndSeek();
			treeList.ExpandAll();
			if (sender == tbNodesFilter && node != null) {
				treeList.FocusedNode = node;
				// Pages are rebuilt here only while the tab control is hidden, such as when the
				// previous node showed no pages.
				if (!xtcPages.Visible) {
					buildTabPage();
				}

				return;
			}

			var focused = treeList.FocusedNode;
			if (focused != null) {
				if (!focused.Visible) {
					focused = focused.ParentNode;
				}

				if (focused != null && !focused.Visible) {
					focused = null;
				}
			}

			if (focused == null) {
				treeList.MoveFirst();
			}
			else if (treeList.FocusedNode != focused) {
				treeList.FocusedNode = focused;
			}

			buildTabPage();
		}
#endregion
#region Фильтр по тексту
		/// <summary>
		/// The change handler is detached while the text is cleared, so the filter runs once,
		/// through the direct call below.
		/// </summary>
		private void tbNodesFilter_ButtonClick(object sender, ButtonPressedEventArgs e) {
			tbNodesFilter.EditValueChanged -= cbModules_EditValueChanged;
			tbNodesFilter.Text = string.Empty;
			tbNodesFilter.EditValueChanged += cbModules_EditValueChanged;
			cbModules_EditValueChanged(sender, EventArgs.Empty);
		}

		/// <summary>
		/// Changes to the search text are refused while the current page values fail to write back.
		/// </summary>
		private void tbNodesFilter_EditValueChanging(object sender, ChangingEventArgs e) {
			e.Cancel = !updateSettings();
		}

		/// <summary>
		/// Sets visibility over two tree levels: a header is visible when any child passes, and any
		/// other top-level node by its own test. Search words are trimmed and have Ё/ё folded to
		/// Е/е. Returns the first passing node only when words were entered, otherwise null.
		/// </summary>
		private TreeListNode filterTreeNodesAndSeek() {
			var f = cbModules.EditValue as Classes.InstalledModule;
			var bsTags = tbNodesFilter.Text.Trim().Replace('Ё', 'Е').Replace('ё', 'е').Split(capTagListSeparators
				, StringSplitOptions.RemoveEmptyEntries);
			OptionsTreeViewNode seek = null;
			treeList.BeginUpdate();
			foreach (TreeListNode tln in treeList.Nodes) {
				var desc = treeViewNodes[tln.Id];
				if (desc.Type == SettingsType.None) {
					var allVisible = false;
					foreach (TreeListNode description in tln.Nodes) {
						var display = filterTreeNodesAndSeek(treeViewNodes[description.Id], f
							, bsTags, ref seek);
						if (display) {
							allVisible = true;
						}

						description.Visible = display;
					}

					tln.Visible = allVisible;
				}
				else {
					tln.Visible = filterTreeNodesAndSeek(desc, f, bsTags, ref seek);
				}
			}

			treeList.EndUpdate();
			if (bsTags.Any())
			{
				if (seek != null) {
					return treeList.FindNodeByKeyID(seek.ID);
				}
			}

			return null;
		}

		/// <summary>
		/// A node passes when its text or its Keywords match the words and the module filter fits.
		/// A common node needs the filter module's class and an individual node the filter module
		/// itself, while a null filter ("All") accepts either. Header nodes never pass here. The
		/// first passing node is kept in d.
		/// </summary>
		private bool filterTreeNodesAndSeek(OptionsTreeViewNode tnnode, Classes.InstalledModule module, string[] tags
		, ref OptionsTreeViewNode d) {
			var bResult = tnnode.Text.ComplexTextSearching(tags) || tnnode.Keywords.ComplexTextSearching(tags);
			if (!bResult) {
				return false;
			}

			bResult = false;
			switch (tnnode.Type) {
				case SettingsType.Common:
					bResult = module == null || tnnode.iModule.ModuleInfo == module.ModuleInfo;
					break;

				case SettingsType.Individual:
					bResult = module == null || tnnode.iModule == module;
					break;
			}

			if (bResult)
			{
				if (d == null) {
					d = tnnode;
				}
			}

			return bResult;
		}
#endregion

		/// <summary>
		/// Nodes without children sort before nodes with children (false before true), then by
		/// display text; for example, a leaf "Zoom" comes before a header "Appearance".
		/// </summary>
		private void treeList_CompareNodeValues(object sender, CompareNodeValuesEventArgs e) {
			var has_n1 = e.Node1.HasChildren;
			var n = has_n1.CompareTo(e.Node2.HasChildren);
			if (n == 0) {
				n = string.Compare(e.Node1.GetDisplayText(colTreeListNode), e.Node2.GetDisplayText(colTreeListNode));
			}

			e.Result = n;
		}

		private void treeList_BeforeFocusNode(object sender, BeforeFocusNodeEventArgs e) {
			// Focus stays on the current node while its page values fail to write back.
			e.CanFocus = updateSettings();
		}

		private void treeList_BeforeCollapse(object sender, BeforeCollapseEventArgs e) {
			// Collapsing a branch that holds the focused node hides it, so values are written back
			// first, and a failure cancels the collapse.
			if (treeList.FocusedNode.HasAsParent(e.Node)) {
				e.CanCollapse = updateSettings();
			}
		}
#endregion

#region Панель редактирования
		private void treeList_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
		{
			buildTabPage();
		}

		/// <summary>
		/// The first call creates and starts the timer; later calls restart it, so only the last
		/// call within 300 ms leads to a tick.
		/// </summary>
		private void startDebouncing() {
			if (searchDebouncing == null) {
				searchDebouncing = new Timer();
				searchDebouncing.Interval = 300;
				searchDebouncing.Tick += searchDebouncing_Tick;
				searchDebouncing.Start();
				return;
			}

			searchDebouncing.Stop();
			searchDebouncing.Start();
		}

		private void stopDebouncing() {
			if (searchDebouncing == null) {
				return;
			}

			searchDebouncing.Stop();
			searchDebouncing.Tick -= searchDebouncing_Tick;
			searchDebouncing = null;
		}

		/// <summary>
		/// Builds the pages for selectedBeforeApply and makes it prevSelected, which lets
		/// updateSettings write back to that node.
		/// </summary>
		private void searchDebouncing_Tick(object sender, EventArgs e) {
			stopDebouncing();
			buildTabPage(selectedBeforeApply, setupTimeProviders, roles);
			prevSelected = selectedBeforeApply;
			progressPanel.Visible = false;
		}

		/// <summary>
		/// Rebuilds the tabs for a node. The module supplies its controls, and only those whose
		/// minimum security level for the current roles is above None are kept. The old page
		/// controls are disposed first. With no page left, a label shows "not allowed" if the
		/// module returned controls, otherwise "no options".
		/// </summary>
		private void buildTabPage(OptionsTreeViewNode desc, object setupTimeProviders, SortedDictionary<string
		, ServerSecurityInfo> roles) {
			var module = desc?.iModule as Classes.InstalledModule;
			var t = module?.Module as IAutoGRAPHModule;
			ModuleControl[] pages = null;
			if (t != null) {
				pages = t.GetModuleControls(module.OptionsSetupTimeProvider
				, desc.Type, SelectedElementType, Classes.GlobalSettings.moduleControlsFlags, setupTimeProviders
				, null, null, null);
			}

			var pageList = new List<ModuleControl>();
			if (pages != null) {
				var tags = roles.Keys.ToArray();
				foreach (var c in pages.Where(control => control != null)) {
					var d = module.GetMinimumSecurityLevel(tags, SelectedElementType, desc.Type
						, c.GetType());
					// Controls below Super level remain visible but disabled.
					c.Enabled = d == SecurityLevel.Super;
					if (d <= SecurityLevel.None) {
						continue;
					}

					pageList.Add(c);
				}
			}

			xtcPages.BeginUpdate();
			// The page-change handler is detached while pages are replaced, so clearing and adding
			// tabs stores no tab index and deactivates no disposed control.
			xtcPages.SelectedPageChanged -= xtcPages_SelectedPageChanged;
			foreach (XtraTabPage t0 in xtcPages.TabPages) {
				var moduleSettingsContext = (ModuleSettingsContext) t0.Tag;
				var machineControl = moduleSettingsContext.Module;
				machineControl?.Dispose();
				moduleSettingsContext.Module = null;
				t0.Controls.Remove(machineControl);
			}

			xtcPages.TabPages.Clear();
			if (pageList.Any()) {
				var pagesList = new List<XtraTabPage>(pageList.Count);
				addPages(pageList, module.ModuleInfo.xmlElement, ref pagesList, desc.Type, desc.SettingsGroupIndex);
				xtcPages.TabPages.AddRange(pagesList.ToArray());
				// The stored tab index is clamped into range; 5 with three pages selects index 2,
				// and a negative value selects 0.
				var index = desc.TabIndex;
				if (index < 0) {
					index = 0;
				}
				else if (index >= xtcPages.TabPages.Count) {
					index = xtcPages.TabPages.Count - 1;
				}

				xtcPages.SelectedTabPageIndex = index;
				xtcPages.Visible = true;
				buildParameter();
				lbIemptyText.Visible = false;
			}
			else {
				var nCountEnabled = pages?.Count(control => control != null) ?? 0;
				lbIemptyText.Text = nCountEnabled > 0
					? GlobalSettings.CommonFields.str_NotAllowed
					: GlobalSettings.CommonFields.str_NoOptions;
				lbIemptyText.Visible = true;
				xtcPages.Visible = false;
			}

			xtcPages.SelectedPageChanged += xtcPages_SelectedPageChanged;
			xtcPages.EndUpdate();
			xtcPages.Height++;
			xtcPages.Height--;
		}

		/// <summary>
		/// Wraps each control in a tab page and applies translation from the XML child named after
		/// the control's type. A page is visible only if its control's SettingsGroupIndex equals
		/// the node's, so one module's pages are split across several tree entries.
		/// </summary>
		private void addPages(IEnumerable<ModuleControl> moduleControl, XmlElement xloXml, ref
		List<XtraTabPage> pageList, SettingsType type, int settingsGroupIndex) {
			if (moduleControl == null) {
				return;
			}

			foreach (var c in moduleControl) {
				if (xloXml != null) {
					var e = xloXml.SelectSingleNode(c.GetType().Name) as XmlElement;
					TranslateExtendersUi.ApplyFormTranslation(c, e, true);
				}

				pageList.Add(new XtraTabPage {
					Text = c.Text,
					Tag = new ModuleSettingsContext(c, type),
					Padding = new Padding(8),
					PageVisible = c.SettingsGroupIndex == settingsGroupIndex
				});
			}
		}

		/// <summary>
		/// Stores the selected tab index on the focused node, sends OnDeactivate to the previous
		/// page's control and creates the new page's content if it has none yet.
		/// </summary>
		private void xtcPages_SelectedPageChanged(object sender, TabPageChangedEventArgs e) {
			if (treeList.FocusedNode != null)
			{
				var desc = treeViewNodes[treeList.FocusedNode.Id];
				desc.TabIndex = xtcPages.SelectedTabPageIndex;
			}

			if (e.PrevPage != null && e.PrevPage.Tag != null) {
				var p = ((ModuleSettingsContext) e.PrevPage.Tag).Module;
				p?.OnDeactivate();
			}

			buildParameter();
		}

		/// <summary>
		/// Fills the selected page on its first visit only (no child controls yet). It translates
		/// the control, loads the focused node's first settings object into it and its binding
		/// source, docks it and passes any pending activation parameters. If any step throws, the
		/// module control is disposed, detached from the page context, and replaced by an exception
		/// control showing the message and stack trace.
		/// </summary>
		private void buildParameter() {
			var page = xtcPages.SelectedTabPage;
			if (page != null && page.Controls.Count == 0) {
				var desc = treeViewNodes[treeList.FocusedNode.Id];
				var machineControl = ((ModuleSettingsContext) page.Tag).Module;
				var xmlElement = desc.iModule.ModuleInfo.xmlElement;
				if (xmlElement != null) {
					var pageElement = xmlElement.SelectSingleNode(machineControl.GetType().Name) as XmlElement;
					TranslateExtendersUi.ApplyFormTranslation(machineControl, pageElement, false);
				}

				try {
					// Every page of a node is bound to that node's first settings object.
					var settings = desc.Settings[0];
					machineControl.GetSettings(desc.iModule.OptionsSetupTimeProvider, settings, SelectedElementType
						, Guid.Empty, null);
					machineControl.bs.DataSource = settings;
					machineControl.Bounds = new Rectangle(page.Padding.Left, page.Padding.Top
						, page.Width - page.Padding.Horizontal, page.Height - page.Padding.Vertical);
					machineControl.Dock = DockStyle.Fill;
					machineControl.RightToLeft = RightToLeft;
					if (paramsOnActivate != null) {
						machineControl.OnActivate(paramsOnActivate);
					}

					page.Controls.Add(machineControl);
				} catch (Exception ex) {
					machineControl.Dispose();
					((ModuleSettingsContext) page.Tag).Module = null;
					page.Controls.Remove(machineControl);
					var exceptionControl = new ExceptionControl();
					TranslateExtendersUi.TranslateForm(exceptionControl);
					exceptionControl.summaryMemo.Text = ex.Message;
					exceptionControl.detailsMemo.Text = ex.StackTrace;
					exceptionControl.Bounds = new Rectangle(page.Padding.Left, page.Padding.Top
						, page.Width - page.Padding.Horizontal, page.Height - page.Padding.Vertical);
					exceptionControl.Dock = DockStyle.Fill;
					exceptionControl.RightToLeft = RightToLeft;
					page.Controls.Add(exceptionControl);
				}
			}

			paramsOnActivate = null;
		}

		/// <summary>
		/// Selects a page by index, ignoring out-of-range values. A page whose control already
		/// exists gets the parameters at once; an empty page keeps them in paramsOnActivate for
		/// buildParameter to pass on when it creates the control.
		/// </summary>
		public override void activatePage(int index, object parameters) {
			if (index < 0 || index >= xtcPages.TabPages.Count) {
				return;
			}

			var page = xtcPages.TabPages[index];
			var machineControl = ((ModuleSettingsContext) page.Tag).Module;
			if (page.Controls.Count > 0) {
				machineControl?.OnActivate(parameters);
			}

			if (xtcPages.SelectedTabPage == page)
			{
				return;
			}

			if (page.Controls.Count == 0) {
				paramsOnActivate = parameters;
			}

			xtcPages.SelectedTabPage = page;
		}

		/// <summary>
		/// Writes every created page control back into prevSelected's settings copy and marks the
		/// node Modified when the copy differs from the module's live settings. Returns true when
		/// nothing needs writing (no focus, no pages, or prevSelected is not selectedBeforeApply)
		/// or when writing succeeded. On an exception it shows the message and returns false, which
		/// callers use to cancel focus changes, collapses or edits.
		/// </summary>
		private bool updateSettings() {
			if (treeList.FocusedNode == null) {
				return true;
			}

			var pageCount = xtcPages.TabPages.Count;
			if (pageCount <= 0) {
				return true;
			}

			var desc = prevSelected;
			var selectedDesc = selectedBeforeApply;
			if (desc != selectedDesc) {
				return true;
			}

			try {
				foreach (XtraTabPage page in xtcPages.TabPages) {
					if (page.Controls.Count <= 0) {
						continue;
					}

					var machineControl = ((ModuleSettingsContext) page.Tag).Module;
					if (machineControl != null) {
						// EndEdit commits pending binding-source edits before SetSettings reads
						// the values.
						machineControl.bs.EndEdit();
						machineControl.SetSettings(prevSelected.iModule.OptionsSetupTimeProvider, prevSelected.Settings[0]
							, SelectedElementType, Guid.Empty);
					}
				}
			} catch (Exception ex) {
				var s = ex.getExMessage();
				if (!string.IsNullOrWhiteSpace(s))
				{
					XtraMessageBox.Show(s);
				}

				return false;
			}

			object currentSettings = null;
			switch (prevSelected.Type) {
			case SettingsType.Common:
				currentSettings = prevSelected.iModule.CommonSettings;
				break;

			case SettingsType.Individual:
				currentSettings = prevSelected.iModule.IndividualSettings;
				break;
			}

			// Modified is only ever set here; applySettings is what clears it.
			if (!InstalledModuleExtenders.settingsEquals(prevSelected.Settings, currentSettings)) {
				prevSelected.Modified = true;
			}

			return true;
		}

#region Копирование, вставка
		private void treeList_MouseUp(object sender, MouseEventArgs e) {
			var l = (TreeList) sender;
			// Only right clicks in the Regular state open the menu; the node under the cursor is
			// focused first.
			if (e.Button != MouseButtons.Right || l.State != TreeListState.Regular) {
				return;
			}

			var hi = l.CalcHitInfo(e.Location);
			switch (hi.HitInfoType) {
			case DevExpress.XtraTreeList.HitInfoType.StateImage:
			case DevExpress.XtraTreeList.HitInfoType.SelectImage:
			case DevExpress.XtraTreeList.HitInfoType.Cell:
			case DevExpress.XtraTreeList.HitInfoType.Empty:
				l.FocusedNode = hi.Node;
				popupMenu.ShowPopup(l.PointToScreen(e.Location));
				break;
			}
		}

		private void popupMenu_BeforePopup(object sender, CancelEventArgs e) {
			var desc = (OptionsTreeViewNode) treeList.GetDataRecordByNode(treeList.FocusedNode);
			// Copy needs a visible settings node, not a header; Paste is enabled whenever the
			// clipboard holds the exchange format.
			var flag = treeList.FocusedNode != null && treeList.FocusedNode.Visible
				&& desc.Type != SettingsType.None;
			biCopy.Enabled = flag;
			biPaste.Enabled = Clipboard.ContainsData(OptionsExchangeItem.clipboardFormat);
		}

		private void biCopy_ItemClick(object sender, ItemClickEventArgs e) {
			// Pending page values are written back first, so the copied item includes them.
			updateSettings();
			var oe = new OptionsExchangeItem((OptionsTreeViewNode) treeList.GetDataRecordByNode(treeList
				.FocusedNode));
			CopyPaste<OptionsExchangeItem>.Copy(oe, OptionsExchangeItem.clipboardFormat);
		}

		/// <summary>
		/// Common settings go into the first node of the same module class type, whatever node is
		/// focused, copied index by index up to the shorter array. Individual settings go into the
		/// focused node, replacing only entries of the same runtime type. Pages are rebuilt only
		/// when the focused node received data. Any exception is logged and reported.
		/// </summary>
		private void biPaste_ItemClick(object sender, ItemClickEventArgs e) {
			var paste = CopyPaste<OptionsExchangeItem>.Paste(OptionsExchangeItem.clipboardFormat);
			if (paste == null) {
				XtraMessageBox.Show(str_CantPaste, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			else {
				try {
					var bWasModified = false;
					if (paste.Type == SettingsType.Common) {
						var dRecord = treeViewNodes.FirstOrDefault(node => node.iModule.ModuleInfo.TypeFullName
							== paste.FullName
							&& node.Type == paste.Type);
						if (dRecord != null && dRecord.Settings != null) {
							var s = paste.Settings.CloneObject();
							for (var i = 0; i < s.Length && i < dRecord.Settings.Length; i++) {
								dRecord.Settings[i] = s[i];
							}

							dRecord.Modified = true;
							var oD = (OptionsTreeViewNode) treeList.GetDataRecordByNode(treeList.FocusedNode);
							if (oD != null && oD.Type == SettingsType.Common
								&& oD.iModule.ModuleInfo.TypeFullName == paste.FullName) {
								bWasModified = true;
							}
						}
					}
					else if (paste.Type == SettingsType.Individual) {
						var dRecord = (OptionsTreeViewNode) treeList.GetDataRecordByNode(treeList
							.FocusedNode);
						if (dRecord != null && dRecord.Settings != null) {
							var s = paste.Settings.CloneObject();
							for (var i = 0; i < dRecord.Settings.Length; i++) {
								var s0 = s[i];
								if (dRecord.Settings[i].GetType() == s0.GetType()) {
									dRecord.Settings[i] = s0;
									bWasModified = true;
								}
							}
						}
					}

					if (bWasModified)
					{
						buildTabPage();
					}
				} catch (Exception ex) {
					GlobalSettings.LogError(str_CantPaste, ex, (InstalledModule) null);
					XtraMessageBox.Show(str_CantPaste, Application.ProductName, MessageBoxButtons.OK
						, MessageBoxIcon.Error);
				}
			}
		}
#endregion
#endregion

		/// <summary>
		/// Stores the layout and the focused entry for the next Load. When a header is focused, its
		/// first child is stored instead. Individual entries also store the module name, which Load
		/// matches for them instead of the class name.
		/// </summary>
		private void saveFormState() {
			OptionsStore.formState = WindowState;
			// RestoreBounds keeps the normal size when the form closes maximized or minimized.
			OptionsStore.formSize = WindowState != FormWindowState.Normal ? RestoreBounds.Size : Size;
			OptionsStore.leftLayoutWidth = lciTreeList.Width;
			OptionsStore.selectedClassName = null;
			OptionsStore.selectedModuleName = null;
			OptionsStore.settingsGroupIndex = 0;
			if (treeList.FocusedNode != null) {
				var desc = treeViewNodes[treeList.FocusedNode.Id];
				if (desc.Type == SettingsType.None && treeList.FocusedNode.HasChildren) {
					desc = treeViewNodes[treeList.FocusedNode.FirstNode.Id];
				}

				var module = desc.iModule;
				OptionsStore.selectedClassName = module.ModuleInfo.TypeName;
				if (desc.Type == SettingsType.Individual) {
					OptionsStore.selectedModuleName = module.Name;
				}

				OptionsStore.tabIndex = desc.TabIndex;
				OptionsStore.settingsGroupIndex = desc.SettingsGroupIndex;
			}

			if (settingsApplied) {
				AppState.OptionsViewSettings.OptionsFormStore.autosaving = checkAutosave.Checked;
			}
		}

		/// <summary>
		/// Closing is cancelled while the save worker runs; the flag makes the completion handler
		/// close the form once the save ends.
		/// </summary>
		private void OptionsForm_FormClosing(object sender, FormClosingEventArgs e) {
			closeOnWorkerCompletion = true;
			if (worker.IsBusy)
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// After saving state, disposes every created page control and clears its context.
		/// </summary>
		private void OptionsForm_FormClosed(object sender, FormClosedEventArgs e) {
			stopDebouncing();
			saveFormState();
			foreach (XtraTabPage page in xtcPages.TabPages) {
				var moduleSettingsContext = (ModuleSettingsContext) page.Tag;
				var machineControl = moduleSettingsContext.Module;
				machineControl?.Dispose();
				moduleSettingsContext.Module = null;
				page.Controls.Remove(machineControl);
			}
		}

		/// <summary>
		/// Shared by OK and Apply: both write back and apply, but only OK sets settingsApplied and
		/// closes. A write-back failure stops both.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e) {
			var bUpdateSettingsOrError = updateSettings();
			if (!bUpdateSettingsOrError)
			{
				return;
			}

			applySettings();
			if (sender == btnOK)
			{
				settingsApplied = true;
				Close();
			}
		}

		/// <summary>
		/// Groups the non-header nodes by module class: common nodes become root nodes, and
		/// individual nodes are grouped per installed module. When any root node is Modified, one
		/// clone of the first root node's settings becomes the class's common settings for its
		/// listed modules and their linked children, or for every module of the class when there
		/// are no individual entries. Each change is followed by FireChanges. Returns true only
		/// when an autosave was started.
		/// </summary>
		private bool applySettings() {
			var result = false;
			// While a save is running, the request is deferred to the worker completion handler.
			if (worker.IsBusy) {
				workerPending = true;
				return result;
			}

			var errors = new Dictionary<Classes.InstalledModule, string>();
			AppState.AppSettings.progressBar.Text = GlobalSettings.CommonFields.str_ApplySettings;
			var settingsChanged = false;
			var treeModels = new List<ModuleTreeModel>();
			foreach (var node in treeViewNodes.Where(item => item.Type != SettingsType.None)) {
				var nodeModule = (Classes.InstalledModule) node.iModule;
				var moduleInfo = nodeModule.ModuleInfo;
				var treeModel = treeModels.LastOrDefault(model => model.ModuleInfo == moduleInfo);
				if (treeModel == null) {
					treeModels.Add(treeModel = new ModuleTreeModel(moduleInfo));
				}

				switch (node.Type) {
				case SettingsType.Common:
					treeModel.RootOptionsNodes.Add(node);
					break;

				case SettingsType.Individual:
					var moduleNode = treeModel.ModuleNodes.LastOrDefault(item => item.InstalledModule == nodeModule);
					if (moduleNode == null) {
						treeModel.ModuleNodes.Add(moduleNode = new InstalledModuleNode(nodeModule));
					}

					moduleNode.OptionsNodes.Add(node);
					break;
				}
			}

			foreach (var treeModel in treeModels) {
				var rootNodes = treeModel.RootOptionsNodes;
				var rootNode = rootNodes.FirstOrDefault();
				IAutoGRAPHSettings[] previousCommon = null;
				IAutoGRAPHSettings[] newCommon = null;
				if (rootNode != null) {
					// The live common settings are captured before replacement so FireChanges can
					// receive them as the previous state.
					previousCommon = rootNode.iModule.CommonSettings;
					if (rootNodes.Any(item => item.Modified)) {
						newCommon = rootNode.Settings.CloneObject();
						settingsChanged = true;
						foreach (var item in rootNodes) {
							item.Modified = false;
						}
					}
				}

				if (treeModel.ModuleNodes.Any()) {
					foreach (var moduleNode in treeModel.ModuleNodes) {
						var module = moduleNode.InstalledModule;
						var optionsNodes = moduleNode.OptionsNodes;
						var firstNode = optionsNodes.First();
						var previousIndividual = module.IndividualSettings;
						var changes = SettingsType.None;
						// Flags are combined, so a module whose common and individual settings
						// both changed gets one FireChanges call with Common | Individual.
						if (newCommon != null) {
							module.CommonSettings = newCommon;
							changes |= SettingsType.Common;
						}

						if (optionsNodes.Any(item => item.Modified)) {
							module.IndividualSettings = firstNode.Settings.CloneObject();
							changes |= SettingsType.Individual;
							settingsChanged = true;
							foreach (var item in optionsNodes) {
								item.Modified = false;
							}
						}

						if (changes != SettingsType.None) {
							try {
								var prevSettings = new PrevSettingsDelegatesShell(module, previousCommon, previousIndividual
									, AppState.AppSettings);
								module.Module.FireChanges(module.ShellProvider, changes, SelectedElementType, prevSettings
									, Guid.Empty);
							} catch (Exception ex) {
								GlobalSettings.LogFatal("Failed to apply module settings", ex, module);
								errors.Add(module, ex.getExMessage());
							}

							previousCommon = newCommon;
						}
					}

					if (newCommon != null) {
						var linkedModules = AppState.AppSettings.installedModules
							.Where(item => item.LinkedModules != null)
							.SelectMany(item => item.LinkedModules)
							.Where(item => item != null && item.parentModule != null
								&& item.ModuleInfo == rootNode.iModule.ModuleInfo);
						foreach (var linked in linkedModules) {
							var module = (Classes.InstalledModule) linked;
							module.CommonSettings = newCommon;
							try {
								var prevSettings = new PrevSettingsDelegatesShell(module, previousCommon
									, module.IndividualSettings, AppState.AppSettings);
								module.Module.FireChanges(module.ShellProvider, SettingsType.Common, SelectedElementType
									, prevSettings, Guid.Empty);
							} catch (Exception ex) {
								GlobalSettings.LogFatal("Failed to apply module settings", ex, module);
								errors.Add(module, ex.getExMessage());
							}

							previousCommon = newCommon;
						}
					}
				}
				else if (newCommon != null) {
					var modules = AppState.AppSettings.GetModulesIncludesAutoAdded().Cast<Classes.InstalledModule>();
					foreach (var module in modules.Where(item => item.ModuleInfo == rootNode.iModule.ModuleInfo)) {
						module.CommonSettings = newCommon;
						try {
							var prevSettings = new PrevSettingsDelegatesShell(module, previousCommon
								, module.IndividualSettings, AppState.AppSettings);
							module.Module.FireChanges(module.ShellProvider, SettingsType.Common, SelectedElementType
								, prevSettings, Guid.Empty);
						} catch (Exception ex) {
							GlobalSettings.LogFatal("Failed to apply module settings", ex, module);
							errors.Add(module, ex.getExMessage());
						}

						previousCommon = newCommon;
					}

					// When the class is the main image selector or the properties registry module,
					// every module in the list is also notified with the ImageSelector or
					// PropertiesRegistry change type.
					if (rootNode.iModule == AppState.AppSettings.mainImageSelectorModule
						|| rootNode.iModule == AppState.AppSettings.propertiesRegistryModule) {
						foreach (var module in modules) {
							try {
								var changes = rootNode.iModule == AppState.AppSettings.mainImageSelectorModule
									? SettingsType.ImageSelector
									: SettingsType.PropertiesRegistry;
								var prevSettings = new PrevSettingsDelegatesShell(module, module.CommonSettings
									, module.IndividualSettings, AppState.AppSettings);
								module.Module.FireChanges(module.ShellProvider, changes, SelectedElementType, prevSettings
									, Guid.Empty);
							} catch (Exception ex) {
								GlobalSettings.LogFatal("Failed to apply module settings", ex, module);
								errors.Add(module, ex.getExMessage());
							}
						}
					}
				}
			}

			// Settings-applied events are raised on every apply, even when nothing changed.
			foreach (var raiser in AppState.GetSettingsEventRaisers()) {
				raiser.RaiseSettingsApplied();
			}

			if (settingsChanged) {
				GlobalSettings.LogInfo("Options form settings applied");
				AppState.RefreshSchemeState();
			}

			AppState.AppSettings.progressBar.Max = 0;
			AppState.AppSettings.progressBar.Text = GlobalSettings.CommonFields.str_Ready;
			// The scheme is saved in the background only when autosave is checked and the scheme
			// is marked modified.
			if (checkAutosave.Checked && AppState.AppSettings.CurrentScheme.WasModified) {
				AppState.AppSettings.progressBar.Text = GlobalSettings.CommonFields.str_Saving;
				worker.RunWorkerAsync();
				result = true;
			}

			// Errors from all modules are joined into one message box, one "Caption: message" line
			// each.
			if (errors.Count > 0) {
				var message = GlobalSettings.CommonFields.str_ThereAreExceptions;
				foreach (var error in errors) {
					message = message + Environment.NewLine + error.Key.Caption + ": " + error.Value;
				}

				XtraMessageBox.Show(message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			return result;
		}

		/// <summary>
		/// Runs on the worker thread and saves the current scheme in auto mode.
		/// </summary>
		private void worker_DoWork(object sender, DoWorkEventArgs e) {
			AppState.SaveCurrentScheme(AppState.AppSettings, SchemeSaveMode.Auto);
		}

		/// <summary>
		/// A deferred apply runs first; if it started another save, finishing is left to that
		/// save's completion. Otherwise the progress bar is reset and a requested close is carried
		/// out.
		/// </summary>
		private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
			if (workerPending)
			{
				workerPending = false;
				if (applySettings()) {
					return;
				}
			}

			AppState.AppSettings.progressBar.Max = 0;
			AppState.AppSettings.progressBar.Text = GlobalSettings.CommonFields.str_Ready;
			if (closeOnWorkerCompletion)
			{
				Close();
			}
		}

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: OK and Apply share btnOK_Click, and Cancel closes through its
		/// DialogResult. The search box fires its change event buffered after 500 ms. The tree
		/// column sorts in Custom mode, so treeList_CompareNodeValues sets the node order.
		/// </summary>
		private void InitializeComponent() {
			components = new System.ComponentModel.Container();
			var resources = new ComponentResourceManager(typeof(OptionsForm));
			btnOK = new SimpleButton();
			btnCancel = new SimpleButton();
			btnApply = new SimpleButton();
			checkAutosave = new CheckEdit();
			grPanel = new GroupControl();
			progressPanel = new ProgressPanel();
			lbIemptyText = new LabelControl();
			xtcPages = new XtraTabControl();
			treeList = new TreeList();
			colTreeListNode = new TreeListColumn();
			imageCollection = new ImageCollection(components);
			layoutControl = new LayoutControl();
			tbNodesFilter = new ButtonEdit();
			cbModules = new LookUpEdit();
			layoutControlGroup = new LayoutControlGroup();
			lciTreeList = new LayoutControlItem();
			splitterItem = new SplitterItem();
			lciPanel = new LayoutControlItem();
			lciModules = new LayoutControlItem();
			lciNodesFilter = new LayoutControlItem();
			worker = new BackgroundWorkerWithToken();
			barManager = new BarManager(components);
			barDockControlTop = new BarDockControl();
			barDockControlBottom = new BarDockControl();
			barDockControlLeft = new BarDockControl();
			barDockControlRight = new BarDockControl();
			imageCollectionMenu = new ImageCollection(components);
			biCopy = new BarButtonItem();
			biPaste = new BarButtonItem();
			popupMenu = new PopupMenu(components);
			((ISupportInitialize) checkAutosave.Properties).BeginInit();
			((ISupportInitialize) grPanel).BeginInit();
			grPanel.SuspendLayout();
			((ISupportInitialize) xtcPages).BeginInit();
			((ISupportInitialize) treeList).BeginInit();
			((ISupportInitialize) imageCollection).BeginInit();
			((ISupportInitialize) layoutControl).BeginInit();
			layoutControl.SuspendLayout();
			((ISupportInitialize) tbNodesFilter.Properties).BeginInit();
			((ISupportInitialize) cbModules.Properties).BeginInit();
			((ISupportInitialize) layoutControlGroup).BeginInit();
			((ISupportInitialize) lciTreeList).BeginInit();
			((ISupportInitialize) splitterItem).BeginInit();
			((ISupportInitialize) lciPanel).BeginInit();
			((ISupportInitialize) lciModules).BeginInit();
			((ISupportInitialize) lciNodesFilter).BeginInit();
			((ISupportInitialize) barManager).BeginInit();
			((ISupportInitialize) imageCollectionMenu).BeginInit();
			((ISupportInitialize) popupMenu).BeginInit();
			SuspendLayout();
			// btnOK
			btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			btnOK.Location = new Point(522, 410);
			btnOK.Margin = new Padding(0, 0, 4, 0);
			btnOK.Name = "btnOK";
			btnOK.Size = new Size(80, 23);
			btnOK.TabIndex = 2;
			btnOK.Text = "OK";
			btnOK.Click += btnOK_Click;
			// btnCancel
			btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Location = new Point(606, 410);
			btnCancel.Margin = new Padding(0, 0, 9, 0);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new Size(80, 23);
			btnCancel.TabIndex = 3;
			btnCancel.Text = "Cancel";
			// btnApply
			btnApply.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			btnApply.Location = new Point(695, 410);
			btnApply.Margin = new Padding(0);
			btnApply.Name = "btnApply";
			btnApply.Size = new Size(80, 23);
			btnApply.TabIndex = 4;
			btnApply.Text = "Apply";
			btnApply.Click += btnOK_Click;
			// checkAutosave
			checkAutosave.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			checkAutosave.EditValue = true;
			checkAutosave.Location = new Point(9, 412);
			checkAutosave.Margin = new Padding(0, 2, 9, 2);
			checkAutosave.Name = "checkAutosave";
			checkAutosave.Properties.Caption = "Save the scheme automatically";
			checkAutosave.Size = new Size(504, 19);
			checkAutosave.TabIndex = 1;
			// grPanel
			grPanel.Controls.Add(progressPanel);
			grPanel.Controls.Add(lbIemptyText);
			grPanel.Controls.Add(xtcPages);
			grPanel.Location = new Point(316, 0);
			grPanel.Name = "grPanel";
			grPanel.Padding = new Padding(8);
			grPanel.Size = new Size(450, 392);
			grPanel.TabIndex = 1;
			// progressPanel
			progressPanel.Anchor = AnchorStyles.None;
			progressPanel.Appearance.BackColor = Color.Transparent;
			progressPanel.Appearance.Options.UseBackColor = true;
			progressPanel.AppearanceCaption.Font = new Font("Tahoma", 12F);
			progressPanel.AppearanceCaption.Options.UseFont = true;
			progressPanel.AppearanceDescription.Font = new Font("Tahoma", 8.25F);
			progressPanel.AppearanceDescription.Options.UseFont = true;
			progressPanel.BarAnimationElementThickness = 2;
			progressPanel.BorderStyle = BorderStyles.NoBorder;
			progressPanel.Description = "Loading...";
			progressPanel.ImageHorzOffset = 20;
			progressPanel.Location = new Point(145, 186);
			progressPanel.Name = "progressPanel";
			progressPanel.ShowCaption = false;
			progressPanel.Size = new Size(160, 39);
			progressPanel.TabIndex = 2;
			progressPanel.Visible = false;
			// lbIemptyText
			lbIemptyText.Appearance.Options.UseTextOptions = true;
			lbIemptyText.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
			lbIemptyText.AutoSizeMode = LabelAutoSizeMode.None;
			lbIemptyText.Dock = DockStyle.Fill;
			lbIemptyText.Location = new Point(10, 28);
			lbIemptyText.Name = "lbIemptyText";
			lbIemptyText.Size = new Size(430, 354);
			lbIemptyText.TabIndex = 1;
			// xtcPages
			xtcPages.Dock = DockStyle.Fill;
			xtcPages.Location = new Point(10, 28);
			xtcPages.Name = "xtcPages";
			xtcPages.Padding = new Padding(8);
			xtcPages.Size = new Size(430, 354);
			xtcPages.TabIndex = 0;
			xtcPages.SelectedPageChanged += xtcPages_SelectedPageChanged;
			// treeList
			treeList.Columns.AddRange(new TreeListColumn[] {
				colTreeListNode
			});
			treeList.DataSource = null;
			treeList.Location = new Point(0, 48);
			treeList.Name = "treeList";
			treeList.OptionsBehavior.Editable = false;
			treeList.OptionsMenu.EnableColumnMenu = false;
			treeList.OptionsMenu.EnableFooterMenu = false;
			treeList.OptionsSelection.InvertSelection = true;
			treeList.OptionsView.FocusRectStyle = DrawFocusRectStyle.None;
			treeList.OptionsView.ShowColumns = false;
			treeList.OptionsView.ShowHorzLines = false;
			treeList.OptionsView.ShowIndicator = false;
			treeList.OptionsView.ShowVertLines = false;
			treeList.SelectImageList = imageCollection;
			treeList.Size = new Size(311, 344);
			treeList.TabIndex = 0;
			treeList.CompareNodeValues += treeList_CompareNodeValues;
			treeList.BeforeCollapse += treeList_BeforeCollapse;
			treeList.BeforeFocusNode += treeList_BeforeFocusNode;
			treeList.FocusedNodeChanged += treeList_FocusedNodeChanged;
			treeList.KeyDown += treeList_KeyDown;
			treeList.MouseUp += treeList_MouseUp;
			// colTreeListNode
			colTreeListNode.AppearanceHeader.Options.UseTextOptions = true;
			colTreeListNode.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
			colTreeListNode.FieldName = "Text";
			colTreeListNode.MinWidth = 34;
			colTreeListNode.Name = "colTreeListNode";
			colTreeListNode.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			colTreeListNode.SortOrder = SortOrder.Ascending;
			colTreeListNode.Visible = true;
			colTreeListNode.VisibleIndex = 0;
			// imageCollection
			imageCollection.ImageStream = (ImageCollectionStreamer) resources.GetObject("imageCollection.ImageStream");
			imageCollection.Images.SetKeyName(0, "folder_16x16.png");
			imageCollection.Images.SetKeyName(1, "settings_16x16.png");
			// layoutControl
			layoutControl.AllowCustomization = false;
			layoutControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			layoutControl.Controls.Add(tbNodesFilter);
			layoutControl.Controls.Add(cbModules);
			layoutControl.Controls.Add(grPanel);
			layoutControl.Controls.Add(treeList);
			layoutControl.Location = new Point(9, 9);
			layoutControl.Margin = new Padding(0);
			layoutControl.Name = "layoutControl";
			layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(819, 373, 250, 350);
			layoutControl.OptionsFocus.EnableAutoTabOrder = false;
			layoutControl.Root = layoutControlGroup;
			layoutControl.Size = new Size(766, 392);
			layoutControl.TabIndex = 0;
			// tbNodesFilter
			tbNodesFilter.Location = new Point(41, 24);
			tbNodesFilter.Name = "tbNodesFilter";
			tbNodesFilter.Properties.Buttons.AddRange(new EditorButton[] {
				new EditorButton(ButtonPredefines.Delete)
			});
			tbNodesFilter.Properties.EditValueChangedDelay = 500;
			tbNodesFilter.Properties.EditValueChangedFiringMode = EditValueChangedFiringMode.Buffered;
			tbNodesFilter.Size = new Size(270, 20);
			tbNodesFilter.StyleController = layoutControl;
			tbNodesFilter.TabIndex = 5;
			tbNodesFilter.ButtonClick += tbNodesFilter_ButtonClick;
			tbNodesFilter.EditValueChanged += cbModules_EditValueChanged;
			tbNodesFilter.EditValueChanging += tbNodesFilter_EditValueChanging;
			// cbModules
			cbModules.Location = new Point(41, 0);
			cbModules.Name = "cbModules";
			cbModules.Properties.Buttons.AddRange(new EditorButton[] {
				new EditorButton(ButtonPredefines.Combo)
			});
			cbModules.Properties.Columns.AddRange(new LookUpColumnInfo[] {
				new LookUpColumnInfo("Text", "Text")
			});
			cbModules.Properties.DisplayMember = "Text";
			cbModules.Properties.NullText = "";
			cbModules.Properties.PopupFormMinSize = new Size(20, 0);
			cbModules.Properties.ShowFooter = false;
			cbModules.Properties.ShowHeader = false;
			cbModules.Properties.ValueMember = "Value";
			cbModules.Size = new Size(270, 20);
			cbModules.StyleController = layoutControl;
			cbModules.TabIndex = 4;
			cbModules.EditValueChanged += cbModules_EditValueChanged;
			// layoutControlGroup
			layoutControlGroup.CustomizationFormText = "layoutControlGroup";
			layoutControlGroup.EnableIndentsWithoutBorders = DefaultBoolean.True;
			layoutControlGroup.GroupBordersVisible = false;
			layoutControlGroup.Items.AddRange(new BaseLayoutItem[] {
				lciTreeList,
				splitterItem,
				lciPanel,
				lciModules,
				lciNodesFilter
			});
			layoutControlGroup.Name = "layoutControlGroup";
			layoutControlGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			layoutControlGroup.Size = new Size(766, 392);
			layoutControlGroup.TextVisible = false;
			// lciTreeList
			lciTreeList.Control = treeList;
			lciTreeList.CustomizationFormText = "lciTreeList";
			lciTreeList.Location = new Point(0, 48);
			lciTreeList.Name = "lciTreeList";
			lciTreeList.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			lciTreeList.Size = new Size(311, 344);
			lciTreeList.TextSize = new Size(0, 0);
			lciTreeList.TextVisible = false;
			// splitterItem
			splitterItem.AllowHotTrack = true;
			splitterItem.CustomizationFormText = "splitterItem";
			splitterItem.Location = new Point(311, 0);
			splitterItem.Name = "splitterItem";
			splitterItem.Size = new Size(5, 392);
			// lciPanel
			lciPanel.Control = grPanel;
			lciPanel.CustomizationFormText = "lciPanel";
			lciPanel.Location = new Point(316, 0);
			lciPanel.MinSize = new Size(450, 20);
			lciPanel.Name = "lciPanel";
			lciPanel.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			lciPanel.Size = new Size(450, 392);
			lciPanel.SizeConstraintsType = SizeConstraintsType.Custom;
			lciPanel.TextSize = new Size(0, 0);
			lciPanel.TextVisible = false;
			// lciModules
			lciModules.Control = cbModules;
			lciModules.Location = new Point(0, 0);
			lciModules.Name = "lciModules";
			lciModules.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 4);
			lciModules.Size = new Size(311, 24);
			lciModules.Text = "Module";
			lciModules.TextSize = new Size(38, 13);
			// lciNodesFilter
			lciNodesFilter.Control = tbNodesFilter;
			lciNodesFilter.Location = new Point(0, 24);
			lciNodesFilter.Name = "lciNodesFilter";
			lciNodesFilter.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 4);
			lciNodesFilter.Size = new Size(311, 24);
			lciNodesFilter.Text = "Search";
			lciNodesFilter.TextSize = new Size(38, 13);
			// worker
			worker.DoWork += worker_DoWork;
			worker.RunWorkerCompleted += worker_RunWorkerCompleted;
			// barManager
			barManager.DockControls.Add(barDockControlTop);
			barManager.DockControls.Add(barDockControlBottom);
			barManager.DockControls.Add(barDockControlLeft);
			barManager.DockControls.Add(barDockControlRight);
			barManager.Form = this;
			barManager.Images = imageCollectionMenu;
			barManager.Items.AddRange(new BarItem[] {
				biCopy,
				biPaste
			});
			barManager.MaxItemId = 17;
			// barDockControlTop
			barDockControlTop.CausesValidation = false;
			barDockControlTop.Dock = DockStyle.Top;
			barDockControlTop.Location = new Point(0, 0);
			barDockControlTop.Manager = barManager;
			barDockControlTop.Size = new Size(784, 0);
			// barDockControlBottom
			barDockControlBottom.CausesValidation = false;
			barDockControlBottom.Dock = DockStyle.Bottom;
			barDockControlBottom.Location = new Point(0, 442);
			barDockControlBottom.Manager = barManager;
			barDockControlBottom.Size = new Size(784, 0);
			// barDockControlLeft
			barDockControlLeft.CausesValidation = false;
			barDockControlLeft.Dock = DockStyle.Left;
			barDockControlLeft.Location = new Point(0, 0);
			barDockControlLeft.Manager = barManager;
			barDockControlLeft.Size = new Size(0, 442);
			// barDockControlRight
			barDockControlRight.CausesValidation = false;
			barDockControlRight.Dock = DockStyle.Right;
			barDockControlRight.Location = new Point(784, 0);
			barDockControlRight.Manager = barManager;
			barDockControlRight.Size = new Size(0, 442);
			// imageCollectionMenu
			imageCollectionMenu.ImageStream = (ImageCollectionStreamer) resources.GetObject("imageCollectionMenu.ImageStream");
			imageCollectionMenu.InsertGalleryImage("copy_16x16.png", "images/edit/copy_16x16.png"
				, DevExpress.Images.ImageResourceCache.Default.GetImage("images/edit/copy_16x16.png"), 0);
			imageCollectionMenu.Images.SetKeyName(0, "copy_16x16.png");
			imageCollectionMenu.InsertGalleryImage("paste_16x16.png", "images/edit/paste_16x16.png"
				, DevExpress.Images.ImageResourceCache.Default.GetImage("images/edit/paste_16x16.png"), 1);
			imageCollectionMenu.Images.SetKeyName(1, "paste_16x16.png");
			// biCopy
			biCopy.Caption = "Copy";
			biCopy.Id = 14;
			biCopy.ImageOptions.ImageIndex = 0;
			biCopy.Name = "biCopy";
			biCopy.ItemClick += biCopy_ItemClick;
			// biPaste
			biPaste.Caption = "Paste";
			biPaste.Id = 15;
			biPaste.ImageOptions.ImageIndex = 1;
			biPaste.Name = "biPaste";
			biPaste.ItemClick += biPaste_ItemClick;
			// popupMenu
			popupMenu.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
				new LinkPersistInfo(biCopy),
				new LinkPersistInfo(biPaste)
			});
			popupMenu.Manager = barManager;
			popupMenu.Name = "popupMenu";
			popupMenu.BeforePopup += popupMenu_BeforePopup;
			// OptionsForm
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(784, 442);
			Controls.Add(btnApply);
			Controls.Add(btnCancel);
			Controls.Add(btnOK);
			Controls.Add(checkAutosave);
			Controls.Add(layoutControl);
			Controls.Add(barDockControlLeft);
			Controls.Add(barDockControlRight);
			Controls.Add(barDockControlBottom);
			Controls.Add(barDockControlTop);
			KeyPreview = true;
			MinimizeBox = false;
			MinimumSize = new Size(800, 480);
			Name = "OptionsForm";
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.Manual;
			Text = "Settings";
			FormClosing += OptionsForm_FormClosing;
			FormClosed += OptionsForm_FormClosed;
			Load += OptionsForm_Load;
			Shown += OptionsForm_Shown;
			KeyDown += OptionsForm_KeyDown;
			((ISupportInitialize) checkAutosave.Properties).EndInit();
			((ISupportInitialize) grPanel).EndInit();
			grPanel.ResumeLayout(false);
			((ISupportInitialize) xtcPages).EndInit();
			((ISupportInitialize) treeList).EndInit();
			((ISupportInitialize) imageCollection).EndInit();
			((ISupportInitialize) layoutControl).EndInit();
			layoutControl.ResumeLayout(false);
			((ISupportInitialize) tbNodesFilter.Properties).EndInit();
			((ISupportInitialize) cbModules.Properties).EndInit();
			((ISupportInitialize) layoutControlGroup).EndInit();
			((ISupportInitialize) lciTreeList).EndInit();
			((ISupportInitialize) splitterItem).EndInit();
			((ISupportInitialize) lciPanel).EndInit();
			((ISupportInitialize) lciModules).EndInit();
			((ISupportInitialize) lciNodesFilter).EndInit();
			((ISupportInitialize) barManager).EndInit();
			((ISupportInitialize) imageCollectionMenu).EndInit();
			((ISupportInitialize) popupMenu).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
