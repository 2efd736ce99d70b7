/*
 * Provides small predicate and projection helpers for the element selector panel, plus two public
 * data classes used for grouping. The panel's own predicates compare an ElementTreeListNode's GUID
 * and path against the panel's selection fields (elementGuid, SourcePath, SourceName). The nested
 * sealed classes hold captured values, such as a target GUID, a node list or the panel itself, so
 * that their methods can be passed as filters. Several of them map a DevExpress TreeListNode to
 * its ElementTreeListNode by using the node's Id as an index into a list, so that list must stay
 * aligned with the tree's node ids.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using AutoGRAPHShell.Modules.ElementSelector;
using AG = AGInterfaces;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList.Columns;
using System.IO;

namespace AutoGRAPHShell.UI.Modules.ElementSelector
{
	public partial class ElementSelectorPanel : AGInterfaces.UI.ModuleControl
    {
		#region "Private Class Members"
		/// <summary>
		/// Every value of AG.SourceType, read once and shared by all panels; Enum.GetValues returns
		/// them ordered by value, not by declaration.
		/// </summary>
		private static AG.SourceType[] sourceTypes = (AG.SourceType[]) Enum.GetValues(typeof(AG.SourceType));

		#endregion

		#region ""
		/// <summary>
		/// The root tree is identified only by its Guid being equal to CurrentGuid; IsRootTreeAlt
		/// applies the same test.
		/// </summary>
		private bool IsRootTree(VirtualTree c)
		{
			return c.Guid == CurrentGuid;
		}
		private bool MatchesNodePath(ElementTreeListNode n)
		{
			// Matches on path alone, so every node under SourceName matches whatever its GUID.
			return n.path == SourceName;
		}
		private bool IsSelectedElementNode(ElementTreeListNode n)
		{
			// Both GUID and path must agree; testing the GUID alone would match every node
			// carrying that element's GUID under any path.
			return n.GUID == elementGuid && n.path == SourcePath;
		}
		private bool IsSelectedElementEntry(ElementTreeListNode node)
		{
			return node.GUID == elementGuid && node.path == SourcePath;
		}
		private bool MatchesNodePathAlt(ElementTreeListNode n)
		{
			return n.path == SourceName;
		}
		private bool IsSelectedElementItem(ElementTreeListNode n)
		{
			return n.GUID == elementGuid && n.path == SourcePath;
		}
		private bool IsSelectedElementRow(ElementTreeListNode n)
		{
			return n.GUID == elementGuid && n.path == SourcePath;
		}
		/// <summary>
		/// Looks up element-level info (ElementType.Element) for a GUID through AutoGraphShell;
		/// BarEventContext does the same through the shell taken from bar event arguments.
		/// </summary>
		private AG.GroupOrElementInfo GetElementInfo(Guid GUID)
		{
			return AutoGraphShell.GetElementNodeInfo(AG.ElementType.Element, GUID);
		}
		private bool IsRootTreeAlt(VirtualTree c)
		{
			return c.Guid == CurrentGuid;
		}
		#endregion

		/// <summary>
		/// Uses node.Id directly as an index into NodeList, so NodeList needs an entry for every
		/// node id in the tree; an Id outside the list throws ArgumentOutOfRangeException.
		/// </summary>
		private sealed class NodeConverterContext
		{
			public List<ElementTreeListNode> NodeList;
			internal ElementTreeListNode GetNode(TreeListNode node)
			{
				return NodeList[node.Id];
			}
		}

		/// <summary>
		/// Each instance method returns one field of its argument or one test on it, and a static
		/// Func field with a matching signature sits beside it. This lets a single delegate per
		/// projection be held and reused in LINQ over nodes, columns, source infos and bar items.
		/// </summary>
		[System.Serializable]
		private sealed class DelegateCache
		{
			public static readonly ElementSelectorPanel.DelegateCache Instance = new ElementSelectorPanel.DelegateCache();
			public static Func<ElementTreeListNode, bool> GroupNodeFilter;
			public static Func<ElementTreeListNode, Guid> NodeGuidSelector;
			public static Func<TreeListColumn, int> ColumnSortOrder;
			public static Func<TreeListColumn, int> ColumnSortIndex;
			public static Func<ElementTreeListNode, int> NodeIdSelector;
			public static Func<TreeListColumn, bool> UnfixedColumnFilter;
			public static Func<TreeListColumn, bool> SortedColumnFilter;
			public static Func<ElementTreeListNode, bool> GroupNodeTest;
			public static Func<ElementTreeListNode, Guid> NodeGuidKey;
			public static Func<ElementTreeListNode, bool> GroupNodeMatcher;
			public static Func<ElementTreeListNode, Guid> NodeGuidValue;
			public static Func<AG.OnlineInfo, DateTime> OnlineLastUdt;
			public static Func<AG.OnlineInfo, AG.SourceType> OnlineSourceType;
			public static Func<AG.OnlineInfo, AG.BinFormatType> OnlineBinFormat;
			public static Func<AG.OnlineInfo, Guid> OnlineDatabaseGuid;
			public static Func<AG.OnlineInfo, bool> OnlineHasSources;
			public static Func<AG.OnlineInfo, IEnumerable<AG.SourceInfo>> OnlineSourceInfos;
			public static Func<AG.SourceInfo, DateTime> SourceFileWriteTime;
			public static Func<int, bool> NonZeroFilter;
			public static Func<KeyValuePair<Guid, string>, string> PairValueSelector;
			public static Func<KeyValuePair<Guid, string>, Guid> PairKeySelector;
			public static Func<BarCheckItem, bool> CheckedItemFilter;
			public static Func<TreeListColumn, int> ColumnIndexSelector;
			public static Func<AG.SourceInfo, DateTime> SourceDateTime;
			public static Func<KeyValuePair<string, object>, bool> ObjectEntryFilter;

            /// <summary>
            /// A node counts as a group node when its Type is GroupNodeType.Element;
            /// IsGroupNodeType and IsGroupNodeKind apply the same test.
            /// </summary>
            internal bool IsGroupNode(ElementTreeListNode e)
			{
				return e.Type == AG.GroupNodeType.Element;
			}
			internal Guid GetNodeGuid(ElementTreeListNode e)
			{
				return e.GUID;
			}
			internal int GetColumnSortOrder(TreeListColumn e)
			{
				// The SortOrder enum is cast to int so that it can act as a numeric ordering key.
				return (int) e.SortOrder;
			}
			internal int GetColumnSortIndex(TreeListColumn e)
			{
				return e.SortIndex;
			}
			internal int GetNodeId(ElementTreeListNode e)
			{
				return e.ID;
			}
			internal bool IsColumnUnfixed(TreeListColumn e)
			{
				return e.Fixed == FixedStyle.None;
			}
			internal bool IsColumnSorted(TreeListColumn e)
			{
				// Both ascending and descending count as sorted; only SortOrder.None is excluded.
				return (e.SortOrder != System.Windows.Forms.SortOrder.None);
			}
			internal bool IsGroupNodeType(ElementTreeListNode e)
			{
				return e.Type == AG.GroupNodeType.Element;
			}
			internal Guid GetNodeGuidValue(ElementTreeListNode e)
			{
				return e.GUID;
			}
			internal bool IsGroupNodeKind(ElementTreeListNode e)
			{
				return e.Type == AG.GroupNodeType.Element;
			}
			internal Guid GetNodeGuidKey(ElementTreeListNode e)
			{
				return e.GUID;
			}
			internal DateTime GetOnlineLastUdt(AG.OnlineInfo e)
			{
				return e.finalFields.LastUDT;
			}
			internal AG.SourceType GetOnlineSourceType(AG.OnlineInfo e)
			{
				return e.sourceType;
			}
			internal AG.BinFormatType GetOnlineBinFormat(AG.OnlineInfo e)
			{
				return e.binFormatType;
			}
			internal Guid GetOnlineDatabaseGuid(AG.OnlineInfo e)
			{
				return e.dataBaseGuid;
			}
			internal bool HasOnlineSources(AG.OnlineInfo e)
			{
				// Any() returns false for an empty sourceInfoArray and throws
				// ArgumentNullException when the array is null.
				return e.sourceInfoArray.Any<AG.SourceInfo>();
			}
			internal IEnumerable<AG.SourceInfo> GetOnlineSourceInfos(AG.OnlineInfo e)
			{
				return e.sourceInfoArray;
			}
			internal DateTime GetSourceFileWriteTime(AG.SourceInfo e)
			{
				return e.fileWriteDateTime;
			}
			/// <summary>
			/// Every value except 0 passes, negatives included.
			/// </summary>
			internal bool IsNonZero(int e)
			{
				return e != 0;
			}
			internal string GetPairValue(KeyValuePair<Guid, string> e)
			{
				return e.Value;
			}
			internal Guid GetPairKey(KeyValuePair<Guid, string> e)
			{
				return e.Key;
			}
			internal bool IsItemChecked(BarCheckItem e)
			{
				return e.Checked;
			}
			internal int GetColumnVisibleIndex(TreeListColumn e)
			{
				return e.VisibleIndex;
			}
			internal DateTime GetSourceDateTime(AG.SourceInfo e)
			{
				return e.dateTime;
			}
			internal bool IsObjectEntry(KeyValuePair<string, object> e)
			{
				return e.Key == "";
			}
		}

		/// <summary>
		/// MatchesSourceType reaches the element node through NodeList by node.Id and reads
		/// sourceInfo.sourceType, so that node's sourceInfo must not be null.
		/// </summary>
		private sealed class ElementLookup
		{
			public Guid TargetGuid;
			public List<ElementTreeListNode> NodeList;
			public AG.SourceType TargetSourceType;
			internal bool MatchesGuid(ElementTreeListNode e)
			{
				return e.GUID == TargetGuid;
			}
			internal bool MatchesSourceType(TreeListNode e)
			{
				return NodeList[e.Id].sourceInfo.sourceType == TargetSourceType;
			}
		}

		private sealed class GuidFilter
		{
			public Guid TargetGuid;
			internal bool MatchesGuid(ElementTreeListNode e)
			{
				return e.GUID == TargetGuid;
			}
		}

		/// <summary>
		/// Matching against the ElementKey snapshot keeps the test fixed even after the panel's
		/// selection fields change; the Panel reference is there for ChildFilter and
		/// SecondaryNodeFilter.
		/// </summary>
		private sealed class SelectionState
		{
			public ElementKey Target;
			public ElementSelectorPanel Panel;
			internal bool MatchesTarget(ElementTreeListNode e)
			{
				return e.GUID == Target.ElementGuid && e.path == Target.ElementPath;
			}
		}

		/// <summary>
		/// The parent id is checked first; the identity test then uses the panel's current
		/// elementGuid and SourcePath through Context.Panel, not Context.Target. Example: with
		/// ParentId 5, a node whose ParentID is 7 is rejected even if its GUID and path equal the
		/// selection.
		/// </summary>
		private sealed class ChildFilter
		{
			public int ParentId;
			public ElementSelectorPanel.SelectionState Context;
			internal bool MatchesChild(ElementTreeListNode e)
			{
				if(e.ParentID != ParentId)
					return false;
				return e.GUID == Context.Panel.elementGuid && e.path == Context.Panel.SourcePath;
			}
		}
		/// <summary>
		/// Applies the same parent-then-selection test as ChildFilter.
		/// </summary>
		private sealed class SecondaryNodeFilter
		{
			public int ParentId;
			public ElementSelectorPanel.SelectionState Context;
			internal bool MatchesSibling(ElementTreeListNode e)
			{
				if(e.ParentID != ParentId)
					return false;
				return e.GUID == Context.Panel.elementGuid && e.path == Context.Panel.SourcePath;
			}
		}

		private sealed class ElementGuidFilter
		{
			public Guid ElementGuid;
			internal bool MatchesElementGuid(ElementTreeListNode e)
			{
				return e.GUID == ElementGuid;
			}
		}

		private sealed class NextSiblingFilter
		{
			public Guid NodeGuid;
			internal bool MatchesNodeGuid(ElementTreeListNode e)
			{
				return e.GUID == NodeGuid;
			}
		}

		private sealed class PrevSiblingFilter
		{
			public Guid ReferenceGuid;
			internal bool MatchesReferenceGuid(ElementTreeListNode e)
			{
				return e.GUID == ReferenceGuid;
			}
		}

		private sealed class NodeListResolver
		{
			public List<ElementTreeListNode> NodeList;
			internal ElementTreeListNode GetNode(TreeListNode node)
			{
				return NodeList[node.Id];
			}
		}

		/// <summary>
		/// Reverses SelectionState's direction: it holds one node and tests ElementKey values
		/// against it, so a collection of keys can be filtered for that node.
		/// </summary>
		private sealed class CurrentSelection
		{
			public ElementTreeListNode Node;
			internal bool MatchesTarget(ElementKey c)
			{
				return c.ElementGuid == Node.GUID && c.ElementPath == Node.path;
			}
		}

		/// <summary>
		/// Resolves tree nodes to element nodes by Id in the same way as NodeConverterContext.
		/// </summary>
		private sealed class NodeSelector
		{
			public List<ElementTreeListNode> NodeList;
			public Func<TreeListNode, ElementTreeListNode> NodeConverter;
			internal ElementTreeListNode ConvertNode(TreeListNode node)
			{
				return NodeList[node.Id];
			}
		}

		private sealed class NodeFilter
		{
			public ElementTreeListNode Node;
			internal bool MatchesTarget(ElementKey c)
			{
				return c.ElementGuid == Node.GUID && c.ElementPath == Node.path;
			}
		}

		/// <summary>
		/// A source is kept when its dateTime is at or after MinDateTime and the panel's
		/// SourceParameters entry for its type has show set. That entry's index is the type's
		/// integer value minus one, so a type with value 2 reads SourceParameters[1].
		/// </summary>
		private sealed class SourceDateFilter
		{
			public DateTime MinDateTime;
			public ElementSelectorPanel Panel;
			internal bool MatchesSourceDate(AG.SourceInfo info)
			{
				return info.dateTime >= MinDateTime && Panel.SourceParameters[(int) info.sourceType - 1].show;
			}
		}

		private sealed class SourceFilter
		{
			public ElementSelectorPanel Panel;
			public AG.SourceInfo Source;
			/// <summary>
			/// Matches sources that share the panel's current BinFormat and SourceKind, whatever
			/// their date.
			/// </summary>
			internal bool MatchesFormatAndType(AG.SourceInfo info)
			{
				return info.binFormatType == Panel.BinFormat && info.sourceType == Panel.SourceKind;
			}
			/// <summary>
			/// Sameness is decided by SourceInfo.SourceEquals rather than by reference equality.
			/// </summary>
			internal bool MatchesSource(AG.SourceInfo info)
			{
				return info.SourceEquals(Source);
			}
		}

		/// <summary>
		/// Both methods cast ShellProvider to AG.IAutoGRAPHShell; that cast throws
		/// InvalidCastException when the provider is of another type.
		/// </summary>
		private sealed class BarEventContext
		{
			public AG.UI.AGBarEventArgs EventArgs;
			internal AG.GroupOrElementInfo GetElementInfoFromShell(Guid GUID)
			{
				return ((AG.IAutoGRAPHShell) EventArgs.ShellProvider).GetElementNodeInfo(AG.ElementType.Element, GUID);
			}
			internal AG.GroupOrElementInfo GetElementInfoForNode(Guid GUID)
			{
				return ((AG.IAutoGRAPHShell) EventArgs.ShellProvider).GetElementNodeInfo(AG.ElementType.Element, GUID);
			}
		}
	}


	#region "Help Class"
	/// <summary>
	/// Stores a grouping key string and the byAlias flag exactly as given; no validation is done,
	/// so a null or empty name is kept.
	/// </summary>
	public sealed class GroupingInfo
	{
		public string paramNameOrAlias;
		public bool byAlias;

        public GroupingInfo(string paramNameOrAlias, bool byAlias)
		{
			this.paramNameOrAlias = paramNameOrAlias;
			this.byAlias = byAlias;
		}
	}

	/// <summary>
	/// A node in a grouping hierarchy: child groups are keyed by name in groups, and elements holds
	/// the element infos placed directly in this group. Both collections start empty rather than
	/// null.
	/// </summary>
	public sealed class GroupTreeListNode
	{
        public string Name;
		public Dictionary<string, GroupTreeListNode> groups = new Dictionary<string, GroupTreeListNode>();

		public string path;
		public List<AG.GroupOrElementInfo> elements = new List<AG.GroupOrElementInfo>();

		public bool isUnknown;
		public Image statusImage;
		public Color hue;
		public int ImageIndex;
		public GroupTreeListNode(string Name, string path, bool IsUnknown, Image statusImage, Color hue, int ImageIndex)
		{
			this.Name = Name;
			// The full path is built from the parent path. With path "A" and Name "B", the result
			// is "A\B" on Windows. A null or empty parent path makes the path just Name.
			this.path = string.IsNullOrEmpty(path) ? Name : System.IO.Path.Combine(path, Name);
			isUnknown = IsUnknown;
			this.statusImage = statusImage;
			this.hue = hue;
			this.ImageIndex = ImageIndex;
		}
	}
	#endregion
}
