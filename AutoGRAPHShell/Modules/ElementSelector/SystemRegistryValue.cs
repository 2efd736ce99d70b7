namespace AutoGRAPHShell.Modules.ElementSelector
{
    /// <summary>
    /// Names of the read-only registry properties the shell works out for an element: its square
    /// and perimeter (written by GlobalSettings.CreateAreaProps).
    /// </summary>
    public static class SystemRegistryValue
    {
        public const string Area = "Square";
        public const string Perimeter = "Perimeter";
    }
}
