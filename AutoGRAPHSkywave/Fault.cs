namespace AutoGRAPHSkywave
{
    /// <summary>The gateway's refusal of a send.</summary>
    public class Fault
    {
        public string FaultCode { get; set; }

        public string FaultMessage { get; set; }
    }
}
