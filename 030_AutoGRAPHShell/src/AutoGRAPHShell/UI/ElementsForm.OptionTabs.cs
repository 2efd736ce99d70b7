/*
 * Builds and runs the option tabs of the elements form. RebuildTabs asks the focused module for
 * its setting controls, plus linked-channel controls when the element node is a module. It
 * disposes the old pages, wraps the new controls in tab pages and restores the saved tab index.
 * Only the selected page gets content: LoadTabContent binds its settings object, or shows an
 * ExceptionControl if binding throws. activatePage hands activation parameters to a loaded page,
 * or parks them in pendingActivationParameters for LoadTabContent to deliver.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using System.Diagnostics;
using System.Xml;
using TKCommon;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.UI.Modules.ElementSelector;
using AutoGRAPHShell.UI.Controls;
using AutoGRAPHShell.UI.Extenders;
using AutoGRAPHShell.UI.Modules.DeviceDataHandler;
using AutoGRAPHShell.UI.Classes;
using DevExpress.XtraTab;

using Ag = AutoGRAPHShell.Classes.GlobalSettings;

namespace AutoGRAPHShell.UI
{
	public partial class ElementsForm : CustomSetupForm
	{
		#region Private methods

		private void RebuildTabs(ElementTreeViewNode e, OptionsTreeViewNode f, 
			object settingsParams, object activateParams, SortedDictionary<string, ServerSecurityInfo> securityCache)
		{
			ModuleControl[] linkedControls = null;
			ModuleControl[] controls = null;

			var controlList = new List<ModuleControl>();
			var linkedControlList = new List<ModuleControl>();

			// With no options node the enum's default value is used; Device settings pair with
			// DeviceChannel as the linked type, and every other type pairs with
			// ElementLinkedChannel.
			SettingsType settingsType = f == null ? default(SettingsType) : (SettingsType)f.Type;
			var linkedSettingsType = settingsType == SettingsType.Device ? SettingsType.DeviceChannel : SettingsType.ElementLinkedChannel;
			InstalledModule module = f != null ? (InstalledModule)f.iModule : null;
			if (module != null)
			{
				controls = module.Module.GetModuleControls(module.GetShellProvider(ElementKind), settingsType,
					ElementKind, GlobalSettings.moduleControlsFlags, module.CommonSettings, module.IndividualSettings,
					settingsParams, activateParams);
				if (controls != null) controlList.AddRange(controls);
				// Linked-channel controls are requested only when the focused element node is of
				// Module type.
				if (e != null && e.Type == GroupNodeType.Module)
				{
					linkedControls = module.Module.GetModuleControls(module.GetShellProvider(ElementKind), linkedSettingsType,
						ElementKind, GlobalSettings.moduleControlsFlags, module.CommonSettings, module.IndividualSettings,
						settingsParams, activateParams);
					if (linkedControls != null) linkedControlList.AddRange(linkedControls);
				}
			}

			tabControl.BeginUpdate();

			// Both change handlers are detached so that clearing and refilling the pages raises no
			// tab-change handling mid-rebuild; they are reattached after the new pages are in
			// place.
			tabControl.SelectedPageChanging -= OnOptionsTabChanging;
			tabControl.SelectedPageChanged -= OnOptionsTabChanged;
			// Each old control is disposed and cleared from its ModuleSettingsPair tag, so no
			// later load can reuse a disposed control.
			foreach (XtraTabPage page in tabControl.TabPages)
			{
				ModuleControl mc = ((ModuleSettingsPair)page.Tag).Control;
				mc?.Dispose();
				((ModuleSettingsPair)page.Tag).Control = null;
				page.Controls.Remove(mc);
			}

			tabControl.TabPages.Clear();

			int count = controlList.Count + linkedControlList.Count;
			List<XtraTabPage> pages = new List<XtraTabPage>(count);
			// The f dereferences below are reached only when module is non-null, which requires f
			// to be non-null.
			if (module != null && count > 0)
			{
				pages.AddRange(CreateTabPages(controlList, module, securityCache, settingsType, f.SettingsGroupIndex, f.ElementSettingsGroupIndex));
				pages.AddRange(CreateTabPages(linkedControlList, module, securityCache, linkedSettingsType, f.SettingsGroupIndex, f.ElementSettingsGroupIndex));
			}

			if (pages.Any(x => x.PageVisible))
			{
				tabControl.TabPages.AddRange(pages.ToArray());
				// The saved index is clamped to the page range: 5 with three pages selects index
				// 2, and -1 selects index 0.
				var tabIndex = f.TabIndex;
				if (tabIndex < 0)
					tabIndex = 0;
				else if (tabIndex >= tabControl.TabPages.Count)
					tabIndex = tabControl.TabPages.Count - 1;
				tabControl.SelectedTabPageIndex = tabIndex;
				tabControl.Visible = true;
				LoadTabContent();
				messageLabel.Visible = false;
			}
			else
			{
				// Controls that exist but yield no visible page show the not-allowed text; no
				// controls at all show the no-options text.
				int controlCount = 0;
				if (controls != null) controlCount += controls.Count(x => x != null);
				if (linkedControls != null) controlCount += linkedControls.Count(x => x != null);
				messageLabel.Text = controlCount > 0 ? Ag.CommonFields.str_NotAllowed : Ag.CommonFields.str_NoOptions;
				messageLabel.Visible = true;
				tabControl.Visible = false;
			}

			tabControl.SelectedPageChanged += OnOptionsTabChanged;
			tabControl.SelectedPageChanging += OnOptionsTabChanging;

			tabControl.EndUpdate();

			selectedElementId = e.ID;
			optionsNodeId = f == null ? -1 : f.ID;
			// Nudging the height up and back forces the tab control through a resize pass after
			// the batched update.
			tabControl.Height++;
			tabControl.Height--;
		}

		private void LoadTabContent()
		{
			XtraTabPage page = tabControl.SelectedTabPage;
			// The break at the end makes this run at most once, and only for a selected page that
			// has no child controls yet.
			while (page != null && page.Controls.Count == 0)
			{
				ElementTreeViewNode elementNode = elementTree.GetDataRecordByNode(elementTree.FocusedNode) as ElementTreeViewNode;
				if (elementNode == null)
					return;
				OptionsTreeViewNode optionsNode = optionsTree.GetDataRecordByNode(optionsTree.FocusedNode) as OptionsTreeViewNode;
				if (optionsNode == null)
					return;

				ModuleControl mc = ((ModuleSettingsPair)page.Tag).Control;

				SettingsType settingsType = ((ModuleSettingsPair)page.Tag).Settings;
				elementNode.copySettings();

				// Translation uses the child node of the module XML that is named after the
				// control's runtime type.
				if (optionsNode.iModule.ModuleInfo.xmlElement is XmlElement moduleXml)
				{
					var controlXml = moduleXml.SelectSingleNode(mc.GetType().Name) as XmlElement;
					TranslateExtendersUi.ApplyFormTranslation(mc, controlXml, false);
				}

				switch (settingsType)
				{
				case SettingsType.DeviceChannel:
				case SettingsType.ElementLinkedChannel:
					break;
				default:
					// Module and device settings are shown disabled when the focused element is
					// not the node that owns them; channel settings stay editable.
					if (elementNode != optionsNode.SettingsOwnerNode)
						mc.Enabled = false;
					break;
				}

				try
				{
					IAutoGRAPHSettings settings;
					// Device and Module settings come from the Settings array at
					// SettingsArrayIndex; every other type uses the first element-settings entry.
					switch (settingsType)
					{
					case SettingsType.Device:
					case SettingsType.Module:
						settings = optionsNode.Settings[optionsNode.SettingsArrayIndex];
						break;
					default:
						settings = optionsNode.ElementSettings[0];
						break;
					}

					// The previous settings object is passed on only when its runtime type matches
					// the new one.
					if (currentSettings?.GetType() != settings?.GetType())
						currentSettings = null;
					mc.GetSettings(((InstalledModule)optionsNode.iModule).GetShellProvider(ElementKind), settings, ElementKind, elementNode.ID, currentSettings);
					mc.bs.DataSource = settings;
					mc.Bounds = new System.Drawing.Rectangle(page.Padding.Left, page.Padding.Top, page.Width - page.Padding.Horizontal, page.Height - page.Padding.Vertical);
					mc.Dock = DockStyle.Fill;
					mc.RightToLeft = RightToLeft;
					if (pendingActivationParameters != null) mc.OnActivate(pendingActivationParameters);
					page.Controls.Add(mc);
				}
				catch (Exception ex)
				{
					// The ExceptionControl gives the page a child control, so later calls do not
					// retry loading it.
					mc.Dispose();
					((ModuleSettingsPair)page.Tag).Control = null;
					page.Controls.Remove(mc);
					var errorControl = new ExceptionControl();
					TranslateExtendersUi.TranslateForm(errorControl);
					errorControl.summaryMemo.Text = ex.Message;
					errorControl.detailsMemo.Text = ex.StackTrace;
					errorControl.Bounds = new System.Drawing.Rectangle(page.Padding.Left, page.Padding.Top, page.Width - page.Padding.Horizontal, page.Height - page.Padding.Vertical);
					errorControl.Dock = DockStyle.Fill;
					errorControl.RightToLeft = RightToLeft;
					page.Controls.Add(errorControl);
				}
				break;
			}
			// Pending parameters are cleared even when no page was loaded, so they apply to one
			// load attempt at most.
			pendingActivationParameters = null;
		}

		#endregion

		#region Public methods

		public override void activatePage(int index, object parameters)
		{
			if (index < 0 || index >= tabControl.TabPages.Count)
				return;

			XtraTabPage page = tabControl.TabPages[index];
			ModuleControl mc = ((ModuleSettingsPair)page.Tag).Control;
			// A loaded page receives the parameters immediately; an unloaded page stores them for
			// LoadTabContent. An already selected page returns before any selection change.
			if (page.Controls.Count > 0 && mc != null)
				mc.OnActivate(parameters);

			if (tabControl.SelectedTabPage == page)
				return;
			if (page.Controls.Count == 0)
				pendingActivationParameters = parameters;

			tabControl.SelectedTabPage = page;
		}

		public override bool canSetSerialNumber(int? serialNumber)
		{
			// A missing serial number is always accepted.
			if (!serialNumber.HasValue)
				return true;

			ServerSecurityInfo securityInfo = null;
			// Across modules implementing IDeviceDataBase, the info that compares lowest wins; on
			// ties the earliest module's info stays.
			foreach (InstalledModule module in AppStartup.AppSettings.installedModules.Where(x => x.Module is IDeviceDataBase))
			{
				ServerSecurityInfo moduleInfo = ((IDeviceDataBase)module.Module).GetSecurityInfo(serialNumber.Value);
				if (securityInfo == null)
					securityInfo = moduleInfo;
				else if (securityInfo.CompareTo(moduleInfo) > 0)
					securityInfo = moduleInfo;
			}
			// With no security info the serial number is accepted; otherwise its showSecurity flag
			// decides.
			if (securityInfo == null)
				return true;
			return securityInfo.showSecurity;
		}

		#endregion

		#region Private additional methods

		private void ApplyRegistryValue(ElementTreeViewNode node)
		{
			// Only Module-type nodes read MODULE_NUMBER, and Number is assigned only when the
			// stored string differs.
			if (node.Type != GroupNodeType.Module) return;

			RegistryProperty rp = new RegistryProperty(Ag.RegistryPropertiesNames.MODULE_NUMBER);

			AppStartup.AppSettings.GetProps(ElementKind, node.ID, ElementKind, false, new[] { rp }, default(DateTime));

			string str = rp.value as string;
			if (node.Number != str)
			{
				node.Number = str;
			}
		}

		#endregion

		#region Navigatable

		public override void propsModified(bool registerPropertyIsShown = false)
		{
			// The refreshing flag is set even when saving is skipped during a focus update.
			this.isRefreshing = true;
			if (isUpdatingFocus) return;
			SaveSettings(false, registerPropertyIsShown);
		}

		#endregion
	}
}
