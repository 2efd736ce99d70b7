// Stand-in for DevExpress.Data.CustomSummaryProcess: the stage of a custom summary's calculation.
namespace DevExpress.Data
{
    public enum CustomSummaryProcess
    {
        Start,
        Calculate,
        Finalize
    }
}
