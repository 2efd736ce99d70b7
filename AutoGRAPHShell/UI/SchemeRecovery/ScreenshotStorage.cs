namespace AutoGRAPHShell.UI.SchemeRecovery
{
    /// <summary>
    /// The extensions of the backup copies of a scheme: the current archives, and the files of the old format
    /// (030's copy of the recovery form lists the same two as SchemeBackup's extensions).
    /// </summary>
    public static class ScreenshotStorage
    {
        public const string SchemeExtension = SchemeBackup.QuantBackupFileExtension;

        public const string SchemeExtensionOld = ".qkschm";
    }
}
