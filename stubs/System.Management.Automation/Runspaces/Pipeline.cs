// Stand-in for System.Management.Automation (Pipeline): takes the scripts and runs them up to the PowerShell engine,
// which is not here; each run ends in state Failed with a reason that says so (Invoke also throws it). It runs no script.
using System.Threading.Tasks;

namespace System.Management.Automation.Runspaces
{
    public class Pipeline : IDisposable
    {
        private PipelineStateInfo stateInfo = new PipelineStateInfo(PipelineState.NotStarted, null);

        public CommandCollection Commands { get; } = new CommandCollection();

        public PipelineReader<object> Error { get; } = new PipelineReader<object>();

        /// <summary>
        /// True when the script wrote to the error stream; nothing runs here, so nothing is written.
        /// </summary>
        public bool HadErrors { get; }

        public event EventHandler<PipelineStateEventArgs> StateChanged;

        internal Pipeline()
        {
        }

        public void Invoke()
        {
            Run();
            if (stateInfo.State == PipelineState.Failed)
                throw stateInfo.Reason;
        }

        /// <summary>
        /// Returns at once; the states are reported from another thread through StateChanged.
        /// </summary>
        public void InvokeAsync()
        {
            Task.Run(Run);
        }

        public void Stop()
        {
            StopAsync();
        }

        public void StopAsync()
        {
            lock (this)
            {
                if (stateInfo.State != PipelineState.NotStarted && stateInfo.State != PipelineState.Running)
                    return;
            }
            SetState(PipelineState.Stopping, null);
            SetState(PipelineState.Stopped, null);
        }

        public void Dispose()
        {
        }

        private void Run()
        {
            SetState(PipelineState.Running, null);
            SetState(PipelineState.Failed, new NotSupportedException(
                "Windows PowerShell is not available here: the script of " + Commands.Count + " command(s) was not run."));
        }

        private void SetState(PipelineState state, Exception reason)
        {
            PipelineStateInfo info;
            lock (this)
            {
                // A stopped or finished pipeline stays as it is.
                if (stateInfo.State == PipelineState.Stopped || stateInfo.State == PipelineState.Failed || stateInfo.State == PipelineState.Completed)
                    return;
                stateInfo = info = new PipelineStateInfo(state, reason);
            }
            StateChanged?.Invoke(this, new PipelineStateEventArgs(info));
        }
    }
}
