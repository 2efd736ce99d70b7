/// <summary>
/// Holds the state of one report session: the shell, session id, source, time span and a disposable
/// subscription, all set by the constructor. Values and DevSwitches are sorted by key and are left
/// null until assigned elsewhere.
/// </summary>
internal sealed class ReportContext
{
    public AGInterfaces.IAutoGRAPHShell Shell;
    public System.Guid SessionId;
    public AGInterfaces.SourceInfo Source;
    public AGInterfaces.ReportTimeSpan TimeSpan;
    public System.IDisposable Subscription;
    public System.Collections.Generic.SortedDictionary<string, object> Values;
    public System.Collections.Generic.SortedDictionary<string, AGInterfaces.DevSwitchPrmStatusInfo> DevSwitches;
    internal ReportContext(AGInterfaces.IAutoGRAPHShell shell, System.Guid sessionId, AGInterfaces.SourceInfo source, AGInterfaces.ReportTimeSpan timeSpan, System.IDisposable subscription) {
    Shell = shell;
    SessionId = sessionId;
    Source = source;
    TimeSpan = timeSpan;
    Subscription = subscription;
  }
}
