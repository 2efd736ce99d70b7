using DevExpress.XtraEditors;

/// <summary>
/// The predicates and keys the explorer filters and orders its nodes by.
/// </summary>
internal static class SelectionFilters
{
    internal static class FilterPredicates
    {
        /// <summary>Whether there is an item (the element lists drop the missing ones).</summary>
        public static bool cko<T>(T item) where T : class => item != null;

        /// <summary>A breadcrumb node sorts by its caption.</summary>
        public static string GetSortKey(BreadCrumbNode node) => node.Caption;
    }
}
