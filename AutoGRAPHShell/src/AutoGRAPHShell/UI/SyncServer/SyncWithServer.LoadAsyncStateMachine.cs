using System.Runtime.CompilerServices;

namespace AutoGRAPHShell.UI.SyncServer
{
    public partial class SyncWithServer
    {
        // The state machine's steps are not in the tree and nothing starts it: it completes at once.
        private partial struct LoadAsyncStateMachine
        {
            void IAsyncStateMachine.MoveNext()
            {
                State = -2;
                Builder.SetResult();
            }

            void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
            {
                Builder.SetStateMachine(stateMachine);
            }
        }
    }
}
