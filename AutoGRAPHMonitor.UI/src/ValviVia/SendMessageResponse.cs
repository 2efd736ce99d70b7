namespace ValviVia
{
    /// <summary>
    /// What the message gate answered: one item a recipient.
    /// </summary>
    public class SendMessageResponse
    {
        public SendMessageResponseItem[] Items { get; set; }
    }
}
