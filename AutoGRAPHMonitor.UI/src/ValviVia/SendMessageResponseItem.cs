namespace ValviVia
{
    /// <summary>
    /// The gate's answer for one recipient: sent, or the error.
    /// </summary>
    public class SendMessageResponseItem
    {
        public string Target { get; set; }

        public bool IsCompleted { get; set; }

        public string Error { get; set; }
    }
}
