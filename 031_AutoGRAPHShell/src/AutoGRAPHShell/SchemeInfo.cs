namespace AutoGRAPHShell
{
    public class SchemeInfo
    {
    }
}
