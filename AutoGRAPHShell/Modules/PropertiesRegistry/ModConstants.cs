namespace AutoGRAPHShell.Modules.PropertiesRegistry
{
    /// <summary>Names the properties registry module is known by.</summary>
    public static class ModConstants
    {
        /// <summary>The module's name (its [ModuleInfo] ModuleName), by which the registry windows find the installed module and its common settings.</summary>
        public const string CModCommonName = "Properties registry";
    }
}
