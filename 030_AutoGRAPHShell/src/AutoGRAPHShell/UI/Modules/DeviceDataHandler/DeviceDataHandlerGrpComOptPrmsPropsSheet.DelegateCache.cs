/*
 * Supplies small predicates, projections and comparers over the parameter tree, its node tags and
 * the settings tab pages, written as methods so they can serve as delegates for LINQ queries and
 * searches. Tree nodes carry either a DeviceParameter or a DeviceParametersGroup in Tag, and most
 * helpers branch on that with an is test before casting. Closure-style nested classes hold the one
 * value a predicate compares against, such as saved settings, a target parameter or a target
 * group, and it must be set before the predicate runs. Name comparisons between groups and
 * parameters ignore case; the saved-tab and group-name checks use the == operator, which is
 * case-sensitive.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;
using AGInterfaces;
using AGInterfaces.UI;
using FastColoredTextBoxNS;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTab;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using AutoGRAPHShell.Extenders;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
  public partial class DeviceDataHandlerGrpComOptPrmsPropsSheet : ModuleControl, IWebLookups
  {
    /// <summary>
    /// Casts Tag to DeviceParametersGroup without a type test, so it suits only group-level nodes;
    /// the name is matched to savedTabName with case-sensitive string equality.
    /// </summary>
    private bool IsInGroup(TreeListNode node) => ((DeviceParametersGroup) node.Tag).name == this.savedTabName;

    /// <summary>
    /// Compares node references, so only the focused node's own parent matches; the tree must have
    /// a focused node, or reading ParentNode throws.
    /// </summary>
    private bool IsFocusedParentNode(TreeListNode node) => node == this.ParamTree.FocusedNode.ParentNode;

    /// <summary>
    /// Produces an ordering key that keeps children next to their parent: a child at index 5 under
    /// a parent at index 2 gets 2005, and a top-level node at index 3 gets 3000, so it sorts before
    /// that parent's children.
    /// </summary>
    private int GetNodeSortKey(TreeListNode node) => node.ParentNode != null ? 1000 * this.ParamTree.GetNodeIndex(node.ParentNode) + this.ParamTree.GetNodeIndex(node) : 1000 * this.ParamTree.GetNodeIndex(node);

    /// <summary>
    /// Holds two settings snapshots; tabSettings must be set before MatchesTabPage is called, and
    /// paramSettings before the other two matchers.
    /// </summary>
    private sealed class SettingsClosure
    {
      public CalcPrmsSettings tabSettings;
      public CalcPrmsSettings paramSettings;

      /// <summary>
      /// Matches a tab page by the string form of its Tag, so every page tested needs a non-null
      /// Tag.
      /// </summary>
      internal bool MatchesTabPage(XtraTabPage page) => page.Tag.ToString() == this.tabSettings.settingsTabPage;

      internal bool MatchesSelectedTabPage(XtraTabPage page) => page.Tag.ToString() == this.paramSettings.settingsTabPage;

      /// <summary>
      /// Passing true to string.Compare makes the parameter-name match case-insensitive.
      /// </summary>
      internal bool MatchesParameterName(DeviceParametersGroup group) => string.Compare(this.paramSettings.selParameterName, group.name, true) == 0;
    }

    /// <summary>
    /// A single shared Instance provides the instance methods below, and the static Func fields are
    /// declared with the same signatures as those methods.
    /// </summary>
    [Serializable]
    private sealed class DelegateCache
    {
      public static readonly DeviceDataHandlerGrpComOptPrmsPropsSheet.DelegateCache Instance = new DeviceDataHandlerGrpComOptPrmsPropsSheet.DelegateCache();
      public static Func<KeyValuePair<string, PropType>, bool> IsPropTypeThree;
      public static Func<KeyValuePair<string, PropType>, string> GetPropertyKey;
      public static Func<string, string> IdentityText;
      public static Func<ReturnType, LookUpEditItem> ToLookUpItem;
      public static Func<TreeListNode, IEnumerable<TreeListNode>> GetChildNodes;
      public static Func<TreeListNode, bool> IsParameterNode;
      public static Func<TreeListNode, IEnumerable<TreeListNode>> GetSubNodes;
      public static Func<TreeListNode, bool> HasParameterTag;
      public static Func<TreeListNode, DeviceParameter> ToParameter;
      public static Func<DeviceParameter, bool> ExcludesListType8;
      public static Func<DeviceParameter, bool> ExcludesListType4;
      public static Func<TreeListNode, IEnumerable<TreeListNode>> GetNodeChildren;
      public static Func<TreeListNode, bool> IsParameterBranch;
      public static Func<TreeListNode, bool> IsParameterGroupNode;
      public static Func<TreeListNode, bool> IsGroupNode;
      public static Func<TreeListNode, DeviceParametersGroup> ToParametersGroup;
      public static Func<DeviceParametersGroup, bool> IsNonParameterGroup;
      public static Func<TreeListNode, IEnumerable<TreeListNode>> GetGroupChildren;
      public static Func<TreeListNode, bool> IsListType1Parameter;
      public static Func<TreeListNode, bool> IsListType4Parameter;
      public static Func<TreeListNode, bool> IsListType8Parameter;
      public static Func<TreeListNode, bool> IsNonDesignerNode;
      public static Func<TreeListNode, DeviceParameter> ToParameterFromNode;
      public static Func<DeviceParameter, bool> IsParameterDesignerFree;
      public static Func<TreeListNode, IEnumerable<TreeListNode>> GetParameterChildren;
      public static Func<TreeListNode, bool> IsDesignerFlaggedNode;
      public static Func<TreeListNode, DeviceParameter> ToParameterNode;
      public static Func<DeviceParameter, bool> IsRequiredParameter;
      public static Func<AGBaseMember, DeclarationSnippet> ToDeclarationSnippet;
      public static Func<DeclarationSnippet, string> GetSnippetText;
      public static Func<AGBaseMember, string> GetMemberName;
      public static Func<string, string, string> JoinWithFirstSeparator;
      public static Func<AGBaseMember, string> GetMemberTitle;
      public static Func<string, string, string> JoinWithSecondSeparator;
      public static Func<AGBaseMember, string> GetMemberDescription;
      public static Func<string, string, string> JoinWithThirdSeparator;
      public static Func<TreeListNode, DeviceParameter> ToParameterFromNodeAlt;
      public static Func<DeviceParameter, bool> IsNotDesignerParameter;
      public static Func<TreeListNode, bool> IsNonParameterNode;
      public static Func<TreeListNode, bool> IsNodeSelected;
      public static Func<TreeListNode, bool> IsNodeNotParameter;
      public static Func<TreeListNode, IEnumerable<TreeListNode>> GetNodeChildrenAlt;
      public static Func<TreeListNode, bool> IsParameterTagNode;
      public static Func<char, bool> IsIdentifierChar;
      public static Func<TreeListNode, IEnumerable<TreeListNode>> GetNodeChildrenAlt2;
      public static Func<TreeListNode, bool> IsNotDesignerOwned;
      public static Func<TreeListNode, bool> IsDesignerUnrequired;
      public static Func<DeviceParameter, DeviceParameter> CloneParameter;
      public static Func<DeviceParameter, DeviceParameter> CloneParameterAlt;
      public static Func<char, bool> IsSeparatorChar;
      public static Func<TreeListNode, bool> IsNodeAvailable;

      /// <summary>
      /// Despite the field name, this keeps only pairs whose value is PropType.List.
      /// </summary>
      internal bool MatchesPropType3(KeyValuePair<string, PropType> pair) => pair.Value == PropType.List;

      internal string KeyOf(KeyValuePair<string, PropType> pair) => pair.Key;

      internal string ReturnText(string text) => text;

      /// <summary>
      /// The ReturnType value becomes the item's value, and its ToString text becomes the display
      /// text.
      /// </summary>
      internal LookUpEditItem CreateLookUpItem(ReturnType returnType) => new LookUpEditItem((object) returnType, returnType.ToString());

      internal IEnumerable<TreeListNode> ChildNodesOf(TreeListNode node) => (IEnumerable<TreeListNode>) node.Nodes;

      /// <summary>
      /// The is test returns false for a null Tag, so untagged nodes count as non-parameters here
      /// and in the other Tag checks.
      /// </summary>
      internal bool IsParameterTagged(TreeListNode node) => node.Tag is DeviceParameter;

      internal IEnumerable<TreeListNode> NodesOf(TreeListNode node) => (IEnumerable<TreeListNode>) node.Nodes;

      internal bool HasParameterData(TreeListNode node) => node.Tag is DeviceParameter;

      internal DeviceParameter ParameterOf(TreeListNode node) => (DeviceParameter) node.Tag;

      /// <summary>
      /// Keeps parameters whose list is anything other than HWALRM.
      /// </summary>
      internal bool NotListType8(DeviceParameter parameter) => parameter.list != DevPrmsType.HWALRM;

      internal bool NotListType4(DeviceParameter parameter) => parameter.list != DevPrmsType.CONSTPRM;

      internal IEnumerable<TreeListNode> SubNodesOf(TreeListNode node) => (IEnumerable<TreeListNode>) node.Nodes;

      internal bool IsParameterEntry(TreeListNode node) => node.Tag is DeviceParameter;

      /// <summary>
      /// Casts Tag without a type test, so the node must already be known to hold a
      /// DeviceParameter; IsNotListType4Node below has the same precondition.
      /// </summary>
      internal bool IsNotListType8Node(TreeListNode node) => ((DeviceParameter) node.Tag).list != DevPrmsType.HWALRM;

      internal bool IsNotListType4Node(TreeListNode node) => ((DeviceParameter) node.Tag).list != DevPrmsType.CONSTPRM;

      internal DeviceParametersGroup GroupOf(TreeListNode node) => (DeviceParametersGroup) node.Tag;

      /// <summary>
      /// Separates plain groups from parameters, since a DeviceParameter value can pass as a
      /// DeviceParametersGroup.
      /// </summary>
      internal bool IsNotParameter(DeviceParametersGroup group) => !(group is DeviceParameter);

      internal IEnumerable<TreeListNode> ChildNodesOfGroup(TreeListNode node) => (IEnumerable<TreeListNode>) node.Nodes;

      /// <summary>
      /// The type test comes first and &amp;&amp; short-circuits, so group nodes and untagged nodes
      /// return false instead of failing the cast; the two checks below work the same way.
      /// </summary>
      internal bool IsListType1Node(TreeListNode node) => node.Tag is DeviceParameter && ((DeviceParameter) node.Tag).list == DevPrmsType.EVTLOG;

      internal bool IsListType4Node(TreeListNode node) => node.Tag is DeviceParameter && ((DeviceParameter) node.Tag).list == DevPrmsType.CONSTPRM;

      internal bool IsListType8Node(TreeListNode node) => node.Tag is DeviceParameter && ((DeviceParameter) node.Tag).list == DevPrmsType.HWALRM;

      internal bool IsNotParameterNode(TreeListNode node) => !(node.Tag is DeviceParameter);

      internal DeviceParameter ParameterFromNode(TreeListNode node) => (DeviceParameter) node.Tag;

      /// <summary>
      /// A parameter passes if the designer flag is set or its exact name appears in the
      /// synchronizer's required-name collection.
      /// </summary>
      internal bool IsDesignerOrRequired(DeviceParameter parameter) => parameter.byDesigner || DeviceDataHandlerSynchronizer.requiredPrmNames.Contains(parameter.name);

      internal IEnumerable<TreeListNode> NodeChildrenOf(TreeListNode node) => (IEnumerable<TreeListNode>) node.Nodes;

      internal bool IsParameterNodeCheck(TreeListNode node) => node.Tag is DeviceParameter;

      internal DeviceParameter ParameterFromTag(TreeListNode node) => (DeviceParameter) node.Tag;

      /// <summary>
      /// Tests the parameter's type field against ELEMENTDEPENDENT, not its list field.
      /// </summary>
      internal bool IsDeviceParameterType4(DeviceParameter parameter) => parameter.type == DeviceParameterType.ELEMENTDEPENDENT;

      /// <summary>
      /// Builds an autocomplete entry that inserts the member's name and shows its title and full
      /// description as the tooltip.
      /// </summary>
      internal DeclarationSnippet CreateSnippet(AGBaseMember member) => new DeclarationSnippet(member.name)
      {
        ToolTipTitle = member.title,
        ToolTipText = member.fullDescription
      };

      internal string SnippetText(DeclarationSnippet snippet) => snippet.Text;

      internal string MemberName(AGBaseMember member) => member.name;

      /// <summary>
      /// Places a resolved separator between the two strings, a shape that fits pairwise folding of
      /// names; the two join methods below differ only in the separator they resolve.
      /// </summary>
      internal string JoinNames(string left, string right) => left + StringResolver.DecodeString("", 61716) + right;

      internal string MemberNameOf(AGBaseMember member) => member.name;

      internal string JoinTitles(string left, string right) => left + StringResolver.DecodeString("", 63109) + right;

      internal string MemberNameValue(AGBaseMember member) => member.name;

      internal string JoinDescriptions(string left, string right) => left + StringResolver.DecodeString("", 62315) + right;

      internal DeviceParameter ParameterOfNode(TreeListNode node) => (DeviceParameter) node.Tag;

      internal bool IsDesignerOrRequiredParam(DeviceParameter parameter) => parameter.byDesigner || DeviceDataHandlerSynchronizer.requiredPrmNames.Contains(parameter.name);

      internal bool IsParameterNodeEntry(TreeListNode node) => node.Tag is DeviceParameter;

      /// <summary>
      /// Is true only for parameter nodes whose designer flag is clear; group nodes and untagged
      /// nodes return false.
      /// </summary>
      internal bool IsNonDesignerParameterNode(TreeListNode node) => node.Tag is DeviceParameter && !((DeviceParameter) node.Tag).byDesigner;

      internal bool IsNotParameterTag(TreeListNode node) => !(node.Tag is DeviceParameter);

      internal IEnumerable<TreeListNode> ChildNodesOfParameter(TreeListNode node) => (IEnumerable<TreeListNode>) node.Nodes;

      internal bool IsParameterTagCheck(TreeListNode node) => node.Tag is DeviceParameter;

      /// <summary>
      /// Accepts control characters, letters, digits and the underscore (code 95), so a scan over
      /// identifier text continues through these and stops at punctuation or whitespace.
      /// </summary>
      internal bool IsTrailingNameChar(char c) => Char.IsControl(c) || Char.IsLetterOrDigit(c) || (int) c == 95;

      internal IEnumerable<TreeListNode> ChildNodesOfNode(TreeListNode node) => (IEnumerable<TreeListNode>) node.Nodes;

      internal bool IsSelectedNode(TreeListNode node) => node.Selected;

      /// <summary>
      /// Is the negation of IsDesignerOrRequired for the node's parameter, so Tag must hold a
      /// DeviceParameter.
      /// </summary>
      internal bool IsUnrequiredNonDesigner(TreeListNode node) => !((DeviceParameter) node.Tag).byDesigner && !DeviceDataHandlerSynchronizer.requiredPrmNames.Contains(((DeviceParameter) node.Tag).name);

      /// <summary>
      /// Both clone methods call the same CloneObject extension, so their results are identical.
      /// </summary>
      internal DeviceParameter CloneParameterCopy(DeviceParameter parameter) => parameter.CloneObject<DeviceParameter>();

      internal DeviceParameter CloneParameterDuplicate(DeviceParameter parameter) => parameter.CloneObject<DeviceParameter>();

      /// <summary>
      /// Uses the same character test as IsTrailingNameChar.
      /// </summary>
      internal bool IsNameChar(char c) => Char.IsControl(c) || Char.IsLetterOrDigit(c) || (int) c == 95;

      internal bool IsNodeExpanded(TreeListNode node) => node.Expanded;
    }

    private sealed class LookUpClosure
    {
      public string numberFormat;

      /// <summary>
      /// The item's value is the bit number. For bits 0 to 15 the first format argument is the mask
      /// 1UL &lt;&lt; bit, so bit 3 gives the mask 8, written with a resolved number format; from
      /// bit 16 up it is a resolved prefix followed by the bit number. numberFormat then receives
      /// that text as {0} and the bit number as {1}.
      /// </summary>
      internal LookUpEditItem ToFlagLookUpItem(int bit) => new LookUpEditItem((object) bit, string.Format(this.numberFormat, (object) (bit < 16 ? (1UL << bit).ToString(StringResolver.DecodeString("", 60982)) : StringResolver.DecodeString("", 60600) + (object) bit), (object) bit));
    }

    private sealed class NodeSearchState
    {
      public DeviceParameter targetParameter;

      /// <summary>
      /// Only group nodes can match, since parameter nodes fail the first test; the group's name
      /// must equal the target parameter's groupName exactly.
      /// </summary>
      internal bool IsInSameGroup(TreeListNode node) => !(node.Tag is DeviceParameter) && ((DeviceParametersGroup) node.Tag).name == this.targetParameter.groupName;
    }

    private sealed class ParameterContext
    {
      public DeviceParameter otherParameter;

      /// <summary>
      /// The reference check skips the parameter being compared with itself, so only another entry
      /// whose name matches, ignoring case, counts as a duplicate.
      /// </summary>
      internal bool IsDuplicateGroupName(DeviceParameter parameter) => (object) this.otherParameter != (object) parameter && string.Compare(((DeviceParametersGroup) this.otherParameter).name, ((DeviceParametersGroup) parameter).name, true) == 0;
    }

    private sealed class DuplicateGroupMatcher
    {
      public DeviceParametersGroup targetGroup;
      public string targetName;

      /// <summary>
      /// Excludes targetGroup by reference and matches targetName against the other groups' names,
      /// ignoring case; both fields must be set first.
      /// </summary>
      internal bool IsOtherGroupWithName(DeviceParametersGroup group) => (object) group != (object) this.targetGroup && string.Compare(this.targetName, group.name, true) == 0;
    }

    private sealed partial class ParameterState
    {
      public DeviceParameter Parameter2;
    }
  }
}
