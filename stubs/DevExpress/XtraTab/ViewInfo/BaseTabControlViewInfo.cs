// Stand-in for DevExpress.XtraTab.ViewInfo.BaseTabControlViewInfo: what a tab control draws: its headers.
namespace DevExpress.XtraTab.ViewInfo
{
    public class BaseTabControlViewInfo
    {
        public BaseTabControlViewInfo(BaseTabHeaderViewInfo headerInfo)
        {
            HeaderInfo = headerInfo;
        }

        public BaseTabHeaderViewInfo HeaderInfo { get; }
    }
}
