// Stand-in for System.Management.Automation (PipelineState): the states a pipeline passes through.
namespace System.Management.Automation.Runspaces
{
    public enum PipelineState
    {
        NotStarted,
        Running,
        Stopping,
        Stopped,
        Completed,
        Failed,
        Disconnected
    }
}
