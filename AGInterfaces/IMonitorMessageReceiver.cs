using System;

namespace AGInterfaces
{
    /// <summary>
    /// A module that is told by the notifications module of each rule that fired.
    /// </summary>
    public interface IMonitorMessageReceiver
    {
        void RuleExecuted(GroupOrElementInfo element, Guid ruleId, MonitorMessageInfo info);
    }
}
