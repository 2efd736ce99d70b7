namespace AutoGRAPHShell.UI.Classes
{
    public partial class ModuleClassInfo
    {
        /// <summary>
        /// Name of the folder the module's assembly lies in ("custom" for the user's own modules, which have no
        /// dictionaries of their own); empty for an assembly loaded from memory.
        /// </summary>
        public string Path => Assembly.IsDynamic || string.IsNullOrEmpty(Assembly.Location)
            ? string.Empty
            : System.IO.Path.GetFileName(System.IO.Path.GetDirectoryName(Assembly.Location));
    }
}
