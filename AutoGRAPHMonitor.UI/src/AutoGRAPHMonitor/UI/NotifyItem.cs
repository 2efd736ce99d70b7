/*
 * Carries one notification's delivery channel, recipient list and prepared message from the caller
 * to a sender's Send method.
 */
using ValviVia;

namespace AutoGRAPHMonitor.UI
{
  public sealed class NotifyItem
  {
    internal readonly PreparedMessage Message;
    internal readonly string[] Targets;
    internal ChannelType Channel;

    public NotifyItem(ChannelType channel, string[] targets, PreparedMessage message)
    {
      this.Channel = channel;
      this.Targets = targets;
      this.Message = message;
    }
  }
}
