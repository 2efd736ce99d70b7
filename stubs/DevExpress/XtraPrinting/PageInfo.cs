// Stand-in for DevExpress (PageInfo): what a page-info brick shows.
namespace DevExpress.XtraPrinting
{
    public enum PageInfo
    {
        None,
        Number,
        NumberOfTotal,
        DateTime,
        UserName,
        Total
    }
}
