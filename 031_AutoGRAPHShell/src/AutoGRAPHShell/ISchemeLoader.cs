namespace AutoGRAPHShell
{
    public interface ISchemeLoader
    {
    }
}
