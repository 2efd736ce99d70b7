namespace AGInterfaces.Operation.FileLoaders.Binary
{
    /// <summary>
    /// The colour a device file's kind is marked with in file lists.
    /// </summary>
    public enum LogFileColor
    {
        Undefined,
        Blue,
        Orange,
        Purple,
        Red
    }
}
