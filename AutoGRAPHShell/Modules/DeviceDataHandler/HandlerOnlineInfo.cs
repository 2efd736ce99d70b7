using System;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>
    /// The online state the handler keeps for one device: the device, the serial number it had when
    /// the state was made, and the last online infos computed for it.
    /// </summary>
    public class HandlerOnlineInfo
    {
        public Guid guid;
        public int serialNo;
        public OnlineInfo[] onlineInfoArray;

        public HandlerOnlineInfo(Guid guid, int serialNo)
        {
            this.guid = guid;
            this.serialNo = serialNo;
        }

        /// <summary>
        /// A copy of another device's state (the infos array is copied, the infos are shared).
        /// </summary>
        public HandlerOnlineInfo(HandlerOnlineInfo other)
        {
            guid = other.guid;
            serialNo = other.serialNo;
            onlineInfoArray = other.onlineInfoArray != null ? (OnlineInfo[])other.onlineInfoArray.Clone() : null;
        }
    }
}
