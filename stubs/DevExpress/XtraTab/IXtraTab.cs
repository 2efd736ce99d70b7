// Stand-in for DevExpress.XtraTab.IXtraTab: a tab control's view info (where its page headers are drawn).
namespace DevExpress.XtraTab
{
    public interface IXtraTab
    {
        DevExpress.XtraTab.ViewInfo.BaseTabControlViewInfo ViewInfo { get; }
    }
}
