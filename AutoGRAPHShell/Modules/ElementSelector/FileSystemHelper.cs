namespace AutoGRAPHShell.Modules.ElementSelector
{
    /// <summary>
    /// Names the element selector keeps its settings under. Settings.KeyMap.Default names the
    /// registry property an element of the selector's scheme is edited by.
    /// </summary>
    public static class FileSystemHelper
    {
        public static class Settings
        {
            public static class KeyMap
            {
                public const string Default = "KeyMap";
            }
        }
    }
}
