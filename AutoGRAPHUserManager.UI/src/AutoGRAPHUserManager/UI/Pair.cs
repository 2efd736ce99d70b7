namespace AutoGRAPHUserManager.UI
{
    /// <summary>Two values carried together through a query (a device node and its serial number).</summary>
    internal sealed class Pair<TFirst, TSecond>
    {
        public Pair(TFirst first, TSecond second)
        {
            First = first;
            Second = second;
        }

        public TFirst First { get; }

        public TSecond Second { get; }
    }
}
