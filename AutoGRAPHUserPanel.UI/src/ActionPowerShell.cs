/*
 * Runs the Script text through PowerShell in a new runspace, either blocking the caller or in the
 * background, and reports each failure and the end of the run through OnError and OnCompleted.
 * ProtectedDo picks the mode from SynchronousExecution. Both modes put the run's pipeline in the
 * shared field, so Stop and StopAsync act on the current run. CreateActionSettings copies the two
 * properties into a PowerShellActionSettings object.
 */
using System;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using AutoGRAPHUserPanel.Settings;

namespace AutoGRAPHUserPanel.UI
{
    public class ActionPowerShell : ActionBase
    {
        #region Properties

        public string Script { get; set; }

        public bool SynchronousExecution { get; set; }

        #endregion Properties

        #region Fields

        /// <summary>
        /// Stays null until the first run, so stopping before then does nothing. It is not cleared
        /// when a run ends.
        /// </summary>
        private Pipeline pipeline;

        #endregion Fields

        #region Methods

        public override void Stop()
        {
            if (pipeline == null)
                return;
            pipeline.Stop();
        }

        public override void StopAsync()
        {
            if (pipeline == null)
                return;
            pipeline.StopAsync();
        }

        public override ActionSettingsBase CreateActionSettings()
        {
            return new PowerShellActionSettings
            {
                Script = Script,
                SynchronousExecution = SynchronousExecution
            };
        }

        protected override void ProtectedDo()
        {
            if (SynchronousExecution)
                ExecuteInSynchMode();
            else
                ExecuteInAsynchMode();
        }

        private void ExecuteInSynchMode()
        {
            // The runspace and pipeline are disposed when the method returns, which is after
            // OnCompleted has been raised.
            using var runspace = RunspaceFactory.CreateRunspace();
            runspace.Open();
            using (pipeline = runspace.CreatePipeline())
            {
                pipeline.Commands.AddScript(Script);

                // If Invoke throws, the exception is reported as one error and execution
                // continues, so the collected errors are still read and OnCompleted still fires.
                try { pipeline.Invoke(); }
                catch (Exception e)
                {
                    OnError(new UserPanelActionErrorEventArgs(e.Message));
                }

                // Errors that did not throw are queued in pipeline.Error, and each one is reported
                // separately.
                if (pipeline.HadErrors)
                {
                    foreach (var item in pipeline.Error.ReadToEnd())
                    {
                        OnError(new UserPanelActionErrorEventArgs(item.ToString()));
                    }
                }

                OnCompleted();
            }
        }

        private void ExecuteInAsynchMode()
        {
            // This is not a using block because the run outlives this method. The state handler
            // disposes the runspace when the run ends.
            var runspace = RunspaceFactory.CreateRunspace();
            runspace.Open();

            // Kept in a local for the handler and also stored in the field, so Stop and StopAsync
            // reach an asynchronous run.
            var pipeline = runspace.CreatePipeline();
            this.pipeline = pipeline;
            pipeline.Commands.AddScript(Script);

            pipeline.StateChanged += (_, args) =>
            {
                var state = args.PipelineStateInfo.State;

                // Intermediate states are ignored, so reporting and disposal happen only once the
                // pipeline reaches any other state.
                if (state == PipelineState.NotStarted || state == PipelineState.Running || state == PipelineState.Stopping) return;

                // A terminating failure carries its exception in Reason, and its message is
                // reported before the queued errors.
                if (args.PipelineStateInfo.Reason != null)
                    OnError(new UserPanelActionErrorEventArgs(args.PipelineStateInfo.Reason.Message));

                // The finally block makes sure OnCompleted fires and both objects are disposed,
                // even if reading the errors throws.
                try
                {
                    if (pipeline.HadErrors)
                    {
                        foreach (var error in pipeline.Error.ReadToEnd())
                        {
                            OnError(new UserPanelActionErrorEventArgs(error.ToString()));
                        }
                    }
                }
                finally
                {
                    OnCompleted();
                    pipeline?.Dispose();
                    runspace?.Dispose();
                }
            };

            // This returns at once, and the outcome is delivered through the StateChanged handler
            // above.
            pipeline.InvokeAsync();
        }

        #endregion Methods
    }
}
