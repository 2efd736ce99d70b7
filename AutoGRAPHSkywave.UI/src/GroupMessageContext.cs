/*
 * Holds the settings, message and group or element info for one group message, plus mutable flags
 * and counters that start at false and zero because the constructor leaves them unset.
 */
using AutoGRAPHSkywave;

internal sealed class GroupMessageContext
{
    internal readonly GrpComSettings Settings;
    internal readonly MessageItem Message;
    internal readonly AGInterfaces.GroupOrElementInfo GroupInfo;
    internal readonly int Position;
    internal bool IsEnabled;
    internal int PendingCount;
    internal int RetryCount;
    internal int LastIndex;

    internal GroupMessageContext(GrpComSettings settings, MessageItem message, AGInterfaces.GroupOrElementInfo element, int messageLen)
    {
        this.Settings = settings;
        this.GroupInfo = element;
        // Position is filled from the messageLen argument.
        this.Position = messageLen;
        this.Message = message;
    }
}
