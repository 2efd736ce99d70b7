/// <summary>
/// Base for update sources that each read a VersionApplication manifest, stage packages into a
/// StageResult and apply them. Create tests the location in order, first match winning: one prefix
/// gives an UpdatePackageLoader, two others an AutoUpdateDownloader, and a fourth prefix or a regex
/// match a LocalUpdateSource, which gets no shell; anything else returns null. The first three
/// prefixes compare case-insensitively under the invariant culture, the fourth with the default
/// comparison. Each created instance gets the caller's ManualResetEvent as CompletedSignal.
/// RaisePackageChecking returns true when nothing subscribes, so packages pass by default;
/// RaiseCompleted and RaiseFailed do nothing then.
/// </summary>
internal abstract class UpdateApplication
    {
        #region Protected members
        protected string Location;
        protected readonly AGInterfaces.IAutoGRAPHShell Shell;

        //Update event
        internal event VersionPackageFilter PackageChecking;
        protected string Caption = StringDecoder.DecodeString("", 59381);
        protected readonly System.Xml.Serialization.XmlSerializer ManifestSerializer = new System.Xml.Serialization.XmlSerializer(typeof(AutoGRAPHShell.UI.Classes.AutoUpdater.VersionApplication));

        protected UpdateApplication(string path, AGInterfaces.IAutoGRAPHShell shell)
        {
            Location = path;
            Shell = shell;
        }

        protected bool RaisePackageChecking(AutoGRAPHShell.UI.Classes.AutoUpdater.VersionApplicationPackage package, int index,
            int current, int total) => PackageChecking?.Invoke(package, index, current, total) ?? true;

        //Update event
        internal event NotifyDelegate Completed;

        //Update event
        internal event OperationCompletedHandler Failed;
        protected void RaiseCompleted() => Completed?.Invoke();
        protected void RaiseFailed(bool flag, System.Exception exception) => Failed?.Invoke(flag, exception);
        #endregion

        #region Internal members
        internal System.Threading.ManualResetEvent CompletedSignal;
        internal System.Exception Error;
        internal bool IsRunning { get; set; }
        internal abstract AutoGRAPHShell.UI.Classes.AutoUpdater.VersionApplication ReadApplication();

        internal abstract void ApplyPackages(AutoGRAPHShell.UI.Classes.AutoUpdater.VersionApplicationPackage[] packages);
        internal abstract StageResult StagePackages(AutoGRAPHShell.UI.Classes.AutoUpdater.VersionApplicationPackage[] packages);
        #endregion


        public static UpdateApplication Create(string location, AGInterfaces.IAutoGRAPHShell shell,
            System.Threading.ManualResetEvent completedSignal) => location.StartsWith(StringDecoder.DecodeString("", 59457), true,
            System.Globalization.CultureInfo.InvariantCulture) ? new UpdatePackageLoader(location, shell)
            {
                CompletedSignal = completedSignal
            } : location.StartsWith(StringDecoder.DecodeString("", 57625), true, System.Globalization.CultureInfo.InvariantCulture)
            || location.StartsWith(StringDecoder.DecodeString("", 62020), true, System.Globalization.CultureInfo.InvariantCulture)
            ? new AutoUpdateDownloader(location, shell)
            {
                CompletedSignal = completedSignal
            } : location.StartsWith(StringDecoder.DecodeString("", 59245)) ||
            new System.Text.RegularExpressions.Regex(StringDecoder.DecodeString("", 60773),
            System.Text.RegularExpressions.RegexOptions.None).IsMatch(location) ?
            new LocalUpdateSource(location)
            {
                CompletedSignal = completedSignal
            } : null;
    }
