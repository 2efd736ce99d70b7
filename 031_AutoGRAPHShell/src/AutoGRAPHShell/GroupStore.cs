namespace AutoGRAPHShell
{
    public class GroupStore
    {
    }
}
