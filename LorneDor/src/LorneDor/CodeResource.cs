namespace LorneDor
{
    /// <summary>The part's code strings (its resource table is not in the tree: each string is its own name).</summary>
    internal static class CodeResource
    {
        public static string str_Canceled => nameof(str_Canceled);

        public static string str_ReportPrepareError => nameof(str_ReportPrepareError);
    }
}
