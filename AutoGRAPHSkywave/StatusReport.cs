using System.Xml.Serialization;

namespace AutoGRAPHSkywave
{
    /// <summary>The gateway's answer to a send: the status of each message forwarded.</summary>
    public class StatusReport
    {
        [XmlElement("ForwardMessage")]
        public ForwardMessage[] ForwardMessage { get; set; }
    }
}
