/*
 * Dispatch-only COM event interface for automation clients. Each callback has a fixed DispId from
 * 201 to 206, and late-bound sinks match on these numbers, so they stay stable.
 */
using System.Runtime.InteropServices;

namespace AutoGRAPHShell.UI.OleServer
{
    [Guid("590E3923-C635-4464-B7A5-70A1C3CA652F")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IAutoGRAPHAutomationEvents
    {
        [DispId(201)]
        void OnChangeCarsLists();

        [DispId(202)]
        void OnReceiveOnlineData();

        [DispId(203)]
        void OnCloseServer();

        [DispId(204)]
        void OnChangeParameters();

        [DispId(205)]
        void OnEndComputing();

        [DispId(206)]
        void OnEndFieldsComputing();
    }
}
