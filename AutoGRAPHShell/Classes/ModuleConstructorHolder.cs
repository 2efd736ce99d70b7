namespace AutoGRAPHShell.Classes
{
    /// <summary>Shares one ModuleConstructor between the removals of a module deletion in the constructor window.</summary>
    public class ModuleConstructorHolder
    {
        public ModuleConstructor Constructor;
    }
}
