// Stand-in for System.Management.Automation (PipelineStateEventArgs): the new state of a pipeline.
namespace System.Management.Automation.Runspaces
{
    public sealed class PipelineStateEventArgs : EventArgs
    {
        public PipelineStateInfo PipelineStateInfo { get; }

        internal PipelineStateEventArgs(PipelineStateInfo info)
        {
            PipelineStateInfo = info;
        }
    }
}
