// Stand-in for DevExpress.XtraTab.ViewInfo.BaseTabHeaderViewInfo: the page headers of a tab control, in page order.
using System.Collections.Generic;

namespace DevExpress.XtraTab.ViewInfo
{
    public class BaseTabHeaderViewInfo
    {
        public List<BaseTabPageViewInfo> AllPages { get; } = new List<BaseTabPageViewInfo>();
    }
}
