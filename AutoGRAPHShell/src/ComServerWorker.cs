/*
 * Singleton that hosts the COM class factory for the automation class on a worker thread and pumps
 * a Win32 message loop for it. Serve registers the factory suspended as a multi-use local server,
 * resumes class objects, records the current thread id, then runs the GetMessage loop until
 * WM_QUIT arrives. IncrementProgress and DecrementProgress keep a count of instances, report each
 * new count to the worker, and when it falls to zero post WM_QUIT to the recorded thread. Serve
 * pumps again after each quit until cancellation is requested or AppState.IsStarted, then revokes
 * the factory on the same thread. worker must be assigned before Serve, which reads its token.
 */
using System;
using System.Threading;
using AGInterfaces.UI;

#region class ComServerWorker
internal sealed class ComServerWorker
{
    #region fields
    static readonly ComServerWorker instance = new ComServerWorker();
    /// <summary>
    /// Target of PostThreadMessage; a thread message only reaches the queue of this thread, the one
    /// running Run.
    /// </summary>
    uint messageLoopThreadId;
    /// <summary>
    /// Changed only through Interlocked so concurrent COM calls do not lose updates.
    /// </summary>
    int lockCount;
    /// <summary>
    /// Registration cookie needed to revoke the factory; zero means nothing is registered.
    /// </summary>
    uint cookieMessageLoop;
    internal BackgroundWorkerWithToken worker;
    #endregion

    #region constructors
    /// <summary>
    /// Private constructor for singleton creation
    /// </summary>
    ComServerWorker()
    {
    }
    #endregion

    #region properties
    /// <summary>
    /// Returns the singleton instance.
    /// </summary>
    public static ComServerWorker Instance
    {
        get
        {
            return instance;
        }
    }
    #endregion

    #region methods
    void InitializeMessageLoop()
    {
        // Runs once: it either breaks after both calls succeed or throws.
        while (true)
        {
            Guid clsid = new Guid(AutoGRAPHShell.UI.OleServer.AutoGRAPHAutomation.ClassId);
            // While suspended, clients cannot activate the class until CoResumeClassObjects is
            // called.
            int hr = OleNativeMethods.CoRegisterClassObject(ref clsid, new ComClassFactory(), 4 /*CLSCTX_LOCAL_SERVER*/, 5 /*REGCLS_MULTIPLEUSE | REGCLS_SUSPENDED*/, out cookieMessageLoop);
            if (hr != 0)
            {
                throw new System.ApplicationException("Exception on CoRegisterClassObject. Error code = " + hr.ToString("X8"));
            }

            hr = OleNativeMethods.CoResumeClassObjects();

            if (hr != 0)
            {
                // Отработка ошибки при вызове CoResumeClassObjects
                if (cookieMessageLoop != 0)
                    OleNativeMethods.CoRevokeClassObject(cookieMessageLoop);
                throw new System.ApplicationException("Exception on CoResumeClassObjects. Error code = " + hr.ToString("X8"));
            }
            break;
        }

        // Read after registration on the thread that goes on to call Run, so the quit message
        // reaches this loop.
        messageLoopThreadId = NativeMethods.GetCurrentThreadId();
        lockCount = 0;
    }

    static void Run()
    {
        FileRecord msg;

        // The Message Loop as suggested by MSDN 
        while (NativeMethods.GetMessage(out msg, IntPtr.Zero, 0, 0))
        {
            NativeMethods.TranslateMessage(ref msg);
            NativeMethods.DispatchMessage(ref msg);
        }
    }

    void RevokeClassFactory()
    {
        // CoRevokeClassObject can only be called in the same thread
        if (cookieMessageLoop != 0)
            OleNativeMethods.CoRevokeClassObject(cookieMessageLoop);
        Thread.Sleep(1000);
    }

    // Runs the Message Loop
    public void Serve()
    {
        try
        {
            InitializeMessageLoop();
            while (!worker.CancellationToken.IsCancellationRequested)
            {
                Run();
                // Each Run returns on WM_QUIT; the loop stops once the application has started and
                // otherwise pumps again unless cancelled.
                if (AppState.IsStarted)
                    break;
            }
            RevokeClassFactory();
        }
        catch (Exception)
        {
        }
    }
    /// <summary>
    /// 
    /// </summary>
    /// <returns>Returns number of instances</returns>
    public int IncrementProgress()
    {
        // Returns the new count; exceptions from ReportProgress are swallowed so the count change
        // stands.
        int retValue = Interlocked.Increment(ref lockCount);
        try
        {
            if (this.worker != null)
                this.worker.ReportProgress(retValue);
        }
        catch
        {
        }
        return retValue;
    }
    /// <summary>
    /// 
    /// </summary>
    /// <returns>Returns number of instances</returns>
    public int DecrementProgress()
    {
        int retValue =  Interlocked.Decrement(ref lockCount);

        // The body returns on its first pass.
        for(;;)
        {
            try
            {
                if (this.worker != null)
                    this.worker.ReportProgress(retValue);
            }
            catch
            {
            }

            // For example, with two instances the first release returns 1 and only the second,
            // reaching 0, posts WM_QUIT.
            if (retValue != 0)
                return retValue;

            // Close the Windows message loop.
            NativeMethods.PostThreadMessage(messageLoopThreadId, (uint)NativeMethods.WmQuit, UIntPtr.Zero, IntPtr.Zero);
            return retValue;
        }
    }
    /// <summary>
    /// 
    /// </summary>
    /// <returns>Returns number of instances</returns>
    public int GetProgressCount()
    {
        return lockCount;
    }
    #endregion
}
#endregion
