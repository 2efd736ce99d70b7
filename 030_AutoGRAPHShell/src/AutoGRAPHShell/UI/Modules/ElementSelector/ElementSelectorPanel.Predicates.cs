/*
 * Holds the predicate methods the element selector panel uses to pick out virtual trees and tree
 * list nodes by comparing them with values the panel has recorded: CurrentVirtualTreeGuid,
 * GroupPath, DeviceGuid and Path. Each predicate reads those fields at the moment it is called, so
 * they must be set before a predicate is passed to a search. The file also caches every SourceType
 * value once per type and wraps a Shell lookup of element info by Guid.
 */
namespace AutoGRAPHShell.UI.Modules.ElementSelector
{
    /// <summary>
    /// 元素选择面板
    /// </summary>
    public partial class ElementSelectorPanel : AGInterfaces.UI.ModuleControl
    {
        /// <summary>
        /// 所有数据源类型
        /// </summary>
        private static AGInterfaces.SourceType[] sourceTypes = (AGInterfaces.SourceType[])System.Enum.GetValues(typeof(AGInterfaces.SourceType));

        private bool IsRootGuidMatch(VirtualTree o)
        {
            // Matches on Guid alone, so any virtual tree carrying the recorded Guid passes
            // whatever its other contents.
            return o.Guid == this.CurrentVirtualTreeGuid;
        }

        private bool IsFilterPathMatch(AutoGRAPHShell.Modules.ElementSelector.ElementTreeListNode o)
        {
            // Plain string equality: case or separator differences make it fail, and a null
            // GroupPath matches only nodes whose path is also null.
            return o.path == this.GroupPath;
        }

        /// <summary>
        /// 判断节点的GUID和路径是否与当前记录的一致
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        private bool IsSelectedElementNode(AutoGRAPHShell.Modules.ElementSelector.ElementTreeListNode o)
        {
            int i2;
            // i2 is 0 only when the node's GUID equals DeviceGuid, so a node with the right GUID
            // but a different path is still rejected.
            if (o.GUID == this.DeviceGuid)
            {
                i2 = 0;
            }
            else
            {
                i2 = 1;
            }

            return i2 == 0 && o.path == this.Path;
        }

        /// <summary>
        /// 判断节点的GUID和路径是否与当前记录的一致
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        private bool IsSelectedElementNodeCopy(AutoGRAPHShell.Modules.ElementSelector.ElementTreeListNode o)
        {
            int i3;
            // Same two-part test as IsSelectedElementNode: GUID must equal DeviceGuid and path
            // must equal Path exactly.
            if (o.GUID == this.DeviceGuid)
            {
                i3 = 0;
            }
            else
            {
                i3 = 1;
            }

            return i3 == 0 && o.path == this.Path;
        }

        /// <summary>
        /// 判断节点的路径是否与当前记录的分组路径一致
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        private bool IsFilterPathMatchCopy(AutoGRAPHShell.Modules.ElementSelector.ElementTreeListNode o)
        {
            // Same exact comparison with GroupPath as IsFilterPathMatch.
            return o.path == this.GroupPath;
        }

        /// <summary>
        /// 判断节点的GUID和路径是否与当前记录的一致
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        private bool IsSelectedElementNodeAlt(AutoGRAPHShell.Modules.ElementSelector.ElementTreeListNode o)
        {
            int i4;
            // Same GUID-then-path test, and it reads the same DeviceGuid and Path fields.
            if (o.GUID == this.DeviceGuid)
            {
                i4 = 0;
            }
            else
            {
                i4 = 1;
            }

            return i4 == 0 && o.path == this.Path;
        }

        /// <summary>
        /// 判断节点的GUID和路径是否与当前记录的一致
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        private bool IsSelectedElementNodeAlt2(AutoGRAPHShell.Modules.ElementSelector.ElementTreeListNode o)
        {
            int i5;
            // Same GUID-then-path test against DeviceGuid and Path.
            if (o.GUID == this.DeviceGuid)
            {
                i5 = 0;
            }
            else
            {
                i5 = 1;
            }

            return i5 == 0 && o.path == this.Path;
        }

        /// <summary>
        /// 获取指定<paramref name="guid"/>的组或元素信息
        /// </summary>
        /// <param name="guid"></param>
        /// <returns></returns>
        private AGInterfaces.GroupOrElementInfo GetElementInfo(System.Guid guid)
        {
            // Always asks Shell with the GroupOrElementInfoGuid kind, so the guid is treated as a
            // group or element info key, and the result is returned unchanged.
            return this.Shell.GetElementNodeInfo(
                AGInterfaces.ElementType.GroupOrElementInfoGuid,
                guid);
        }

        private bool IsRootGuidMatchCopy(VirtualTree o)
        {
            // Same Guid test against CurrentVirtualTreeGuid as IsRootGuidMatch.
            return o.Guid == this.CurrentVirtualTreeGuid;
        }
    }
}
