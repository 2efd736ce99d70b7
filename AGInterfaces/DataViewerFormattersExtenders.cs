namespace AGInterfaces
{
    public static class DataViewerFormattersExtenders
    {
        /// <summary>The value as text without a format of its own.</summary>
        public static string ToCustomString(this IDataViewerFormatters formatters, object value)
        {
            return formatters.ToCustomString(value, null);
        }
    }
}
