// Stand-in for System.Management.Automation (Runspace): a place to create pipelines in; no engine is behind it.
namespace System.Management.Automation.Runspaces
{
    public class Runspace : IDisposable
    {
        internal Runspace()
        {
        }

        public void Open()
        {
        }

        public Pipeline CreatePipeline()
        {
            return new Pipeline();
        }

        public void Dispose()
        {
        }
    }
}
