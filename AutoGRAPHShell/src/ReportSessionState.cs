/*
 * Holds the state of one report session: the shell, session id, source, report period and a
 * subscription, along with string-keyed dictionaries of setting values and switch statuses.
 */
using System;
using System.Collections.Generic;
using AGInterfaces;

internal sealed class ReportSessionState
{
    public AGInterfaces.IAutoGRAPHShell Shell;
    public Guid SessionId;
    public SourceInfo Source;
    public ReportTimeSpan ReportPeriod;
    public IDisposable Subscription;
    /// <summary>
    /// The constructor does not set these; both dictionaries stay null until they are assigned.
    /// </summary>
    public SortedDictionary<string, object> SettingValues;
    public SortedDictionary<string, DevSwitchPrmStatusInfo> SwitchStatuses;

    internal ReportSessionState(AGInterfaces.IAutoGRAPHShell shell, Guid sessionId, SourceInfo source, ReportTimeSpan reportPeriod,
        IDisposable subscription)
    {
        Shell = shell;
        SessionId = sessionId;
        Source = source;
        ReportPeriod = reportPeriod;
        Subscription = subscription;
    }
}
