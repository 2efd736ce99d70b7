namespace AutoGRAPHShell.Classes.Storage
{
    /// <summary>
    /// Loads the time spans kept in files (the shell registers one for the whole program). Nothing in the
    /// tree calls its members yet.
    /// </summary>
    public interface IFileTimeSpanLoader
    {
    }
}
