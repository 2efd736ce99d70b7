/*
 * Defines the common contract for notification senders and picks the concrete sender from
 * settings. A derived sender's constructor runs this base constructor first, which fills a header
 * dictionary that each Send implementation attaches to its outgoing messages.
 */
using AGInterfaces;
using System.Collections.Generic;
using System.Windows.Forms;

namespace AutoGRAPHMonitor.UI
{
  public abstract class SenderViaBase
  {
    protected readonly IAutoGRAPHShell shellProvider;
    protected Dictionary<string, string> additionalHeaders = new Dictionary<string, string>();

    public abstract System.Threading.Tasks.Task<string> Send(NotifyItem item);

    protected SenderViaBase(IAutoGRAPHShell shellProvider)
    {
      this.shellProvider = shellProvider;
      this.additionalHeaders.Add("x-ag-pro-msg-notification-scheme", shellProvider.SchemeGuid.ToString());
      this.additionalHeaders.Add(StringResourceCache.LookupString(14762), StringResourceCache.LookupString(14783));
      this.additionalHeaders.Add("x-ag-pro-msg-version", Application.ProductVersion);
    }

    public static SenderViaBase GetSenderBySettings(IAutoGRAPHShell shellProvider, ModIndSettings settings)
    {
      // A null or empty gate token selects SMTP delivery, and any other token selects the message
      // gateway; for example, a token of "" gives an SmtpSender.
      return string.IsNullOrEmpty(settings.GateToken) ? (SenderViaBase) new SmtpSender(shellProvider, settings) : (SenderViaBase) new MessageGateSender(shellProvider, settings.GateToken, settings.GateUseHTTPS);
    }
  }
}
