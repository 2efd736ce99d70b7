namespace AutoGRAPHShell
{
    public class RecentConnectionInfo
    {
    }
}
