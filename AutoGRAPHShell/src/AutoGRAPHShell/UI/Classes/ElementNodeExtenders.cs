/*
 * Builds filtered copies of an element tree so that only elements whose device serial number
 * passes an access check remain, plus the groups still leading to one. Both build methods clone
 * the nodes, relink each clone's Parent by array index, drop denied elements, rebuild Children
 * from survivors and keep nodes that reach an element; they differ in parent remapping and in who
 * is asked for access.
 */
using AGInterfaces;
using AutoGRAPHShell;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.Modules.SerialNumberSelector;
using System;
using System.Collections.Generic;
using System.Linq;

namespace AutoGRAPHShell.UI.Classes
{
	public static class ElementNodeExtenders
	{
		/// <summary>
		/// Removes every node whose Parent is parent, then recurses into each removed node, so the
		/// whole subtree below parent goes while parent itself stays.
		/// </summary>
		private static void RemoveWithChildren(List<ElementNode> nodes, ElementNode parent)
		{
			List<ElementNode> list = nodes.FindAll((ElementNode x) => ((GroupOrElementInfo)x).Parent == parent);
			nodes.RemoveAll((ElementNode x) => list.Contains(x));
			foreach (ElementNode child in list)
			{
				RemoveWithChildren(nodes, child);
			}
		}

		/// <summary>
		/// Index 0 is treated as the root: its parent is never remapped and it is never removed,
		/// and every later node needs a parent present in nodes, or the remap throws.
		/// </summary>
		internal static GroupOrElementInfo[] BuildAccessibleTree(this ElementNode[] nodes, AutoGRAPHShell.InstalledModule settingsModule, AutoGRAPHShell.InstalledModule accessModule)
		{
			List<ElementNode> copies = new List<ElementNode>(nodes.Length);
			ElementNode[] array = nodes;
			foreach (ElementNode node in array)
			{
				copies.Add(new ElementNode(node));
			}
			for (int i = 1; i < copies.Count; i++)
			{
				_ = ((GroupOrElementInfo)nodes[i]).Parent.GUID;
				((GroupOrElementInfo)copies[i]).Parent = copies[Array.IndexOf(nodes, ((GroupOrElementInfo)nodes[i]).Parent)];
			}
			// Walks backwards so RemoveAt does not shift indices still to visit; Parent links are
			// already set between clones, so removals do not break them.
			for (int num = copies.Count - 1; num > 0; num--)
			{
				if (((GroupOrElementInfo)copies[num]).Type != GroupNodeType.Element)
				{
					continue;
				}
				// Zero means the element is dropped: a null module, no settings for
				// settingsModule, a missing serial number, or serial 1234 that CheckDeviceAccess
				// rejects all end at 0.
				int valueOrDefault = 0;
				if (settingsModule != null && accessModule != null)
				{
					copies[num].ElmComSettings.Settings.TryGetValue(settingsModule.ModuleInfo, out var value);
					if (value != null)
					{
						int? serialNumber = ((DevComSettings)value[0]).serialNumber;
						valueOrDefault = serialNumber.GetValueOrDefault();
						if (valueOrDefault > 0 && !((IDeviceDataBase)accessModule.Module).CheckDeviceAccess(valueOrDefault))
						{
							valueOrDefault = 0;
						}
					}
				}
				if (valueOrDefault == 0)
				{
					copies.RemoveAt(num);
				}
			}
			// Children are rebuilt from surviving clones only, so denied elements vanish from
			// every group.
			foreach (ElementNode item in copies)
			{
				ElementNode p = item;
				IEnumerable<GroupOrElementInfo> children = from x in copies
					where ((GroupOrElementInfo)x).Parent == p
					select x;
				((GroupOrElementInfo)p).Children = children.ToArray(copies.Count);
			}
			// Keeps elements and groups with an element somewhere below; the result is flat,
			// holding every qualifying node, not just roots.
			ElementNode[] obj = (from x in copies
				where x.ContainsElements()
				select x).ToArray(copies.Count);
			obj.FillChildrens();
			return obj;
		}

		internal static GroupOrElementInfo[] BuildVisibleTree(this ElementNode[] nodes, AutoGRAPHShell.InstalledModule settingsModule, AutoGRAPHShell.InstalledModule accessModule)
		{
			List<ElementNode> copies = new List<ElementNode>(nodes.Length);
			ElementNode[] array = nodes;
			foreach (ElementNode node in array)
			{
				copies.Add(new ElementNode(node));
			}
			// Unlike BuildAccessibleTree, any node with a non-null parent is relinked, including
			// index 0.
			for (int i = 0; i < nodes.Length; i++)
			{
				if (((GroupOrElementInfo)nodes[i]).Parent != null)
				{
					((GroupOrElementInfo)copies[i]).Parent = copies[Array.IndexOf(nodes, ((GroupOrElementInfo)nodes[i]).Parent)];
				}
			}
			for (int num = copies.Count - 1; num > 0; num--)
			{
				if (((GroupOrElementInfo)copies[num]).Type != GroupNodeType.Element)
				{
					continue;
				}
				int valueOrDefault = 0;
				if (settingsModule != null && accessModule != null)
				{
					copies[num].ElmComSettings.Settings.TryGetValue(settingsModule.ModuleInfo, out var value);
					if (value != null)
					{
						int? serialNumber = ((DevComSettings)value[0]).serialNumber;
						valueOrDefault = serialNumber.GetValueOrDefault();
						if (valueOrDefault > 0 && !HasDeviceAccess(accessModule, valueOrDefault))
						{
							valueOrDefault = 0;
						}
					}
				}
				if (valueOrDefault == 0)
				{
					copies.RemoveAt(num);
				}
			}
			foreach (ElementNode item in copies)
			{
				ElementNode p = item;
				IEnumerable<GroupOrElementInfo> children = from x in copies
					where ((GroupOrElementInfo)x).Parent == p
					select x;
				((GroupOrElementInfo)p).Children = children.ToArray(copies.Count);
			}
			ElementNode[] obj = (from x in copies
				where x.ContainsElements()
				select x).ToArray(copies.Count);
			obj.FillChildrens();
			return obj;
		}

		/// <summary>
		/// An element always counts; a group counts only if some child does, recursively, so an
		/// empty group yields false.
		/// </summary>
		private static bool ContainsElements(this GroupOrElementInfo e)
		{
			if (e.Type == GroupNodeType.Group)
			{
				return e.Children.Any((GroupOrElementInfo x) => x.ContainsElements());
			}
			return true;
		}

		/// <summary>
		/// Returns true at the first linked device data handler that is an IDeviceDataBase granting
		/// access; false when none is linked or none grants.
		/// </summary>
		private static bool HasDeviceAccess(AutoGRAPHShell.InstalledModule module, int serialNumber)
		{
			foreach (AutoGRAPHShell.InstalledModule linkedModule in module.GetLinkedModules(typeof(IDeviceDataHandler)))
			{
				if (linkedModule.Module is IDeviceDataBase deviceDataBase && ((IDeviceDataBase)linkedModule.Module).CheckDeviceAccess(serialNumber))
				{
					return true;
				}
			}
			return false;
		}
	}
}
