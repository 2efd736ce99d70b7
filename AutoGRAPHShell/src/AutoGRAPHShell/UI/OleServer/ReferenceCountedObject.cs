/*
 * Ties a shared counter to object lifetime: each construction calls IncrementProgress on the
 * single ComServerWorker instance, and finalization calls DecrementProgress.
 */
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;

namespace AutoGRAPHShell.UI.OleServer
{
    [ComVisible(false)]
    public class ReferenceCountedObject : CriticalFinalizerObject
    {
        /// <summary>
        /// Deriving from CriticalFinalizerObject makes the runtime treat this finalizer as
        /// critical, so the decrement is still attempted during abrupt shutdown.
        /// </summary>
        ~ReferenceCountedObject()
        {
            ComServerWorker.Instance.DecrementProgress();
        }

        public ReferenceCountedObject()
        {
            ComServerWorker.Instance.IncrementProgress();
        }
    }
}
