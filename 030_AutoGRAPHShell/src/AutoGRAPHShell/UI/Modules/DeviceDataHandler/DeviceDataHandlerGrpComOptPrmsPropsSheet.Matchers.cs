/*
 * Small nested classes each hold one value in a public field and expose instance methods that test
 * a single item against it, so those methods can serve as predicates over parameter lists, switch
 * entries or tree nodes. The field must be set before a method is called, because the methods read
 * it on each call. After them come a caption type with a fixed default caption and a holder for an
 * operation, two optional flags and a row.
 */
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandlerGrpComOptPrmsPropsSheet : ModuleControl, IWebLookups
    {
        private sealed partial class ParameterState
        {
            /// <summary>
            /// Both checks must hold: the field must equal Parameter2.name under ordinal,
            /// case-sensitive string equality, and the group type must be Group.
            /// </summary>
            internal bool MatchesGroup(DesignerParam e)=>e.ParamField==Parameter2.name&&e.ParamGroupType==ParamGroupType.Group;
        }
        private sealed class SwitchBitFilter
        {
            public int ExpectedBit;
            /// <summary>
            /// Returns true for every entry whose bit differs, so filtering with it keeps all
            /// entries except those on ExpectedBit.
            /// </summary>
            internal bool IsOtherBit(SwitchStatusProps e)=>e.bit!=ExpectedBit;
        }
        private sealed class DragState
        {
            public TreeListNode Target;
            /// <summary>
            /// Compares by reference, not by node content.
            /// </summary>
            internal bool IsTarget(TreeListNode e)=>e==Target;
        }
        private sealed class DropContext
        {
            public TreeList Tree;
            public Func<TreeListNode,int> KeySelector;
            /// <summary>
            /// If GetNodeIndex gives 2 for the parent and 5 for the node, the key is 1000*2+5 =
            /// 2005. A top-level node at index 3 gets 3000. A child's key therefore sits just after
            /// its parent's key.
            /// </summary>
            internal int ComputeOrderKey(TreeListNode e)
            {
                if(e.ParentNode!=null)
                    return 1000*Tree.GetNodeIndex(e.ParentNode)+Tree.GetNodeIndex(e);
                return 1000*Tree.GetNodeIndex(e);
            }
        }
        private sealed class NameBuilderState
        {
            public string GroupName;
            /// <summary>
            /// Comparison ignores case. A Tag that is not a DeviceParametersGroup makes the cast
            /// throw InvalidCastException, and a null Tag makes reading name throw
            /// NullReferenceException.
            /// </summary>
            internal bool MatchesGroupName(TreeListNode e)=>string.Compare(GroupName,((DeviceParametersGroup)e.Tag).name,true)==0;
        }
        private sealed class DescendantNameState
        {
            public string GroupName;
            internal bool MatchesGroupName(TreeListNode e)=>string.Compare(GroupName,((DeviceParametersGroup)e.Tag).name,true)==0;
        }
        private sealed class GroupNameState
        {
            public string GroupName;
            /// <summary>
            /// Entries that are DeviceParameter are excluded, so only plain groups match, and the
            /// name must match exactly, including case.
            /// </summary>
            internal bool IsPlainGroupNamed(DeviceParametersGroup e)=>!(e is DeviceParameter)&&e.name==GroupName;
        }
        private sealed class ParameterNameState
        {
            public string ParamName;
            internal bool HasParamName(DeviceParameter e)=>e.name==ParamName;
        }
        private sealed class NodeFilter
        {
            public TreeListNode Node;
            /// <summary>
            /// A top-level Node has a null ParentNode, so no non-null node matches.
            /// </summary>
            internal bool IsParentNode(TreeListNode e)=>e==Node.ParentNode;
        }
        private sealed class NodeHolder
        {
            public TreeListNode Node;
            /// <summary>
            /// If Node.Tag is not a DeviceParametersGroup, the as-cast yields null and reading name
            /// throws.
            /// </summary>
            internal bool MatchesNodeGroup(DeviceParameter e)=>e.groupName==(Node.Tag as DeviceParametersGroup).name;
        }
        private sealed class ParamHolder
        {
            public DeviceParameter Parameter;
            internal bool MatchesParamGroup(ParamExchangeItem e)=>e.Parameter.name==Parameter.groupName;
            /// <summary>
            /// Matches only when name and list both equal the held parameter's values.
            /// </summary>
            internal bool MatchesParamGroup(DeviceParameter e)=>e.name==Parameter.name&&e.list==Parameter.list;
            internal bool MatchesParamGroup(TreeListNode e)=>e.Tag is DeviceParametersGroup group&&group.name==Parameter.groupName;
        }
        private sealed class ParameterHolder
        {
            public DeviceParametersGroup Group;
            internal bool MatchesGroupName(DeviceParametersGroup e)=>!(e is DeviceParameter)&&e.name==Group.name;
        }
        private sealed class GroupDraft
        {
            public DeviceParameter Parameter;
            public DevPrmsType ParamFlags;
            public ParameterHolder OwnerFilter;
            /// <summary>
            /// The item must be a DeviceParameter named like OwnerFilter.Group, and its list must
            /// equal Parameter.list. OwnerFilter must be set first.
            /// </summary>
            internal bool MatchesList(DeviceParametersGroup e)
            {
                if(e is DeviceParameter param&&e.name==OwnerFilter.Group.name)
                    return param.list==Parameter.list;
                return false;
            }
            internal bool HasFlagSet(DeviceParametersGroup e)
            {
                // Enum.HasFlag is true when every bit of param.list is set in ParamFlags, and also
                // when list is zero.
                if(e is DeviceParameter param&&e.name==OwnerFilter.Group.name)
                    return ParamFlags.HasFlag(param.list);
                return false;
            }
        }
        private sealed class DeviceParamsDraft
        {
            public DeviceParametersGroup Group;
            internal bool IsGroupNamed(DeviceParametersGroup e)=>!(e is DeviceParameter)&&e.name==Group.name;
            /// <summary>
            /// Same test as IsGroupNamed for groups.
            /// </summary>
            internal bool IsNamedGroup(DeviceParametersGroup e)=>!(e is DeviceParameter)&&e.name==Group.name;
            internal bool IsGroupNamed(TreeListNode e)=>e.Tag is DeviceParametersGroup group&&!(e.Tag is DeviceParameter)&&group.name==Group.name;
        }
        private sealed class DeviceParamsHolder
        {
            public DeviceParameter Parameter;
            public DevPrmsType ParamFlags;
            internal bool HasParamFlag(DeviceParametersGroup e)
            {
                // Same flag rule as GroupDraft.HasFlagSet, but the name is taken from Parameter
                // instead of an owner group.
                if(e is DeviceParameter param&&e.name==Parameter.name)
                    return ParamFlags.HasFlag(param.list);
                return false;
            }
        }
    }
    /// <summary>
    /// Reports the caption passed to its constructor as the default caption.
    /// </summary>
    sealed class DeviceMultiCaption:MultiCaption
    {
        /// <summary>
        /// The constructor always overwrites this initializer.
        /// </summary>
        readonly string DefCaption=string.Empty;
        public override string DefaultCaption=>DefCaption;
        public DeviceMultiCaption(string DefCaption)=>this.DefCaption=DefCaption;
    }
    public sealed class PrmTotalAddInfo
    {
        [Translatable]
        public string Operation{get;set;}
        public bool? Trip{get;set;}
        public bool? Final{get;set;}
        public ValueRow Row{get;set;}
        public PrmTotalAddInfo(string Operation,bool? Trip,bool? Final,ValueRow Row)
        {
            this.Operation=Operation;
            this.Trip=Trip;
            this.Final=Final;
            this.Row=Row;
        }
    }
}
