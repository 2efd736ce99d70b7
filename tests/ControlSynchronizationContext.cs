using System.Threading;
using System.Windows.Forms;

namespace Tests
{
    /// <summary>
    /// Posts to the thread of a given control, as the WinForms context does on Windows. Mono's
    /// WindowsFormsSynchronizationContext posts to the thread that made the first control in the
    /// process, which under xunit is seldom the thread of the running test, so nothing pumps it.
    /// </summary>
    internal sealed class ControlSynchronizationContext : SynchronizationContext
    {
        private readonly Control control;

        internal ControlSynchronizationContext(Control control)
        {
            this.control = control;
        }

        public override void Post(SendOrPostCallback d, object state) => control.BeginInvoke(d, state);

        public override void Send(SendOrPostCallback d, object state) => control.Invoke(d, state);

        public override SynchronizationContext CreateCopy() => this;
    }
}
