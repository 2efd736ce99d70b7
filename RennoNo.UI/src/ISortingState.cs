/*
 * Queries and records sort info for each column; SortDirection defines Ascending as 0 and
 * Descending as 1.
 */
using RennoNo.UI.Module.Sorting;

internal interface ISortingState
{
    bool IsSortedBy(int obj);

    bool TryGetLastSort(int sortColumnIndex, out LastInfo info);

    void SetLastSort(int sortColumnIndex, LastInfo e);

    bool CanSortBy(int column);
}

internal enum SortDirection
{
    Ascending = 0,
    Descending = 1
}
