namespace AutoGRAPHShell.Classes
{
    public partial class GlobalSettings
    {
        /// <summary>
        /// The start of the names of the device parameters that stand for a node of the parameter tree rather
        /// than a value (the name is this prefix, an underscore and the rest); lists of values to watch leave them out.
        /// </summary>
        public const string NodePrefix = "Node";
    }
}
