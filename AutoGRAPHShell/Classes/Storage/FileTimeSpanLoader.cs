namespace AutoGRAPHShell.Classes.Storage
{
    /// <summary>The shell's loader of the time spans kept in files (see IFileTimeSpanLoader).</summary>
    public class FileTimeSpanLoader : IFileTimeSpanLoader
    {
    }
}
