namespace ValviVia
{
    /// <summary>
    /// The ways a notification is sent.
    /// </summary>
    public enum ChannelType
    {
        SMTP = 0,
        Jabber = 1,
        ICQ = 2,
        SMS = 3,
        Telegram = 4,
        Viber = 5,
        ViberBot = 6,
        Whatsapp = 7
    }
}
