namespace AGInterfaces.UI.RM
{
    /// <summary>The contract's shared resource strings (its resource table is not in the tree: each string is its own name).</summary>
    public static class Resources
    {
        public static string ModuleNameRibbon => nameof(ModuleNameRibbon);
    }
}
