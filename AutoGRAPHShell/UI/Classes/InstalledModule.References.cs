namespace AutoGRAPHShell.UI.Classes
{
    // 030's copy of the class holds this member, 031's (the one built) lacks it.
    public sealed partial class InstalledModule
    {
        public override void ClearReferences()
        {
            base.ClearReferences();
            ShellBar = null;
            ModuleCaptions = null;
        }
    }
}
