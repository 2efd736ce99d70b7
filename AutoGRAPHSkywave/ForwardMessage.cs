namespace AutoGRAPHSkywave
{
    /// <summary>A forwarded message's status.</summary>
    public class ForwardMessage
    {
        public MessageStatus Status { get; set; }
    }
}
