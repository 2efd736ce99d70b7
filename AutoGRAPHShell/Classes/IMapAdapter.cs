namespace AutoGRAPHShell
{
    /// <summary>
    /// Gives the modules the vector maps of the map module (the shell registers one for the whole program).
    /// Nothing in the tree calls its members through the interface yet.
    /// </summary>
    public interface IMapAdapter
    {
    }
}
