// Stand-in for System.Management.Automation (RunspaceFactory): hands out runspaces of the stand-in, which run no script.
namespace System.Management.Automation.Runspaces
{
    public static class RunspaceFactory
    {
        public static Runspace CreateRunspace()
        {
            return new Runspace();
        }
    }
}
