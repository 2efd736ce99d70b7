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

        /// <summary>
        /// The key a boolean value's format starts with after "{0:"; the format's sections after it, split by ';', are the
        /// texts of false and true.
        /// </summary>
        string BooleanSeparatorKey { get; }
    }
}
