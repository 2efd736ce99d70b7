/*
 * Saving logic for the elements editor: ApplyAndSave compares the edited tree with the stored
 * elements to build change flags, writes the nodes back and notifies every installed module in
 * three passes, then may start a background scheme save. A request that arrives while the worker
 * is busy sets skipSave, and OnSaveCompleted runs ApplyAndSave again once the running save ends.
 * closeWhenSaved lets the form close only after saving completes. The search handlers filter the
 * options tree and move focus to a visible node.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AGInterfaces;
using AutoGRAPHShell.Classes;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using static AutoGRAPHShell.Classes.GlobalSettings;
using ElementsContainer = AutoGRAPHShell.Classes.ElementsContainerBase;
using SharpSerializer = Polenter.Serialization.SharpSerializer;
using AutoGRAPHShell.UI.Controls;
using AutoGRAPHShell.Extenders;
using System.Data;
using System.ComponentModel;
using System.Security.AccessControl;
using AGInterfaces.UI;

namespace AutoGRAPHShell.UI
{
	public partial class ElementsForm : CustomSetupForm
	{
		/// <summary>
		/// Returns true only when a background save was started; false when the worker was busy or
		/// autosave did not apply.
		/// </summary>
		bool ApplyAndSave()
		{
			bool started = false;
			// A save is already running, so this request is deferred rather than lost;
			// OnSaveCompleted sees skipSave and repeats the call.
			if (backgroundWorker.IsBusy)
			{
				skipSave = true;
				return started;
			}

			// Without creation the stored list may be null; it is then treated as empty, so any
			// edited node counts as a change.
			Elements shellElements = AppStartup.AppSettings.GetElements(ElementKind, false);
			ElementNode[] shellNodes = shellElements?.Nodes ?? new ElementNode[0];

			// The per-index comparisons below read shellNodes[j] only while wasChanged is false,
			// which requires equal counts, so the index stays in range.
			bool wasChanged = elementNodes.Count != shellNodes.Length;

			List<InstalledModule> installedModules = AppStartup.AppSettings.GetModulesIncludesAutoAdded().ToList();

			// One flag accumulator per module, indexed the same as installedModules; each node's
			// modified flags are ORed in.
			SettingsType[] globalModifields = new SettingsType[installedModules.Count];
			for (int j = 0; j < elementNodes.Count; ++j)
			{
				ElementTreeViewNode node = elementNodes[j];
				for (int i = 0; i < installedModules.Count; ++i)
					globalModifields[i] |= node.getModifiedSettingsTypes(installedModules[i]);

				node.clearModifiedSettings();

				if (!wasChanged)
				{
					ElementNode shellNode = shellNodes[j];
					// Nodes are matched by position, so a reorder with the same content also
					// counts as a change.
					wasChanged = node.Type != shellNode.Type || node.ID != shellNode.GUID;
					if (!wasChanged)
					{
						// The stored parent is mapped by its index to the edited node at that
						// index; for example, a stored parent at index 2 must match
						// elementNodes[2].ID. A root or an unlisted parent gives Guid.Empty.
						Guid parent = Guid.Empty;
						if (shellNode.Parent != null)
						{
							int index = Array.IndexOf(shellNodes, shellNode.Parent);
							if (index >= 0)
								parent = elementNodes[index].ID;
						}
						if (node.ParentID != parent)
							wasChanged = true;
					}
				}
			}
			// A structural change applies to all; otherwise a rename alone adds only Common.
			SettingsType globalSettings = wasChanged ? SettingsType.ApplyToAll : SettingsType.None;
			if (!wasChanged)
			{
				for (int i = 0; i < elementNodes.Count; ++i)
				{
					if (elementNodes[i].Name != shellNodes[i].Name)
					{
						globalSettings |= SettingsType.Common;
						break;
					}
				}
			}

			// Modules are notified and nodes rewritten only when a global or per-module flag is
			// set.
			bool saveToDrivers = globalSettings != SettingsType.None || globalModifields.Any(m => m != SettingsType.None);

			Dictionary<InstalledModule, string> exceptions = new Dictionary<InstalledModule, string>();

			// Old snapshots are taken before SaveElementNodes replaces the current kind, so
			// modules receive the previous state through PrevSettingsDelegatesShell.
			ElementNode[] oldDevices = AppStartup.AppSettings.Devices.Nodes;
			Dictionary<Guid, GroupOrElementInfo> oldDevicesIDs = AppStartup.AppSettings.Devices.ElementGuids;
			ElementNode[] oldGeoFences = AppStartup.AppSettings.GeoFences.Nodes;
			Dictionary<Guid, GroupOrElementInfo> oldGeoFencesIDs = AppStartup.AppSettings.GeoFences.ElementGuids;
			ElementNode[] oldDrivers = AppStartup.AppSettings.Drivers.Nodes;
			Dictionary<Guid, GroupOrElementInfo> oldDriversIDs = AppStartup.AppSettings.Drivers.ElementGuids;
			ElementNode[] oldImplements = AppStartup.AppSettings.Implements.Nodes;
			Dictionary<Guid, GroupOrElementInfo> oldImplementsIDs = AppStartup.AppSettings.Implements.ElementGuids;
			ElementNode[] oldTasks = AppStartup.AppSettings.Tasks.Nodes;
			Dictionary<Guid, GroupOrElementInfo> oldTasksIDs = AppStartup.AppSettings.Tasks.ElementGuids;

			if (saveToDrivers)
			{
				SaveElementNodes();

				// Once anything is saved, modules are always told to refresh the whole list first.
				globalSettings |= SettingsType.UpdateEntireListFirst;
				if (AppStartup.AppSettings.mainImageSelectorModule != null)
				{
					// IndexOf gives -1 when the selector module is not installed, which skips the
					// flag.
					int moduleIndex = installedModules.IndexOf(AppStartup.AppSettings.mainImageSelectorModule);
					if ((moduleIndex >= 0) && globalModifields[moduleIndex].HasFlag(SettingsType.Individual))
					{
						globalSettings |= SettingsType.StartedAtSettingChanged;
						// Main images are refreshed when the image selector module's individual
						// settings changed.
						RefreshMainImages();
					}
				}
				if (AppStartup.AppSettings.serialNumberSelectorModule != null)
				{
					int moduleIndex = installedModules.IndexOf(AppStartup.AppSettings.serialNumberSelectorModule);
					if ((moduleIndex >= 0) && globalModifields[moduleIndex].HasFlag(SettingsType.Special))
						globalSettings |= SettingsType.EndedAtSettingChanged;
				}
				if (AppStartup.AppSettings.timeZoneSelectorModule != null)
				{
					int moduleIndex = installedModules.IndexOf(AppStartup.AppSettings.timeZoneSelectorModule);
					if ((moduleIndex >= 0) && globalModifields[moduleIndex].HasFlag(SettingsType.Individual))
						globalSettings |= SettingsType.TimeZoneChanged;
				}
				if (AppStartup.AppSettings.propertiesRegistryModule != null)
				{
					int moduleIndex = installedModules.IndexOf(AppStartup.AppSettings.propertiesRegistryModule);
					if ((moduleIndex >= 0) && globalModifields[moduleIndex].HasFlag(SettingsType.Individual))
						globalSettings |= SettingsType.RegistryChanged;
				}
				AppStartup.ApplySchemeChanges();

				AppStartup.AppSettings.progressBar.Text = GlobalSettings.CommonFields.str_ApplySettings;

				// The first pass notifies data handlers, the second device selectors, and the
				// third all other modules; each receives the shared flags plus its own.
				for (int i = 0; i < installedModules.Count; ++i)
				{
					InstalledModule end = installedModules[i];
					if (end.Module is IDeviceDataHandler)
					{
						try
						{
							// no need for device information here, because all devices will get the same settings 
							end.Module.FireChanges(end.ShellProvider, globalSettings | globalModifields[i], ElementKind, new PrevSettingsDelegatesShell(
								end,
								end.CommonSettings,
								end.IndividualSettings,
								AppStartup.AppSettings, oldDevices, oldDevicesIDs, oldGeoFences, oldGeoFencesIDs, oldDrivers, oldDriversIDs, oldImplements, oldImplementsIDs, oldTasks, oldTasksIDs), Guid.Empty);
						}
						catch (Exception ex)
						{
							// A failing module is logged and recorded, and the remaining modules
							// are still notified.
							LogFatal(Program.ResourceManager.GetString("ElementsForm_Log_ApplyModuleSettings"), ex, end);
							exceptions.Add(end, ex.getExMessage());
						}
					}
				}

				for (int i = 0; i < installedModules.Count; ++i)
				{
					// A module that is both a data handler and a selector is notified in the first
					// pass and again here.
					InstalledModule end = installedModules[i];
					if (end.Module is IDeviceSelector)
					{
						try
						{
							// no need for device information here, because all devices will get the same settings 
							end.Module.FireChanges(end.ShellProvider, globalSettings | globalModifields[i], ElementKind, new PrevSettingsDelegatesShell(
								end,
								end.CommonSettings,
								end.IndividualSettings,
								AppStartup.AppSettings, oldDevices, oldDevicesIDs, oldGeoFences, oldGeoFencesIDs, oldDrivers, oldDriversIDs, oldImplements, oldImplementsIDs, oldTasks, oldTasksIDs), Guid.Empty);
						}
						catch (Exception ex)
						{
							LogFatal(Program.ResourceManager.GetString("ElementsForm_Log_ApplyModuleSettings"), ex, end);
							exceptions.Add(end, ex.getExMessage());
						}
					}
				}

				for (int i = 0; i < installedModules.Count; ++i)
				{
					InstalledModule end = installedModules[i];
					// Only modules that are neither a data handler nor a selector are handled in
					// this pass.
					if (!(end.Module is IDeviceDataHandler) &&
						!(end.Module is IDeviceSelector))
					{
						try
						{
							// no need for device information here, because all devices will get the same settings 
							end.Module.FireChanges(end.ShellProvider, globalSettings | globalModifields[i], ElementKind, new PrevSettingsDelegatesShell(
								end,
								end.CommonSettings,
								end.IndividualSettings,
								AppStartup.AppSettings, oldDevices, oldDevicesIDs, oldGeoFences, oldGeoFencesIDs, oldDrivers, oldDriversIDs, oldImplements, oldImplementsIDs, oldTasks, oldTasksIDs), Guid.Empty);
						}
						catch (Exception ex)
						{
							LogFatal(Program.ResourceManager.GetString("ElementsForm_Log_ApplyModuleSettings"), ex, end);
							exceptions.Add(end, ex.getExMessage());
						}
					}
				}

				// Max of 0 clears the progress display before the status returns to ready.
				AppStartup.AppSettings.progressBar.Max = 0;
				AppStartup.AppSettings.progressBar.Text = GlobalSettings.CommonFields.str_Ready;
			}

			// The scheme is written in the background only when autosave is checked and the scheme
			// is marked modified.
			if (autosaveCheckBox.Checked && AppStartup.AppSettings.CurrentScheme.WasModified)
			{
				AppStartup.AppSettings.progressBar.Text = GlobalSettings.CommonFields.str_Saving;
				backgroundWorker.RunWorkerAsync();
				started = true;
			}

			// Errors are reported after the save starts, one line per module caption and message.
			if (exceptions.Count > 0)
			{
				string msg = GlobalSettings.CommonFields.str_ThereAreExceptions;
				foreach (KeyValuePair<InstalledModule, string> pair in exceptions)
					msg += Environment.NewLine + pair.Key.Caption + ": " + pair.Value;

				XtraMessageBox.Show(msg, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			return started;
		}

		void SaveElementNodes()
		{
			// The edited nodes are serialized into an ElementNode array and stored as the list for
			// the current kind, creating that list if needed.
			ElementNode[] nodes = elementNodesById.ToElementNodeList(new SharpSerializer(GlobalSettings.serializerXmlSettings), new MemoryStream(), true);
			AppStartup.AppSettings.GetElements(ElementKind, true).Set(nodes);
			LogInfo("Serialize ShellElements for {0}, {1} elements", ElementKind.ToString(), nodes.Length);
		}

		/// <summary>
		/// Runs on the worker thread and saves the current scheme in normal mode.
		/// </summary>
		void DoSaveScheme(object sender, DoWorkEventArgs e)
		{
			AppStartup.SaveCurrentScheme(AppStartup.AppSettings, SchemeSaveMode.Normal);
		}

		void OnSaveCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// A deferred request is run now; if it starts another save, this handler returns and
			// the progress reset and close wait for that save to complete.
			if (skipSave)
			{
				skipSave = false;
				if (ApplyAndSave())
					return;
			}

			AppStartup.AppSettings.progressBar.Max = 0;
			AppStartup.AppSettings.progressBar.Text = GlobalSettings.CommonFields.str_Ready;

			// Set when a close was requested during saving, so the form closes only after the
			// save.
			if (closeWhenSaved)
				Close();
		}

		void OnSearchEditChanged(object sender, EventArgs e)
		{
			TreeListNode found = FilterAndFindNode(false);
			optionsTree.ExpandAll();
			// Only a change made in the search box itself jumps to the match; the settings view is
			// refreshed here only while the tab control is hidden.
			if (sender == searchEdit && found != null)
			{
				optionsTree.FocusedNode = found;
				if (!tabControl.Visible)
					UpdateSettingsView(false, false);
				return;
			}

			// Otherwise the current focus is kept if it is still visible, or moved to its parent
			// if that is visible, else the tree moves to its first node.
			TreeListNode node = optionsTree.FocusedNode;
			if (node != null)
			{
				if (node.Visible == false)
					node = node.ParentNode;
				if (node != null)
				{
					if (node.Visible == false)
						node = null;
				}
			}
			if (node != null)
			{
				if (optionsTree.FocusedNode != node)
					optionsTree.FocusedNode = node;
			}
			else
				optionsTree.MoveFirst();
			UpdateSettingsView(false, false);
		}

		void OnSearchButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			// The handler is detached so clearing the text does not fire it; it is then called
			// once with the button as sender, which bypasses the jump-to-match branch.
			searchEdit.EditValueChanged -= OnSearchEditChanged;
			searchEdit.Text = string.Empty;
			searchEdit.EditValueChanged += OnSearchEditChanged;
			OnSearchEditChanged(sender, EventArgs.Empty);
		}
	}
}
