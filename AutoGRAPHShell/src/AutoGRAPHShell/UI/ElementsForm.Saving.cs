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
		private bool SaveModuleSettings()
		{
			bool result = false;
			if (backgroundWorker.IsBusy)
			{
				isSearchActive = true;
				return result;
			}
			Elements elements = AppState.AppSettings.GetElements(SelectedElementType, false);
			ElementNode[] array;
			if (elements == null)
			{
				array = null;
			}
			else
			{
				ElementNode[] nodes = elements.Nodes;
				array = nodes;
			}
			ElementNode[] array2 = array;
			if (array2 == null)
			{
				array2 = new ElementNode[0];
			}
			bool flag = elementNodes.Count != array2.Length;
			List<InstalledModule> list = AppState.AppSettings.GetModulesIncludesAutoAdded().ToList();
			SettingsType[] array3 = new SettingsType[list.Count];
			for (int num = 0; num < elementNodes.Count; num++)
			{
				ElementTreeViewNode elementTreeViewNode = elementNodes[num];
				for (int num2 = 0; num2 < list.Count; num2++)
				{
					array3[num2] |= elementTreeViewNode.getModifiedSettingsTypes(list[num2]);
				}
				elementTreeViewNode.clearModifiedSettings();
				if (flag)
				{
					continue;
				}
				ElementNode obj = array2[num];
				if (elementTreeViewNode.Type != ((GroupOrElementInfo)obj).Type || elementTreeViewNode.ID != ((GroupOrElementInfo)obj).GUID)
				{
					flag = true;
					continue;
				}
				Guid guid = Guid.Empty;
				if (((GroupOrElementInfo)obj).Parent != null)
				{
					GroupOrElementInfo[] array4 = array2;
					int num3 = Array.IndexOf(array4, ((GroupOrElementInfo)obj).Parent);
					if (num3 >= 0)
					{
						guid = elementNodes[num3].ID;
					}
				}
				if (elementTreeViewNode.ParentID != guid)
				{
					flag = true;
				}
			}
			SettingsType settingsType = flag ? SettingsType.Structure : 0;
			if (!flag)
			{
				for (int i = 0; i < elementNodes.Count; i++)
				{
					if (elementNodes[i].Name != ((GroupOrElementInfo)array2[i]).Name)
					{
						settingsType |= SettingsType.Name;
						break;
					}
				}
			}
			bool hasChanges = settingsType != 0 || array3.Any((SettingsType st) => st != 0);
			Dictionary<InstalledModule, string> dictionary = new Dictionary<InstalledModule, string>();
			ElementNode[] nodes2 = AppState.AppSettings.Devices.Nodes;
			Dictionary<Guid, GroupOrElementInfo> elementGuids = AppState.AppSettings.Devices.ElementGuids;
			ElementNode[] nodes3 = AppState.AppSettings.GeoFences.Nodes;
			Dictionary<Guid, GroupOrElementInfo> elementGuids2 = AppState.AppSettings.GeoFences.ElementGuids;
			ElementNode[] nodes4 = AppState.AppSettings.Drivers.Nodes;
			Dictionary<Guid, GroupOrElementInfo> elementGuids3 = AppState.AppSettings.Drivers.ElementGuids;
			ElementNode[] nodes5 = AppState.AppSettings.Implements.Nodes;
			Dictionary<Guid, GroupOrElementInfo> elementGuids4 = AppState.AppSettings.Implements.ElementGuids;
			ElementNode[] nodes6 = AppState.AppSettings.Tasks.Nodes;
			Dictionary<Guid, GroupOrElementInfo> elementGuids5 = AppState.AppSettings.Tasks.ElementGuids;
			if (hasChanges)
			{
				StoreElementNodes();
				settingsType |= SettingsType.CommonSettings;
				if (AppState.AppSettings.mainImageSelectorModule != null)
				{
					int num4 = list.IndexOf(AppState.AppSettings.mainImageSelectorModule);
					if (num4 >= 0 && array3[num4].HasFlag(SettingsType.GroupCommon))
					{
						settingsType |= SettingsType.MainImage;
						ApplyMainImageSettings();
					}
				}
				if (AppState.AppSettings.serialNumberSelectorModule != null)
				{
					int num5 = list.IndexOf(AppState.AppSettings.serialNumberSelectorModule);
					if (num5 >= 0 && array3[num5].HasFlag(SettingsType.ElementSettings))
					{
						settingsType |= SettingsType.SerialNumber;
					}
				}
				if (AppState.AppSettings.timeZoneSelectorModule != null)
				{
					int num6 = list.IndexOf(AppState.AppSettings.timeZoneSelectorModule);
					if (num6 >= 0 && array3[num6].HasFlag(SettingsType.GroupCommon))
					{
						settingsType |= SettingsType.TimeZone;
					}
				}
				if (AppState.AppSettings.propertiesRegistryModule != null)
				{
					int num7 = list.IndexOf(AppState.AppSettings.propertiesRegistryModule);
					if (num7 >= 0 && array3[num7].HasFlag(SettingsType.GroupCommon))
					{
						settingsType |= SettingsType.RegistryProperties;
					}
				}
				AppState.RefreshSchemeState();
				AppState.AppSettings.progressBar.Text = GlobalSettings.CommonFields.str_ApplySettings;
				for (int num8 = 0; num8 < list.Count; num8++)
				{
					InstalledModule installedModule = list[num8];
					if (installedModule.Module is IDeviceDataHandler)
					{
						try
						{
							PrevSettingsDelegatesShell setDelegatesShell = new PrevSettingsDelegatesShell(installedModule, installedModule.CommonSettings, installedModule.IndividualSettings, AppState.AppSettings, nodes2, elementGuids, nodes3, elementGuids2, nodes4, elementGuids3, nodes5, elementGuids4, nodes6, elementGuids5);
							installedModule.Module.FireChanges(installedModule.ShellProvider, settingsType | array3[num8], SelectedElementType, setDelegatesShell, Guid.Empty);
						}
						catch (Exception ex)
						{
							GlobalSettings.LogFatal("ElementsForm.cm_Save(): ", ex, installedModule);
							dictionary.Add(installedModule, OtherExtenders.getExMessage(ex));
						}
					}
				}
				for (int num9 = 0; num9 < list.Count; num9++)
				{
					InstalledModule installedModule2 = list[num9];
					if (installedModule2.Module is IDeviceSelector)
					{
						try
						{
							PrevSettingsDelegatesShell setDelegatesShell2 = new PrevSettingsDelegatesShell(installedModule2, installedModule2.CommonSettings, installedModule2.IndividualSettings, AppState.AppSettings, nodes2, elementGuids, nodes3, elementGuids2, nodes4, elementGuids3, nodes5, elementGuids4, nodes6, elementGuids5);
							installedModule2.Module.FireChanges(installedModule2.ShellProvider, settingsType | array3[num9], SelectedElementType, setDelegatesShell2, Guid.Empty);
						}
						catch (Exception ex2)
						{
							GlobalSettings.LogFatal("ElementsForm.cm_Save(): ", ex2, installedModule2);
							dictionary.Add(installedModule2, OtherExtenders.getExMessage(ex2));
						}
					}
				}
				for (int num10 = 0; num10 < list.Count; num10++)
				{
					InstalledModule installedModule3 = list[num10];
					if (!(installedModule3.Module is IDeviceDataHandler) && !(installedModule3.Module is IDeviceSelector))
					{
						try
						{
							PrevSettingsDelegatesShell setDelegatesShell3 = new PrevSettingsDelegatesShell(installedModule3, installedModule3.CommonSettings, installedModule3.IndividualSettings, AppState.AppSettings, nodes2, elementGuids, nodes3, elementGuids2, nodes4, elementGuids3, nodes5, elementGuids4, nodes6, elementGuids5);
							installedModule3.Module.FireChanges(installedModule3.ShellProvider, settingsType | array3[num10], SelectedElementType, setDelegatesShell3, Guid.Empty);
						}
						catch (Exception ex3)
						{
							GlobalSettings.LogFatal("ElementsForm.cm_Save(): ", ex3, installedModule3);
							dictionary.Add(installedModule3, OtherExtenders.getExMessage(ex3));
						}
					}
				}
				AppState.AppSettings.progressBar.Max = 0;
				AppState.AppSettings.progressBar.Text = GlobalSettings.CommonFields.str_Ready;
			}
			if (autosaveCheckBox.Checked && AppState.AppSettings.CurrentScheme.WasModified)
			{
				AppState.AppSettings.progressBar.Text = GlobalSettings.CommonFields.str_Saving;
				backgroundWorker.RunWorkerAsync();
				result = true;
			}
			if (dictionary.Count > 0)
			{
				string text = GlobalSettings.CommonFields.str_ThereAreExceptions;
				using (Dictionary<InstalledModule, string>.Enumerator enumerator = dictionary.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						KeyValuePair<InstalledModule, string> current = enumerator.Current;
						text = text + Environment.NewLine + ((MultiCaption)current.Key).Caption + ": " + current.Value;
					}
				}
				XtraMessageBox.Show(text, base.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			return result;
		}

		private void StoreElementNodes()
		{
			var serializerXmlSettings = GlobalSettings.serializerXmlSettings;
			SharpSerializer serializer = new SharpSerializer(serializerXmlSettings);
			MemoryStream storeTo = new MemoryStream();
			ElementNode[] array = nodesByGuid.ToElementNodeList(serializer, storeTo, checkElementDefaultSettings: true);
			AppState.AppSettings.GetElements(SelectedElementType, true).Set(array);
			GlobalSettings.LogInfo("Save ElementTreeViewTags: Count = {0}, nodes = {1}", SelectedElementType.ToString(), array.Length);
		}

		private void OnSaveWorkDoWork(object sender, DoWorkEventArgs args)
		{
			AppState.SaveCurrentScheme(AppState.AppSettings, SchemeSaveMode.Full);
		}

		private void OnSaveWorkCompleted(object sender, RunWorkerCompletedEventArgs args)
		{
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

		private void OnSearchTextChanged(object sender, EventArgs args)
		{
			TreeListNode treeListNode = FilterOptionsTree(false);
			if (sender == pathEdit)
			{
				optionsTree.ExpandAll();
				if (treeListNode != null)
				{
					optionsTree.FocusedNode = treeListNode;
					if (!optionsTabs.Visible)
					{
						UpdateSelectionState(false, false);
					}
					return;
				}
			}
			TreeListNode treeListNode2 = optionsTree.FocusedNode;
			if (treeListNode2 != null)
			{
				if (!treeListNode2.Visible)
				{
					treeListNode2 = treeListNode2.ParentNode;
				}
				if (treeListNode2 != null && !treeListNode2.Visible)
				{
					treeListNode2 = null;
				}
			}
			if (treeListNode2 == null)
			{
				optionsTree.MoveFirst();
			}
			else if (optionsTree.FocusedNode != treeListNode2)
			{
				optionsTree.FocusedNode = treeListNode2;
			}
			UpdateSelectionState(false, false);
		}

		private TreeListNode FilterOptionsTree(bool refresh = true)
		{
			TreeListNode treeListNode = elementTree.FocusedNode;
			if (treeListNode != null && !treeListNode.Visible)
			{
				treeListNode = null;
			}
			ElementTreeViewNode elementTreeViewNode = GetElementNode(treeListNode);
			serverRoles = AppState.AppSettings.getRoles();
			if (SelectedElementType == ElementType.Driver)
			{
				activeRoles = CollectSecurityInfo(elementTreeViewNode);
			}
			else
			{
				activeRoles = serverRoles;
			}
			dragLocked = administration.IsFullAccess(activeRoles);
			OptionsTreeViewNode treeViewNode = null;
			foreach (OptionsTreeViewNode item in optionsNodes)
			{
				if (treeViewNode != null && item.iModule == treeViewNode.iModule && item.Type == treeViewNode.Type)
				{
					item.setSettings(nodesByGuid, elementTreeViewNode, true);
					item.Settings = treeViewNode.Settings;
					item.ElementSettings = treeViewNode.ElementSettings;
				}
				else
				{
					item.setSettings(nodesByGuid, elementTreeViewNode, mayCreateElementSettingsGroupIfNeed: false);
				}
				treeViewNode = item;
			}
			InstalledModule installedModule = moduleLookUp.EditValue as InstalledModule;
			OptionsTreeViewNode foundNode = null;
			string[] array = pathEdit.Text.Trim().Replace('Ё', 'Е').Replace('ё', 'е').Split(searchSeparators, StringSplitOptions.RemoveEmptyEntries);
			optionsTree.BeginUpdate();
			foreach (TreeListNode treeListNode2 in optionsTree.Nodes)
			{
				OptionsTreeViewNode optionsTreeViewNode = GetOptionsNode(treeListNode2);
				if (optionsTreeViewNode.Type == SettingsType.None)
				{
					bool flag = false;
					foreach (TreeListNode treeListNode3 in treeListNode2.Nodes)
					{
						bool flag2 = IsOptionMatch(GetOptionsNode(treeListNode3), installedModule, array, ref foundNode);
						if (flag2)
						{
							flag = true;
						}
						treeListNode3.Visible = flag2;
					}
					treeListNode2.Visible = flag;
				}
				else
				{
					treeListNode2.Visible = IsOptionMatch(optionsTreeViewNode, installedModule, array, ref foundNode);
				}
			}
			optionsTree.EndUpdate();
			if (refresh)
			{
				optionsTree.Refresh();
				UpdateSelectionState(false, false);
			}
			if (array.Any() && foundNode != null)
			{
				return optionsTree.FindNodeByKeyID(foundNode.ID);
			}
			return null;
		}
	}
}
