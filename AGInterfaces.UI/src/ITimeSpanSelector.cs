/*
 * Declares a module that reads the report time span and sets it through the shell.
 */
using System.Reflection;

namespace AGInterfaces.UI
{
    [Obfuscation(Exclude = true)]
    public interface ITimeSpanSelector : IAutoGRAPHModule
    {
        ReportTimeSpan GetTimeSpan(IAutoGRAPHShell shellProvider);
        void SetTimeSpan(IAutoGRAPHShell shellProvider, ReportTimeSpan timeSpan);
    }
}
