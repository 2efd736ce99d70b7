/*
 * Supports the element tree by naming new nodes, gathering per-role server security info for a
 * node or a whole group subtree, and starting imports. GenerateUniqueName builds names from
 * GetNodeTypeLabel and checks them against a parent's direct children. CollectSecurityInfo picks
 * the installed modules that have a device database and either queries one element or walks the
 * group hierarchy through GetChildNodes over nodesByGuid. The two import handlers gather their
 * input, either device lists from device providers or files from a dialog, and pass it to an
 * import dialog together with the group the import goes into.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.UI.Classes;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace AutoGRAPHShell.UI
{
	/// <summary>
	/// Элементы
	/// </summary>
	public partial class ElementsForm : CustomSetupForm
	{
		/// <summary>
		/// Group-type nodes always get the group label. Element labels follow SelectedElementType,
		/// and element types not listed here fall back to the monitoring-object label.
		/// </summary>
		private string GetNodeTypeLabel(GroupNodeType e)
		{
			string name;
			if (e == GroupNodeType.Element)
			{
				switch (SelectedElementType)
				{
				case ElementType.Device:
					name = AutoGRAPHShell.Classes.GlobalSettings.CommonFields.str_MonitoringObject;
					break;
				case ElementType.GeoFence:
					name = AutoGRAPHShell.Classes.GlobalSettings.CommonFields.str_GeoFence;
					break;
				case ElementType.Driver:
					name = AutoGRAPHShell.Classes.GlobalSettings.CommonFields.str_Driver;
					break;
				case ElementType.Implement:
					name = AutoGRAPHShell.Classes.GlobalSettings.CommonFields.str_Implement;
					break;
				case ElementType.Task:
					name = AutoGRAPHShell.Classes.GlobalSettings.CommonFields.str_Task;
					break;
				default:
					name = AutoGRAPHShell.Classes.GlobalSettings.CommonFields.str_MonitoringObject;
					break;
				}
			}
			else
			{
				name = AutoGRAPHShell.Classes.GlobalSettings.CommonFields.str_Group;
			}
			return name;
		}

		private string GenerateUniqueName(TreeListNode e, GroupNodeType f)
		{
			// Only direct children of e are compared, so the same name can still exist deeper in
			// the tree.
			int suffixNumber = 1;
			string baseName = GetNodeTypeLabel(f);
			string name;
			while (true)
			{
				// Candidates are the base label, a decoded string, then the counter. If suffixes 1
				// and 2 are already used by children, the loop returns suffix 3.
				name = baseName + global::StringDecoder.DecodeString("", 62804) + suffixNumber;
				bool exists = false;
				foreach (TreeListNode node in e.Nodes)
				{
					if (GetElementNode(node).Name == name)
					{
						exists = true;
						break;
					}
				}
				if (!exists)
				{
					break;
				}
				suffixNumber++;
				// The counter reaches 1000 only after suffixes 1 through 999 are all taken. The
				// bare base name is then returned without any further check for duplicates.
				if (suffixNumber >= 1000)
				{
					return baseName;
				}
			}
			return name;
		}

		/// <summary>
		/// Получить элемент дерева в позиции мыши
		/// флаг 4 - вернуть родителя элемента
		/// </summary>
		private TreeListNode GetNodeUnderCursor(TreeList e, int f)
		{
			// MousePosition is in screen coordinates, so it is converted to tree client
			// coordinates before the hit test.
			TreeListHitInfo hitInfo = e.CalcHitInfo(e.PointToClient(MousePosition));
			if (hitInfo.Node == null)
			{
				return null;
			}
			// Only bit 4 of the flag is tested, and all other bits are ignored.
			return ((f & 4) != 0) ? hitInfo.Node.ParentNode : hitInfo.Node;
		}

		private void OnGroupTypeItemClick(object sender, ItemClickEventArgs e)
		{
			// The clicked item's Tag must hold the textual name of a GroupNodeType member, or
			// Enum.Parse throws.
			AddElementNode((GroupNodeType)Enum.Parse(typeof(GroupNodeType), e.Item.Tag.ToString()));
		}

		/// <summary>
		/// Информация о правах
		/// </summary>
		private SortedDictionary<string, ServerSecurityInfo> CollectSecurityInfo(ElementTreeViewNode e)
		{
			ServerSecurityInfo info;
			SortedDictionary<string, ServerSecurityInfo> result = new SortedDictionary<string, ServerSecurityInfo>();
			// Only modules whose Module implements IBaseServerDataExchangerModule and reports
			// HasDeviceDataBase are queried for rights.
			InstalledModule[] dataBaseModules = global::AppState.AppSettings.installedModules.Where(delegate(InstalledModule x)
			{
				IBaseServerDataExchangerModule exchangerModule = x.Module as IBaseServerDataExchangerModule;
				return exchangerModule != null && exchangerModule.HasDeviceDataBase;
			}).Cast<InstalledModule>().ToArray();
			// A null node yields an empty dictionary. Node types other than Node and Element do as
			// well.
			if (e == null)
			{
				return result;
			}
			GroupNodeType type = e.Type;
			if (type == GroupNodeType.Node)
			{
				CollectSecurityInfoRecursive(e, ref result, dataBaseModules);
			}
			else if (type == GroupNodeType.Element)
			{
				info = administration.GetServerSecurityInfo(e.SerialNo, dataBaseModules);
				if (info != null)
				{
					// The dictionary is still empty here, so Add cannot hit a duplicate key.
					result.Add(info.roleName, info);
				}
			}
			return result;
		}

		private void CollectSecurityInfoRecursive(ElementTreeViewNode e, ref SortedDictionary<string, ServerSecurityInfo> f, InstalledModule[] g)
		{
			// The query is turned into an array once, so Any and the loop do not scan nodesByGuid
			// twice.
			ElementTreeViewNode[] children = GetChildNodes(e).ToArray();
			if (!children.Any())
			{
				// This runs for any childless group reached during recursion, nested ones
				// included, and not only for the starting node.
				AddDefaultSecurityInfo(ref f);
				return;
			}
			foreach (ElementTreeViewNode childNode in children)
			{
				GroupNodeType type = childNode.Type;
				if (type == GroupNodeType.Node)
				{
					CollectSecurityInfoRecursive(childNode, ref f, g);
					continue;
				}
				if (type != GroupNodeType.Element)
				{
					continue;
				}
				ServerSecurityInfo serverSecurityInfo = administration.GetServerSecurityInfo(childNode.SerialNo, g);
				if (serverSecurityInfo == null)
				{
					continue;
				}
				// Entries are keyed by role name, so several elements sharing a role merge into
				// one entry. The stored entry is replaced only when it compares greater than the
				// new one, which keeps the lower-ordered info.
				if (f.TryGetValue(serverSecurityInfo.roleName, out var existingInfo))
				{
					if (existingInfo.CompareTo(serverSecurityInfo) > 0)
					{
						f[serverSecurityInfo.roleName] = serverSecurityInfo;
					}
				}
				else
				{
					f.Add(serverSecurityInfo.roleName, serverSecurityInfo);
				}
			}
		}

		private IEnumerable<ElementTreeViewNode> GetChildNodes(ElementTreeViewNode e)
		{
			// Each call scans all of nodesByGuid and keeps the nodes whose ParentID equals the
			// given node's ID.
			return from x in nodesByGuid
				where x.Value.ParentID == e.ID
				select x.Value;
		}

		private void LoadDeviceAccessInfo(object sender, ItemClickEventArgs e)
		{
			// Maps a host endpoint string to a dictionary from device serial number to a display
			// label.
			Dictionary<string, Dictionary<int, string>> devicesByHost = new Dictionary<string, Dictionary<int, string>>();
			using (List<InstalledModule>.Enumerator moduleEnumerator = global::AppState.AppSettings.installedModules.GetEnumerator())
			{
				while (moduleEnumerator.MoveNext())
				{
					InstalledModule installedModule = moduleEnumerator.Current;
					IDeviceProvider deviceProvider = installedModule.Module as IDeviceProvider;
					if (deviceProvider == null)
					{
						continue;
					}
					// Modules that do not provide devices, or that return no access info, are
					// skipped.
					IDeviceAccessInfo deviceAccessInfo = deviceProvider.GetDevAccessInfo(installedModule.CreateShellProvider(ElementType.Device));
					if (deviceAccessInfo == null)
					{
						continue;
					}
					foreach (KeyValuePair<AutoGRAPHShell.Modules.OnlineDeviceProvider.HostEndPoint, HashSet<int>> hostDevices in deviceAccessInfo.GetDeviceList())
					{
						Dictionary<int, string> deviceNames = new Dictionary<int, string>();
						foreach (int serialNo in hostDevices.Value)
						{
							// Devices are matched to tree rows by the value in serialNoColumn's
							// field.
							TreeListNode deviceNode = elementTree.FindNodeByFieldValue(serialNoColumn.FieldName, serialNo);
							if (deviceNode != null)
							{
								string deviceName = deviceNode.GetDisplayText(nameColumn);
								string deviceAddress = deviceNode.GetDisplayText(addressColumn);
								// The label is the device name, followed by a decoded string and
								// the address when the address is not blank. A serial that has no
								// tree row is still listed with a null label.
								deviceNames[serialNo] = deviceName + (string.IsNullOrWhiteSpace(deviceAddress) ? null : global::StringDecoder.DecodeString("", 57657) + deviceAddress);
							}
							else
							{
								deviceNames[serialNo] = null;
							}
						}
						// If several modules report the same host, the last one processed replaces
						// the earlier device map.
						devicesByHost[hostDevices.Key.ToString()] = deviceNames;
					}
				}
			}
			TreeListNode focusedNode = elementTree.FocusedNode;
			// When an element is focused, the import targets its parent group rather than the
			// element itself.
			if (GetElementNode(focusedNode).Type == GroupNodeType.Element)
			{
				focusedNode = focusedNode.ParentNode;
			}
			ShowAccessibleImportDialog(devicesByHost, focusedNode);
		}

		private void OnImportFileClick(object sender, ItemClickEventArgs e)
		{
			// The import is abandoned when ApplySettings returns false.
			bool settingsApplied = ApplySettings(false, false);
			if (!settingsApplied)
			{
				return;
			}
			// Element types without a case here, such as Task, keep whatever filter the dialog
			// already had.
			switch (SelectedElementType)
			{
			case ElementType.Device:
				fileDialog.Filter = str_allFiles + global::StringDecoder.DecodeString("", 62154) + str_allSupported + global::StringDecoder.DecodeString("", 57946) + str_VehiclesGroupFiles + global::StringDecoder.DecodeString("", 62310) + str_AtgFiles + global::StringDecoder.DecodeString("", 58237) + str_ExcelWorkbooks + global::StringDecoder.DecodeString("", 60853) + str_AgeFiles + global::StringDecoder.DecodeString("", 59636);
				break;
			case ElementType.GeoFence:
				fileDialog.Filter = str_allFiles + global::StringDecoder.DecodeString("", 62154) + str_allSupported + global::StringDecoder.DecodeString("", 59478) + str_CheckPointsFiles + global::StringDecoder.DecodeString("", 62692) + str_GoogleEarthFiles + global::StringDecoder.DecodeString("", 62429) + str_PLTFiles + global::StringDecoder.DecodeString("", 57975) + str_ExcelWorkbooks + global::StringDecoder.DecodeString("", 60853) + str_AgeFiles + global::StringDecoder.DecodeString("", 59636);
				break;
			case ElementType.Driver:
				fileDialog.Filter = str_allFiles + global::StringDecoder.DecodeString("", 62154) + str_allSupported + global::StringDecoder.DecodeString("", 58822) + str_CsvFiles + global::StringDecoder.DecodeString("", 58579) + str_ExcelWorkbooks + global::StringDecoder.DecodeString("", 60853) + str_AgeFiles + global::StringDecoder.DecodeString("", 60133) + str_DDDFiles + global::StringDecoder.DecodeString("", 62920);
				break;
			case ElementType.Implement:
				fileDialog.Filter = str_allFiles + global::StringDecoder.DecodeString("", 62154) + str_allSupported + global::StringDecoder.DecodeString("", 57750) + str_ExcelWorkbooks + global::StringDecoder.DecodeString("", 60853) + str_AgeFiles + global::StringDecoder.DecodeString("", 59636);
				break;
			}
			// Filter indices start at 1, so 2 preselects the second filter entry instead of the
			// all-files entry.
			fileDialog.FilterIndex = 2;
			if (fileDialog.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			if (fileDialog.FileNames.Length == 0)
			{
				return;
			}
			TreeListNode focusedNode = elementTree.FocusedNode;
			// As in the device-list import, a focused element is replaced by its parent group as
			// the import target.
			if (GetElementNode(focusedNode).Type == GroupNodeType.Element)
			{
				focusedNode = focusedNode.ParentNode;
			}
			ShowImportDialog(fileDialog.FileNames, focusedNode);
		}
	}
}
