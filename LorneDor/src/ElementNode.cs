/*
 * Turns an array of element or group descriptions into a flat list of nodes numbered from 1 and
 * links each node to its parent by that number. It then fills in names and serial numbers through
 * delegates supplied by the caller, so BuildNodes has to run before LoadElementInfo.
 */
using System;
using System.Collections.Generic;
using AGInterfaces;

internal sealed class ElementNode
{
	public GroupNodeType	NodeType;

	public Guid	ElementGuid;

	private string	name;

	private int?	serialNo;

	private int	order;

	private int	index;

	private int	parentIndex;

	public string Name
	{
		get
		{
			return this.name;
		}
		set
		{
			this.name = value;
		}
	}

	public int? SerialNo
	{
		get
		{
			return this.serialNo;
		}
		set
		{
			this.serialNo = value;
		}
	}

	public int Order
	{
		get
		{
			return this.order;
		}
		set
		{
			this.order = value;
		}
	}

	public int Index
	{
		get
		{
			return this.index;
		}
		set
		{
			this.index = value;
		}
	}

	public int ParentIndex
	{
		get
		{
			return this.parentIndex;
		}
		set
		{
			this.parentIndex = value;
		}
	}

	public ElementNode(GroupOrElementInfo info, int index)
	{
		this.NodeType = info.Type;
		this.ElementGuid = info.GUID;
		this.Index = index;
	}

	/// <summary>
	/// With skipFirst set, infos[0] gets no node and cannot be a parent, so for three infos the
	/// nodes for infos[1] and infos[2] get Index 1 and 2. ParentIndex stays 0 when Parent is null,
	/// is not in the array, or is the skipped entry.
	/// </summary>
	public static List<ElementNode> BuildNodes(GroupOrElementInfo[] infos, bool skipFirst)
	{
		int start = skipFirst ? 1 : 0;
		int nextIndex = 1;
		int capacity = infos.Length - start;
		if (capacity < 0)
		{
			capacity = 0;
		}
		List<ElementNode> nodes = new List<ElementNode>(capacity);
		for (int i = start; i < infos.Length; i++)
		{
			nodes.Add(new ElementNode(infos[i], nextIndex++));
		}
		for (int i = start; i < infos.Length; i++)
		{
			if (infos[i].Parent == null)
			{
				continue;
			}
			int parent = Array.IndexOf(infos, infos[i].Parent);
			if (parent < start)
			{
				continue;
			}
			// Offset by start because both loops walk infos in the same order, so nodes[k] belongs
			// to infos[k + start].
			nodes[i - start].ParentIndex = nodes[parent - start].Index;
		}
		return nodes;
	}

	public static void LoadElementInfo(List<ElementNode> nodes, GetSerialNo getSerialNo, GetElementNodeInfo getElementInfo)
	{
		foreach (ElementNode node in nodes)
		{
			if (node.ElementGuid == Guid.Empty)
			{
				continue;
			}
			// Always looked up as a Device, whatever NodeType holds.
			GroupOrElementInfo info = getElementInfo(ElementType.Device, node.ElementGuid);
			node.Name = info.Name;
			node.SerialNo = getSerialNo(node.ElementGuid);
		}
	}
}
