namespace AGInterfaces
{
    /// <summary>
    /// How the arrays of a device were calculated.
    /// </summary>
    public class ComputeInfo
    {
        public InitInfo initInfo;
        public AddressDisplayPriority addrDisplayPriority;
        public bool addDistanceToAddress;
    }
}
