namespace AutoGRAPHShell
{
    public class ElementStore
    {
    }
}
