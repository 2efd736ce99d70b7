/*
 * Keys for finding tree nodes again after the tree changes. ElementKey copies an element node's
 * GUID and path. SourceGroupKey records a source node's timestamp, source type and binary format,
 * so that LatestNode can later pick the matching or nearest sibling under the same parent.
 */
using AG = AGInterfaces;
using AutoGRAPHShell.Modules.ElementSelector;
using DevExpress.XtraTreeList.Nodes;
using System.Collections.Generic;
using System;

internal sealed class ElementKey
{
    public Guid ElementGuid;
	public string ElementPath;

    public ElementKey(ElementTreeListNode node)
	{
		ElementGuid = node.GUID;
		ElementPath = node.path;
	}
}
internal sealed class SourceGroupKey : IEquatable<SourceGroupKey>
{
    private readonly TreeListNode ParentNode;
	private readonly DateTime _TimestampMs;
	private readonly AG.SourceType _DataSourceType;
	private readonly AG.BinFormatType _BinFormatType;
	private readonly List<ElementTreeListNode> ElementList;

	private readonly bool _DataHistType;

	/// <summary>
	/// With a null node, or with a node whose sourceInfo is null, ParentNode stays the node passed
	/// in, the timestamp stays MinValue and the type and format keep their defaults; only a node
	/// with source info moves ParentNode to its parent.
	/// </summary>
	public SourceGroupKey(TreeListNode node, List<ElementTreeListNode> list, bool DataHistType)
        {
            ParentNode = node;
            _TimestampMs = DateTime.MinValue;
            ElementList = list;
            _DataHistType = DataHistType;
            if (node == null)
                return;

            AG.SourceInfo sourceInfo = ElementList[node.Id].sourceInfo;
            if (sourceInfo == null)
                return;
            ParentNode = node.ParentNode;
            _TimestampMs = sourceInfo.dateTime;
            _DataSourceType = sourceInfo.sourceType;
            _BinFormatType = sourceInfo.binFormatType;
        }

	public TreeListNode LatestNode
	{
		get
		{
			// A default source type means no source info was captured, so the stored node is
			// returned as it is.
			if (ParentNode == null || _DataSourceType == default(AG.SourceType))
				return ParentNode;

			if (_DataHistType)
				ParentNode.ExpandAll();

			// An exact match on timestamp, type and format wins first.
			foreach (TreeListNode item_ in ParentNode.Nodes)
			{
				if (ElementList[item_.Id].sourceInfo.Equals(_TimestampMs, _DataSourceType, _BinFormatType))
				{
					return item_;
				}
			}

			TreeListNode item = null;
			TreeListNode closestBefore = null;
			double latestBefore = double.MinValue;
			double earliestAfter = double.MaxValue;

			// Among children with the same type and format, the earliest one at or after the
			// timestamp is preferred, then the latest one before it. Example: for a stored 10:00,
			// children at 09:58, 10:05 and 10:03 give -120, 300 and 180 seconds, so 10:03 wins.
			// Ties keep the first child seen.
			foreach (TreeListNode node in ParentNode.Nodes)
			{
				AG.SourceInfo source = ElementList[node.Id].sourceInfo;
				if (source == null || source.sourceType != _DataSourceType || source.binFormatType != _BinFormatType)
					continue;

				double seconds = (source.dateTime - _TimestampMs).TotalSeconds;
				if (seconds >= 0)
				{
					if (earliestAfter > seconds)
					{
						earliestAfter = seconds;
						item = node;
					}
				}
				else if (latestBefore < seconds)
				{
					latestBefore = seconds;
					closestBefore = node;
				}
			}
			if (item != null)
			{
				return item;
			}
			if (closestBefore != null)
			{
				return closestBefore;
			}
			return ParentNode;
		}
	}

	/// <summary>
	/// Ignores ParentNode and ElementList; e must not be null.
	/// </summary>
	public bool Equals(SourceGroupKey e)
	{
		return _TimestampMs == e._TimestampMs
			&& _DataSourceType == e._DataSourceType
			&& _BinFormatType == e._BinFormatType
			&& _DataHistType == e._DataHistType;
	}
}
