/*
 * Applies edits from the element tree to the stored settings, tells every installed module what
 * changed, and saves the scheme on a background worker. SaveModuleSettings compares the live
 * element nodes with the stored ones and builds change flags. If there are changes, it stores the
 * new nodes through StoreElementNodes and sends the flags to the modules in three passes.
 * OnSaveWorkCompleted reruns a save that was put off while the worker was busy. FilterOptionsTree
 * and OnSearchTextChanged bind option nodes to the focused element, hide options that do not match
 * the search text, and keep a visible node focused.
 */
using AGInterfaces;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Classes.Extensions;
using GlobalSettings = AutoGRAPHShell.UI.Classes.GlobalSettings;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.UI.Classes;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Polenter.Serialization;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI
{
    public partial class ElementsForm : CustomSetupForm
	{
		/// <summary>
		/// Returns true only when a background scheme save was started. If the worker is already
		/// busy, it sets isSearchActive and returns false, and OnSaveWorkCompleted calls this
		/// method again once the running save ends.
		/// </summary>
		private bool SaveModuleSettings()
		{
			bool saveStarted = false;
			if (backgroundWorker.IsBusy)
			{
				isSearchActive = true;
				return saveStarted;
			}
			Elements elements = AppState.AppSettings.GetElements(SelectedElementType, false);
			ElementNode[] storedNodesOrNull;
			if (elements == null)
			{
				storedNodesOrNull = null;
			}
			else
			{
				ElementNode[] nodes = elements.Nodes;
				storedNodesOrNull = nodes;
			}
			ElementNode[] savedNodes = storedNodesOrNull;
			if (savedNodes == null)
			{
				savedNodes = new ElementNode[0];
			}
			// A different node count means the structure changed. The loop below still runs so it
			// can gather and clear each node's per-module flags, but it skips the positional
			// checks, which would need arrays of equal length.
			bool structureChanged = elementNodes.Count != savedNodes.Length;
			List<InstalledModule> shellModules = AppState.AppSettings.GetModulesIncludesAutoAdded().ToList();
			SettingsType[] modifiedSettingsTypes = new SettingsType[shellModules.Count];
			for (int nodeIndex = 0; nodeIndex < elementNodes.Count; nodeIndex++)
			{
				ElementTreeViewNode elementTreeViewNode = elementNodes[nodeIndex];
				for (int moduleIndex = 0; moduleIndex < shellModules.Count; moduleIndex++)
				{
					// Flags are ORed over all nodes, so each slot ends up holding every settings
					// kind any node changed for that module.
					modifiedSettingsTypes[moduleIndex] |= elementTreeViewNode.getModifiedSettingsTypes(shellModules[moduleIndex]);
				}
				// Clearing happens before any continue, so every node's pending flags are reset
				// whichever branch it takes.
				elementTreeViewNode.clearModifiedSettings();
				if (structureChanged)
				{
					continue;
				}
				ElementNode savedNode = savedNodes[nodeIndex];
				if (elementTreeViewNode.Type != ((GroupOrElementInfo)savedNode).Type || elementTreeViewNode.ID != ((GroupOrElementInfo)savedNode).GUID)
				{
					structureChanged = true;
					continue;
				}
				Guid expectedParentId = Guid.Empty;
				if (((GroupOrElementInfo)savedNode).Parent != null)
				{
					GroupOrElementInfo[] savedNodeInfos = savedNodes;
					// The parent is found by its position in the saved array and mapped to the
					// live node at that same position. For example, if saved node 3 has saved node
					// 1 as parent, live node 3 must have ParentID equal to elementNodes[1].ID. A
					// parent not in the array leaves the expected ID as Guid.Empty.
					int parentIndex = Array.IndexOf(savedNodeInfos, ((GroupOrElementInfo)savedNode).Parent);
					if (parentIndex >= 0)
					{
						expectedParentId = elementNodes[parentIndex].ID;
					}
				}
				if (elementTreeViewNode.ParentID != expectedParentId)
				{
					structureChanged = true;
				}
			}
			SettingsType settingsType = structureChanged ? SettingsType.Structure : 0;
			// Names are compared position by position, so this is only valid when the structure is
			// unchanged. The first rename is enough to set the Name flag.
			if (!structureChanged)
			{
				for (int i = 0; i < elementNodes.Count; i++)
				{
					if (elementNodes[i].Name != ((GroupOrElementInfo)savedNodes[i]).Name)
					{
						settingsType |= SettingsType.Name;
						break;
					}
				}
			}
			bool hasChanges = settingsType != 0 || modifiedSettingsTypes.Any((SettingsType st) => st != 0);
			Dictionary<InstalledModule, string> moduleErrors = new Dictionary<InstalledModule, string>();
			// These node arrays and GUID maps are read before StoreElementNodes writes the new
			// nodes. They are handed to every module through PrevSettingsDelegatesShell.
			ElementNode[] deviceNodes = AppState.AppSettings.Devices.Nodes;
			Dictionary<Guid, GroupOrElementInfo> deviceGuids = AppState.AppSettings.Devices.ElementGuids;
			ElementNode[] geoFenceNodes = AppState.AppSettings.GeoFences.Nodes;
			Dictionary<Guid, GroupOrElementInfo> geoFenceGuids = AppState.AppSettings.GeoFences.ElementGuids;
			ElementNode[] driverNodes = AppState.AppSettings.Drivers.Nodes;
			Dictionary<Guid, GroupOrElementInfo> driverGuids = AppState.AppSettings.Drivers.ElementGuids;
			ElementNode[] implementNodes = AppState.AppSettings.Implements.Nodes;
			Dictionary<Guid, GroupOrElementInfo> implementGuids = AppState.AppSettings.Implements.ElementGuids;
			ElementNode[] taskNodes = AppState.AppSettings.Tasks.Nodes;
			Dictionary<Guid, GroupOrElementInfo> taskGuids = AppState.AppSettings.Tasks.ElementGuids;
			if (hasChanges)
			{
				StoreElementNodes();
				settingsType |= SettingsType.CommonSettings;
				// Each selector module adds a specific flag only when its own slot has the
				// matching flag. The main image and time zone also need GroupCommon, the serial
				// number needs ElementSettings, and registry properties need GroupCommon. Only the
				// main image applies its settings right away.
				if (AppState.AppSettings.mainImageSelectorModule != null)
				{
					int mainImageModuleIndex = shellModules.IndexOf(AppState.AppSettings.mainImageSelectorModule);
					if (mainImageModuleIndex >= 0 && modifiedSettingsTypes[mainImageModuleIndex].HasFlag(SettingsType.GroupCommon))
					{
						settingsType |= SettingsType.MainImage;
						ApplyMainImageSettings();
					}
				}
				if (AppState.AppSettings.serialNumberSelectorModule != null)
				{
					int serialNumberModuleIndex = shellModules.IndexOf(AppState.AppSettings.serialNumberSelectorModule);
					if (serialNumberModuleIndex >= 0 && modifiedSettingsTypes[serialNumberModuleIndex].HasFlag(SettingsType.ElementSettings))
					{
						settingsType |= SettingsType.SerialNumber;
					}
				}
				if (AppState.AppSettings.timeZoneSelectorModule != null)
				{
					int timeZoneModuleIndex = shellModules.IndexOf(AppState.AppSettings.timeZoneSelectorModule);
					if (timeZoneModuleIndex >= 0 && modifiedSettingsTypes[timeZoneModuleIndex].HasFlag(SettingsType.GroupCommon))
					{
						settingsType |= SettingsType.TimeZone;
					}
				}
				if (AppState.AppSettings.propertiesRegistryModule != null)
				{
					int registryModuleIndex = shellModules.IndexOf(AppState.AppSettings.propertiesRegistryModule);
					if (registryModuleIndex >= 0 && modifiedSettingsTypes[registryModuleIndex].HasFlag(SettingsType.GroupCommon))
					{
						settingsType |= SettingsType.RegistryProperties;
					}
				}
				AppState.RefreshSchemeState();
				AppState.AppSettings.progressBar.Text = GlobalSettings.CommonFields.str_ApplySettings;
				// Modules are told in a fixed order: data handlers, then selectors, then all
				// others. A module that implements both interfaces is called in both of the first
				// two passes. Each call gets the shared flags ORed with that module's own flags.
				for (int handlerIndex = 0; handlerIndex < shellModules.Count; handlerIndex++)
				{
					InstalledModule dataHandlerModule = shellModules[handlerIndex];
					if (dataHandlerModule.Module is IDeviceDataHandler)
					{
						try
						{
							PrevSettingsDelegatesShell setDelegatesShell = new PrevSettingsDelegatesShell(dataHandlerModule, dataHandlerModule.CommonSettings, dataHandlerModule.IndividualSettings, AppState.AppSettings, deviceNodes, deviceGuids, geoFenceNodes, geoFenceGuids, driverNodes, driverGuids, implementNodes, implementGuids, taskNodes, taskGuids);
							dataHandlerModule.Module.FireChanges(dataHandlerModule.ShellProvider, settingsType | modifiedSettingsTypes[handlerIndex], SelectedElementType, setDelegatesShell, Guid.Empty);
						}
						catch (Exception ex)
						{
							GlobalSettings.LogFatal("ElementsForm.cm_Save(): ", ex, dataHandlerModule);
							moduleErrors.Add(dataHandlerModule, OtherExtenders.getExMessage(ex));
						}
					}
				}
				for (int selectorIndex = 0; selectorIndex < shellModules.Count; selectorIndex++)
				{
					InstalledModule selectorModule = shellModules[selectorIndex];
					if (selectorModule.Module is IDeviceSelector)
					{
						try
						{
							PrevSettingsDelegatesShell setDelegatesShell = new PrevSettingsDelegatesShell(selectorModule, selectorModule.CommonSettings, selectorModule.IndividualSettings, AppState.AppSettings, deviceNodes, deviceGuids, geoFenceNodes, geoFenceGuids, driverNodes, driverGuids, implementNodes, implementGuids, taskNodes, taskGuids);
							selectorModule.Module.FireChanges(selectorModule.ShellProvider, settingsType | modifiedSettingsTypes[selectorIndex], SelectedElementType, setDelegatesShell, Guid.Empty);
						}
						catch (Exception ex)
						{
							GlobalSettings.LogFatal("ElementsForm.cm_Save(): ", ex, selectorModule);
							moduleErrors.Add(selectorModule, OtherExtenders.getExMessage(ex));
						}
					}
				}
				for (int otherModuleIndex = 0; otherModuleIndex < shellModules.Count; otherModuleIndex++)
				{
					InstalledModule otherModule = shellModules[otherModuleIndex];
					if (!(otherModule.Module is IDeviceDataHandler) && !(otherModule.Module is IDeviceSelector))
					{
						try
						{
							PrevSettingsDelegatesShell setDelegatesShell = new PrevSettingsDelegatesShell(otherModule, otherModule.CommonSettings, otherModule.IndividualSettings, AppState.AppSettings, deviceNodes, deviceGuids, geoFenceNodes, geoFenceGuids, driverNodes, driverGuids, implementNodes, implementGuids, taskNodes, taskGuids);
							otherModule.Module.FireChanges(otherModule.ShellProvider, settingsType | modifiedSettingsTypes[otherModuleIndex], SelectedElementType, setDelegatesShell, Guid.Empty);
						}
						catch (Exception ex)
						{
							GlobalSettings.LogFatal("ElementsForm.cm_Save(): ", ex, otherModule);
							moduleErrors.Add(otherModule, OtherExtenders.getExMessage(ex));
						}
					}
				}
				AppState.AppSettings.progressBar.Max = 0;
				AppState.AppSettings.progressBar.Text = GlobalSettings.CommonFields.str_Ready;
			}
			// Autosave depends on the scheme's modified state, not on hasChanges. An earlier
			// unsaved edit can therefore start a save even when this call found nothing new.
			if (autosaveCheckBox.Checked && AppState.AppSettings.CurrentScheme.WasModified)
			{
				AppState.AppSettings.progressBar.Text = GlobalSettings.CommonFields.str_Saving;
				backgroundWorker.RunWorkerAsync();
				saveStarted = true;
			}
			if (moduleErrors.Count > 0)
			{
				// All collected module errors are shown in one message, one line per module as
				// caption and message.
				string errorText = GlobalSettings.CommonFields.str_ThereAreExceptions;
				using (Dictionary<InstalledModule, string>.Enumerator enumerator = moduleErrors.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						KeyValuePair<InstalledModule, string> moduleError = enumerator.Current;
						errorText = errorText + Environment.NewLine + ((MultiCaption)moduleError.Key).Caption + ": " + moduleError.Value;
					}
				}
				XtraMessageBox.Show(errorText, base.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			return saveStarted;
		}

		/// <summary>
		/// Serializes the nodes in nodesByGuid through SharpSerializer into a memory stream and
		/// keeps the resulting ElementNode array. Passing true to GetElements lets it create the
		/// collection for the selected type if it does not exist yet.
		/// </summary>
		private void StoreElementNodes()
		{
			var serializerXmlSettings = GlobalSettings.serializerXmlSettings;
			SharpSerializer serializer = new SharpSerializer(serializerXmlSettings);
			MemoryStream storeTo = new MemoryStream();
			ElementNode[] storedNodes = nodesByGuid.ToElementNodeList(serializer, storeTo, checkElementDefaultSettings: true);
			AppState.AppSettings.GetElements(SelectedElementType, true).Set(storedNodes);
			GlobalSettings.LogInfo("Save ElementTreeViewTags: Count = {0}, nodes = {1}", SelectedElementType.ToString(), storedNodes.Length);
		}

		/// <summary>
		/// Runs on the worker thread and performs a full save of the current scheme.
		/// </summary>
		private void OnSaveWorkDoWork(object sender, DoWorkEventArgs args)
		{
			AppState.SaveCurrentScheme(AppState.AppSettings, SchemeSaveMode.Full);
		}

		private void OnSaveWorkCompleted(object sender, RunWorkerCompletedEventArgs args)
		{
			// A save was asked for while this one was running. If the rerun starts another
			// background save, the progress reset and the close wait for that save's completion.
			if (isSearchActive)
			{
				isSearchActive = false;
				if (SaveModuleSettings())
				{
					return;
				}
			}
			AppState.AppSettings.progressBar.Max = 0;
			AppState.AppSettings.progressBar.Text = GlobalSettings.CommonFields.str_Ready;
			if (closeAfterSave)
			{
				Close();
			}
		}

		/// <summary>
		/// Filters without refreshing first. When the path box changed and a match was found, the
		/// match gets focus, and selection state is updated here only if the option tabs are
		/// hidden.
		/// </summary>
		private void OnSearchTextChanged(object sender, EventArgs args)
		{
			TreeListNode foundOptionNode = FilterOptionsTree(false);
			if (sender == pathEdit)
			{
				optionsTree.ExpandAll();
				if (foundOptionNode != null)
				{
					optionsTree.FocusedNode = foundOptionNode;
					if (!optionsTabs.Visible)
					{
						UpdateSelectionState(false, false);
					}
					return;
				}
			}
			TreeListNode visibleFocusedNode = optionsTree.FocusedNode;
			if (visibleFocusedNode != null)
			{
				// A hidden focused node falls back one level to its parent. If that parent is also
				// hidden, focus moves to the first node.
				if (!visibleFocusedNode.Visible)
				{
					visibleFocusedNode = visibleFocusedNode.ParentNode;
				}
				if (visibleFocusedNode != null && !visibleFocusedNode.Visible)
				{
					visibleFocusedNode = null;
				}
			}
			if (visibleFocusedNode == null)
			{
				optionsTree.MoveFirst();
			}
			else if (optionsTree.FocusedNode != visibleFocusedNode)
			{
				optionsTree.FocusedNode = visibleFocusedNode;
			}
			UpdateSelectionState(false, false);
		}

		/// <summary>
		/// Binds each option node to the focused element, works out the active roles, and hides
		/// options that do not match the module filter or the search words. It returns the tree
		/// node of the match only when there is at least one search word, and null otherwise.
		/// </summary>
		private TreeListNode FilterOptionsTree(bool refresh = true)
		{
			TreeListNode focusedElementNode = elementTree.FocusedNode;
			// A focused element hidden by filtering is treated as no element at all.
			if (focusedElementNode != null && !focusedElementNode.Visible)
			{
				focusedElementNode = null;
			}
			ElementTreeViewNode elementTreeViewNode = GetElementNode(focusedElementNode);
			serverRoles = AppState.AppSettings.getRoles();
			// Drivers take their roles from the focused element's security info, and other types
			// use the server roles. Full access for these roles sets dragLocked.
			if (SelectedElementType == ElementType.Driver)
			{
				activeRoles = CollectSecurityInfo(elementTreeViewNode);
			}
			else
			{
				activeRoles = serverRoles;
			}
			dragLocked = administration.IsFullAccess(activeRoles);
			OptionsTreeViewNode previousNode = null;
			foreach (OptionsTreeViewNode optionNode in optionsNodes)
			{
				// Consecutive option nodes for the same module and settings type share one
				// Settings and ElementSettings object. The later node first calls setSettings,
				// allowed to create the element settings group, and then takes the previous node's
				// objects.
				if (previousNode != null && optionNode.iModule == previousNode.iModule && optionNode.Type == previousNode.Type)
				{
					optionNode.setSettings(nodesByGuid, elementTreeViewNode, true);
					optionNode.Settings = previousNode.Settings;
					optionNode.ElementSettings = previousNode.ElementSettings;
				}
				else
				{
					optionNode.setSettings(nodesByGuid, elementTreeViewNode, mayCreateElementSettingsGroupIfNeed: false);
				}
				previousNode = optionNode;
			}
			InstalledModule installedModule = moduleLookUp.EditValue as InstalledModule;
			OptionsTreeViewNode foundNode = null;
			// Search text is trimmed, Ё and ё are folded to Е and е, and the text is split into
			// words with empty entries removed. Blank text gives no words.
			string[] searchWords = pathEdit.Text.Trim().Replace('Ё', 'Е').Replace('ё', 'е').Split(searchSeparators, StringSplitOptions.RemoveEmptyEntries);
			optionsTree.BeginUpdate();
			// BeginUpdate and EndUpdate batch the visibility changes into one redraw.
			foreach (TreeListNode topNode in optionsTree.Nodes)
			{
				OptionsTreeViewNode optionsTreeViewNode = GetOptionsNode(topNode);
				// A top node of type None is a header. It stays visible only if at least one child
				// matches, and each child's visibility is set on its own. Any other top node is
				// matched directly.
				if (optionsTreeViewNode.Type == SettingsType.None)
				{
					bool anyChildMatches = false;
					foreach (TreeListNode optionChildNode in topNode.Nodes)
					{
						bool childMatches = IsOptionMatch(GetOptionsNode(optionChildNode), installedModule, searchWords, ref foundNode);
						if (childMatches)
						{
							anyChildMatches = true;
						}
						optionChildNode.Visible = childMatches;
					}
					topNode.Visible = anyChildMatches;
				}
				else
				{
					topNode.Visible = IsOptionMatch(optionsTreeViewNode, installedModule, searchWords, ref foundNode);
				}
			}
			optionsTree.EndUpdate();
			if (refresh)
			{
				optionsTree.Refresh();
				UpdateSelectionState(false, false);
			}
			if (searchWords.Any() && foundNode != null)
			{
				return optionsTree.FindNodeByKeyID(foundNode.ID);
			}
			return null;
		}
	}
}
