// Stand-in for System.Management.Automation (PipelineStateInfo): a pipeline's state and, when it failed, why.
namespace System.Management.Automation.Runspaces
{
    public sealed class PipelineStateInfo
    {
        public PipelineState State { get; }

        public Exception Reason { get; }

        internal PipelineStateInfo(PipelineState state, Exception reason)
        {
            State = state;
            Reason = reason;
        }
    }
}
