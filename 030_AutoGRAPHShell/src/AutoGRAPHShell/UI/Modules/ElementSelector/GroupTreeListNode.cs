namespace AutoGRAPHShell.UI.Modules.ElementSelector
{
    /// <summary>
    /// 列表树型组件 的组节点
    /// </summary>
    public sealed class GroupTreeListNode
    {
        /// <summary>
        /// 名称
        /// </summary>
        public string Name;
        /// <summary>
        /// 节点所在的树格式的路径
        /// </summary>
        public string path;
        /// <summary>
        /// true 未知节点
        /// </summary>
        public bool isUnknown;
        /// <summary>
        /// 状态图片
        /// </summary>
        public System.Drawing.Image statusImage;
        /// <summary>
        /// 色相
        /// </summary>
        public System.Drawing.Color hue;
        /// <summary>
        /// 图标
        /// </summary>
        public int ImageIndex;
        /// <summary>
        /// 子组
        /// </summary>
        public System.Collections.Generic.Dictionary<string, GroupTreeListNode> groups = new System.Collections.Generic.Dictionary<string, GroupTreeListNode>();
        /// <summary>
        /// 子元素节点
        /// </summary>
        public System.Collections.Generic.List<AGInterfaces.GroupOrElementInfo> elements = new System.Collections.Generic.List<AGInterfaces.GroupOrElementInfo>();

        /// <summary>
        /// 列表树型组件 的组节点
        /// </summary>
        /// <param name="Name"> 名称 </param>
        /// <param name="path"> 路径 </param>
        /// <param name="statusImage"> 状态图片 </param>
        /// <param name="hue"> 色相 </param>
        /// <param name="ImageIndex"> 图标 </param>
        public GroupTreeListNode(string Name, string path, bool IsUnknown, System.Drawing.Image statusImage, System.Drawing.Color hue, int ImageIndex)
        {
            this.Name = Name;
            this.path = (string.IsNullOrEmpty(path)) ? Name : System.IO.Path.Combine(path, Name);
            this.hue = hue;
            this.ImageIndex = ImageIndex;
            this.statusImage = statusImage;
            this.isUnknown = IsUnknown;
        }
    }
}
