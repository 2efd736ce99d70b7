/*
 * Sends a notification as e-mail through an SmtpClient that the constructor builds once from the
 * settings, pointing either at a custom server or at a fixed built-in one. When the settings are
 * missing, or the custom host or port is invalid, only a warning is logged and the client stays
 * null. Every later Send then returns an error string instead of mailing. Send returns null on
 * success.
 */
using AGInterfaces;
using AutoGRAPHMonitor;
using AutoGRAPHMonitor.UI;
using System.Net;
using System.Net.Mail;
using System.Security.Policy;
using System.Threading.Tasks;

internal class SmtpSender : SenderViaBase
{
  private const string mailgunLogin = "notifications@mailer.example";
  private const string Cctsmtppwd = "SMTP_PASSWORD_PLACEHOLDER";
  private const string mailgunServer = "smtp.mailgun.org";
  private const string mailgunTitle = "Notifications@mailer.example";
  private const int mailgunPort = 25;
  private const int smtpTimeoutMS = 30000;
  private readonly SmtpClient smtp;
  private const string invalidSmtpConfigFormat = "Invalid SMTP configuration ({0}), can't send mails";
  private readonly string from = "";

  public SmtpSender(IAutoGRAPHShell shellProvider, ModIndSettings settings)
      : base(shellProvider)
  {
    if (settings == null)
      shellProvider.Logger.LogWarn(StringResourceCache.LookupString(14819), StringResourceCache.LookupString(14380));
    else
    {
      if (settings.SMTPUseCustomServer)
      {
        if (string.IsNullOrEmpty(settings.SMTPHost))
          shellProvider.Logger.LogWarn(StringResourceCache.LookupString(14378));
        else if (settings.SMTPPort >= 1)
        {
          this.smtp = new SmtpClient(settings.SMTPHost, settings.SMTPPort)
          {
            EnableSsl = settings.SMTPSSL
          };
          // Explicit credentials are used when either the login or the password is set; otherwise
          // the process's default credentials are sent.
          if (!string.IsNullOrEmpty(settings.SMTPLogin) || !string.IsNullOrEmpty(settings.SMTPPassword))
            this.smtp.Credentials = (ICredentialsByHost) new NetworkCredential(settings.SMTPLogin, settings.SMTPPassword);
          else
            this.smtp.UseDefaultCredentials = true;
          this.smtp.Timeout = 30000;
          // The sender address falls back to the login when no From address is configured.
          this.from = string.IsNullOrEmpty(settings.SMTPFrom) ? settings.SMTPLogin : settings.SMTPFrom;
        }
        else
          shellProvider.Logger.LogWarn(StringResourceCache.LookupString(14378));
      }
      else
      {
        this.smtp = new SmtpClient(mailgunServer, 25)
        {
          EnableSsl = true,
          Credentials = (ICredentialsByHost) new NetworkCredential(mailgunLogin, Cctsmtppwd)
        };
        this.from = mailgunTitle;
      }
    }
  }

  public override async Task<string> Send(NotifyItem item)
  {
    // Only SMTP-channel items are handled, and a null client means the constructor could not
    // configure a server.
    if (item.Channel != ValviVia.ChannelType.SMTP || this.smtp == null)
      return StringResourceCache.LookupString(14420);
    if (item.Targets.Length == 0)
      return StringResourceCache.LookupString(14500);
    // The first target becomes the To recipient and the remaining targets are added as CC; for
    // example, three targets give one To and two CC addresses.
    MailMessage msg = new MailMessage(this.from, item.Targets[0], string.IsNullOrEmpty(item.Message.Subject) ? "" : item.Message.Subject, item.Message.Message);
    foreach (var header in this.additionalHeaders)
      msg.Headers.Add(header.Key, header.Value);
    int index = 1;
    while (index < item.Targets.Length)
    {
      msg.CC.Add(item.Targets[index]);
      ++index;
    }
    // Exceptions from sending are not caught here, so they propagate to the awaiting caller.
    await this.smtp.SendMailAsync(msg);
    return null;
  }
}
