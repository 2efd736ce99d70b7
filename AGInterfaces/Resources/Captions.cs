namespace AGInterfaces.Resources
{
    /// <summary>
    /// Captions of the scheme upload to the program's server: the messages it logs and throws. Each text is
    /// its own name (the program's resources are not in the tree).
    /// </summary>
    public sealed class Captions
    {
        /// <summary>The captions in force.</summary>
        public static readonly Captions Values = new Captions();

        /// <summary>Logged when the upload of a scheme starts (scheme name, identifier, element counts).</summary>
        public string InfoFmt1 { get; } = "InfoFmt1";

        /// <summary>Thrown when the scheme could not be prepared for sending.</summary>
        public string InfoFmt2 { get; } = "InfoFmt2";

        /// <summary>Names the missing upload state.</summary>
        public string InfoFmt3 { get; } = "InfoFmt3";
    }
}
