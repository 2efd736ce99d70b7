/*
 * Declarations for a thread message loop: GetMessage, TranslateMessage and DispatchMessage pump
 * the calling thread's queue, PostThreadMessage with WmQuit ends it from another thread, and
 * GetCurrentThreadId gives the id to post to. Messages are marshalled into FileRecord. GridPoint
 * holds an X and Y pair of ints.
 */
using System;
using System.Runtime.InteropServices;

#region class NativeMethods

internal class NativeMethods 
{
    #region  constants
    /// <summary>
    /// WM_QUIT; GetMessage returns false when it retrieves this message, which ends the loop.
    /// </summary>
    internal const int WmQuit = 0x0012;
    #endregion

    #region user32.dll

    [DllImport("kernel32.dll", EntryPoint = "GetCurrentThreadId")]
    internal static extern uint GetCurrentThreadId();
    [DllImport("kernel32.dll", EntryPoint = "GetCurrentProcessId")]
    internal static extern uint GetCurrentProcessId();
    /// <summary>
    /// A null window handle takes thread messages as well as window messages, and a 0 to 0 filter
    /// range takes every message.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "GetMessage")]
    internal static extern bool GetMessage(
        out FileRecord message,
        IntPtr hWnd,
        uint wMsgFilterMin,
        uint wMsgFilterMax);

    [DllImport("user32.dll", EntryPoint = "TranslateMessage")]
    internal static extern bool TranslateMessage([In] ref FileRecord message);

    [DllImport("user32.dll", EntryPoint = "DispatchMessage")]
    internal static extern IntPtr DispatchMessage([In] ref FileRecord message);

    [DllImport("user32.dll", EntryPoint = "PostThreadMessage")]
    internal static extern bool PostThreadMessage(
        System.UInt32 threadId,
        System.UInt32 msg,
        System.UIntPtr wParam,
        System.IntPtr lParam);
    #endregion
}
#endregion

#region structures
internal struct GridPoint
{
    public int X;
    public int Y;

    /// <summary>
    /// Stores the coordinates as given, with no range check.
    /// </summary>
    public GridPoint(int x, int y)
    {
        X = x;
        Y = y;
    }
}
#endregion
