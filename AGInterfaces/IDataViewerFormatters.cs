namespace AGInterfaces
{
    /// <summary>
    /// Formats values for display the way the user set them up (numbers, dates, durations).
    /// </summary>
    public interface IDataViewerFormatters
    {
        /// <summary>
        /// Text of value in the given format; a null format means the default one of the value's
        /// type.
        /// </summary>
        string ToCustomString(object value, string format);
    }
}
