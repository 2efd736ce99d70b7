/// <summary>
/// 数据源节点信息
/// </summary>
internal sealed class SourceNodeKey
    : System.IEquatable<SourceNodeKey>
{
    private readonly DevExpress.XtraTreeList.Nodes.TreeListNode treeListNodeParent;
    private readonly System.DateTime dateTime;
    private readonly AGInterfaces.SourceType binType;
    private readonly AGInterfaces.BinFormatType binFormatType;
    private readonly System.Collections.Generic.List<AutoGRAPHShell.Modules.ElementSelector.ElementTreeListNode> treeNodes;
    private readonly bool selectNear;

    /// <summary>
    /// 数据源节点信息
    /// </summary>
    /// <param name="treeListNode"></param>
    /// <param name="treeNodes"></param>
    /// <param name="selectNear"> true-查找前展开父节点 </param>
    public SourceNodeKey(DevExpress.XtraTreeList.Nodes.TreeListNode treeListNode, System.Collections.Generic.List<AutoGRAPHShell.Modules.ElementSelector.ElementTreeListNode> treeNodes, bool selectNear)
    {
        // With no usable source info these defaults remain: a null node makes FindLatestNode
        // return null, and a node without source info is returned as is.
        this.treeListNodeParent = treeListNode;
        this.dateTime = System.DateTime.MinValue;
        this.treeNodes = treeNodes;
        this.selectNear = selectNear;

        if (treeListNode == null)
            return;
        AGInterfaces.SourceInfo sourceInfo
            = treeNodes[treeListNode.Id].sourceInfo;
        if (sourceInfo == null)
            return;

        // Storing the parent makes FindLatestNode search the original node's siblings, the node
        // itself included.
        this.treeListNodeParent = treeListNode.ParentNode;
        this.binType = sourceInfo.sourceType;
        this.dateTime = sourceInfo.dateTime;
        this.binFormatType = sourceInfo.binFormatType;
    } //SourceNodeKey()

    /// <summary>
    /// 在父节点下查找与本数据源最匹配的节点
    /// </summary>
    public DevExpress.XtraTreeList.Nodes.TreeListNode FindLatestNode
    {
        get
        {
            if (this.treeListNodeParent == null) return null;

            // A default source type, whether unset or the recorded value, skips the search and
            // returns the stored node.
            if (this.binType == default(AGInterfaces.SourceType)) return this.treeListNodeParent;

            // The parent is expanded before searching only when selectNear is set.
            if (this.selectNear)
                this.treeListNodeParent.ExpandAll();

            foreach (DevExpress.XtraTreeList.Nodes.TreeListNode node in this.treeListNodeParent.Nodes)
            {
                // First pass returns the first child whose source matches time, type and format
                // exactly.
                if (this.treeNodes[node.Id].sourceInfo.Equals(this.dateTime, this.binType, this.binFormatType))
                    return node;
            }

            //如果没找到相同的，则选择差异最接近的APP
            DevExpress.XtraTreeList.Nodes.TreeListNode treeListNodeNear = null;
            DevExpress.XtraTreeList.Nodes.TreeListNode treeListNodeFar = null;

            // timeMin tracks the closest child at or after the recorded time, timeMax the closest
            // earlier child, as a negative offset nearest zero.
            double timeMax = double.MinValue;
            double timeMin = double.MaxValue;

            foreach (DevExpress.XtraTreeList.Nodes.TreeListNode node in this.treeListNodeParent.Nodes)
            {
                AGInterfaces.SourceInfo sourceInfo
                    = this.treeNodes[node.Id].sourceInfo;
                double time;
                // Children without source info, or with another type or format, are skipped.
                if (sourceInfo != null && sourceInfo.sourceType == this.binType && sourceInfo.binFormatType == this.binFormatType)
                {
                    // Example: recorded 10:00:00 and children at 09:59:50, 10:00:30 and 10:01:00
                    // give -10, 30 and 60 seconds; the 30 s child becomes treeListNodeFar and the
                    // -10 s child treeListNodeNear.
                    System.TimeSpan timeSpan = sourceInfo.dateTime - this.dateTime;
                    time = timeSpan.TotalSeconds;
                }
                else
                {
                    continue;
                }

                if (time >= 0)
                {
                    //这个node不早于本app，选择最近的node
                    if (timeMin > time)
                    {
                        // The strict comparison keeps the first child when two share the same
                        // offset.
                        timeMin = time;
                        treeListNodeFar = node;
                    }
                }
                else
                {
                    //这个node早于本app，选择最近的node
                    if (timeMax < time)
                    {
                        timeMax = time;
                        treeListNodeNear = node;
                    }
                }
            }

            //优先选择不早于本app的最近节点
            if (treeListNodeFar != null)
                return treeListNodeFar;

            //其次选择早于本app的最近节点
            if (treeListNodeNear != null)
                return treeListNodeNear;

            // No child shares the type and format, so the parent itself is returned.
            return this.treeListNodeParent;
        }
    }

    public bool Equals(SourceNodeKey other)
    {
        // Equality ignores the parent node and the node list, so keys under different parents with
        // the same source, format and flag compare equal; other must not be null, or its fields
        // cannot be read.
        if (this.dateTime != other.dateTime)
            return false;

        if (this.binFormatType != other.binFormatType)
            return false;

        if (this.binType != other.binType)
            return false;

        return this.selectNear == other.selectNear;
    }
} //SourceNodeKey
