// Plain stand-in for the maker's ServerProtocol: a device the program's server keeps, by its serial number.
namespace ServerProtocol.Structure
{
    public class Device
    {
        public Device()
        {
        }

        public Device(int serialNumber)
        {
            SerialNumber = serialNumber;
        }

        public int SerialNumber { get; set; }

        /// <summary>The device's password (for servers that ask one; null otherwise).</summary>
        public string Password { get; set; }

        /// <summary>The device's billing state on the server (the stand-in server bills nothing).</summary>
        public BillingState BillingState { get; set; }
    }
}
