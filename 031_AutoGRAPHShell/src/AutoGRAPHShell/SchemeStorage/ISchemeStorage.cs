namespace AutoGRAPHShell.SchemeStorage
{
    public interface ISchemeStorage
    {
    }
}
