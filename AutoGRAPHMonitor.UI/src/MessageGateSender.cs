/*
 * Delivers a notification through a message gateway connector and reduces the gateway's per-item
 * results to one error string, where null means success.
 */
using AGInterfaces;
using AutoGRAPHMonitor.UI;
using ValviVia;
using System.Linq;
using System.Threading.Tasks;

internal class MessageGateSender : SenderViaBase
{
  private readonly MessageGateConnector connectorProvider;

  internal MessageGateSender(IAutoGRAPHShell shellProvider, string token, bool ssl)
      : base(shellProvider)
  {
    this.connectorProvider = new MessageGateConnector(token, ssl, null);
  }

  public override async Task<string> Send(NotifyItem item)
  {
    string rv = null;
    SendMessageResponse response = await this.connectorProvider
      .PostAsync(new SendMessageItem(item.Channel, item.Targets, item.Message.Subject, item.Message.Message)
      .WithHeaders(this.additionalHeaders));

    // Returns the error of the first item that did not complete, and null if every item completed;
    // an absent or empty item list yields a fixed resource message instead.
    if (response.Items != null && response.Items.Length > 0)
    {
      var firstWithError = response.Items.FirstOrDefault(c => !c.IsCompleted);
      if (firstWithError != null)
        rv = firstWithError.Error;
    }
    else
      rv = StringResourceCache.LookupString(14738);

    return rv;
  }
}
