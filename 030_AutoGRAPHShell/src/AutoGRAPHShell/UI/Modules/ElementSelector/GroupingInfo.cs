namespace AutoGRAPHShell.UI.Modules.ElementSelector
{
    public sealed class GroupingInfo
    {
        /// <summary>
        /// 参数名称/参数别名
        /// </summary>
        public string paramNameOrAlias;
        /// <summary>
        /// 参数显示类型
        /// </summary>
        public bool byAlias;

        /// <summary>
        /// 分组信息
        /// </summary>
        /// <param name="paramNameOrAlias"> 参数名称/参数别名 </param>
        /// <param name="byAlias"> 参数显示类型 </param>
        public GroupingInfo(string paramNameOrAlias, bool byAlias)
        {
            this.paramNameOrAlias = paramNameOrAlias;
            this.byAlias = byAlias;
        }
    }
}
