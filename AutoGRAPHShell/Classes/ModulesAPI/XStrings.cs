namespace AutoGRAPHShell.ModulesAPI
{
    /// <summary>Names of the XML elements the element files are written with.</summary>
    public static class XStrings
    {
        /// <summary>Written in place of a KML object or style the element does not have.</summary>
        public const string KMLObject = "KMLObject";
    }
}
