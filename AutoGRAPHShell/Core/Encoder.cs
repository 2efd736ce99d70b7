namespace AutoGRAPHShell.Core
{
    /// <summary>
    /// Names the shell writes into its translation documents. The translator takes them in with
    /// <c>using static AutoGRAPHShell.Core.Encoder</c>.
    /// </summary>
    public static class Encoder
    {
        /// <summary>Attribute names of a translated entry.</summary>
        public static class Localizer
        {
            /// <summary>Attribute that holds the name of the member, parameter or item an entry translates.</summary>
            public const string Name = "Name";
        }
    }
}
