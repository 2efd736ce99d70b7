namespace AutoGRAPHShell.Extenders
{
    public static partial class GlobalSettingsExtenders
    {
        /// <summary>What stands between "Group" and the kind of element in a column caption ("Group - Device").</summary>
        public const string ReservedCharacter = " - ";
    }
}
