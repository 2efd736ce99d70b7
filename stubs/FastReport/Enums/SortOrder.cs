// Stand-in for FastReport (reporting engine): group sort order.
namespace FastReport
{
    public enum SortOrder { None, Ascending, Descending }
}
