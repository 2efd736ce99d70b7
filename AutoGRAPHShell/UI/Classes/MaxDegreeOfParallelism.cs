using System;

namespace AutoGRAPHShell.UI.Classes
{
    /// <summary>How many threads the scheme storage reads and writes the scheme's items with: one per processor.</summary>
    public static class MaxDegreeOfParallelism
    {
        public static int SerializationThreadsCount => Environment.ProcessorCount;
    }
}
