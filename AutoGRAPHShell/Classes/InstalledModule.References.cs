namespace AutoGRAPHShell
{
    public partial class InstalledModule
    {
        /// <summary>Lets go of the shell objects the module holds once the shell closes it (a scheme is being reopened).</summary>
        public virtual void ClearReferences()
        {
            ShellProvider = null;
            parentModule = null;
        }
    }
}
