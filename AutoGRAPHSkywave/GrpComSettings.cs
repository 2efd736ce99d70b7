using AGInterfaces;

namespace AutoGRAPHSkywave
{
    /// <summary>A device group's satellite messaging: the gateway's address, the station's login and the messages that may be sent.</summary>
    public sealed class GrpComSettings : IAutoGRAPHSettings
    {
        public string[] Descriptions => new[] { "Satellite messaging|Gateway and messages|station login and the messages sent to the group" };

        /// <summary>The gateway's service address (this machine in runs and tests).</summary>
        public string GatewayUrl { get; set; }

        public string StationID { get; set; }

        public string StationPassword { get; set; }

        public MessageItem[] Messages { get; set; }

        public GrpComSettings()
        {
            GatewayUrl = "http://127.0.0.1:8080/mgdh/gh_service.asmx";
            Messages = new MessageItem[0];
        }
    }
}
