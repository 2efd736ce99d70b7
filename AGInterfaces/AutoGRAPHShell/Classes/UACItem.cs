namespace AutoGRAPHShell.Classes
{
    /// <summary>
    /// One move of a file from Source to Target, done with elevated rights.
    /// </summary>
    public class UACItem
    {
        public UACItem(string source, string target)
        {
            Source = source;
            Target = target;
        }

        public string Source { get; }

        public string Target { get; }
    }
}
