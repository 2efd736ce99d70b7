namespace AutoGRAPHShell.UI.SchemesSynchronization
{
    public partial class SchemeStoreSync
    {
        /// <summary>The scheme store is kept as the scheme's XML file.</summary>
        private const string FileExtension = SchemeFileNameGenerator.SchemeFileSuffix;

        /// <summary>
        /// The copies of one entry of the scheme store that a merge compares: the server's (primary), the one
        /// last synchronized (secondary) and the local one (tertiary); any of them may be missing.
        /// </summary>
        private class ModuleBindingSet
        {
            public ModuleBinding PrimaryBinding;
            public ModuleBinding SecondaryBinding;
            public ModuleBinding TertiaryBinding;
        }

        private class LinkSet
        {
            public SchemeStoreLinkTo PrimaryLink;
            public SchemeStoreLinkTo SecondaryLink;
            public SchemeStoreLinkTo TertiaryLink;
        }

        private class ModuleClassSet
        {
            public CustomStoreModuleClass PrimaryClass;
            public CustomStoreModuleClass SecondaryClass;
            public CustomStoreModuleClass TertiaryClass;
        }

        private class LayoutSet
        {
            public Layout PrimaryLayout;
            public Layout SecondaryLayout;
            public Layout TertiaryLayout;
        }
    }
}
