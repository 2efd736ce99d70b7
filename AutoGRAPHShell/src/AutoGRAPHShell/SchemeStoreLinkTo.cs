namespace AutoGRAPHShell
{
    /// <summary>A stored link of a module to another one: the interface linked and the module that serves it.</summary>
    public class SchemeStoreLinkTo
    {
        public string ModuleInterface { get; set; }

        public string ModuleName { get; set; }
    }
}
