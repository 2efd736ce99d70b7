namespace AutoGRAPHShell.Classes
{
    /// <summary>
    /// The scheme constructor's edits of one scheme: the scheme's settings together with the
    /// constructor that builds it (the constructor window removes modules through it).
    /// </summary>
    public class ModuleConstructor
    {
        private readonly GlobalSettings globalSettings;
        private readonly GlobalSettingsConstructor constructor;

        public ModuleConstructor(GlobalSettings globalSettings, GlobalSettingsConstructor constructor)
        {
            this.globalSettings = globalSettings;
            this.constructor = constructor;
        }

        /// <summary>Takes the module out of the scheme (see GlobalSettingsConstructor.DeleteModule).</summary>
        public void DeleteModule(AutoGRAPHShell.InstalledModule module)
        {
            constructor.DeleteModule(globalSettings, module);
        }
    }
}
