/*
 * A serializable 1-Wire slot: an in-use flag and device address bytes.
 */
namespace TaskInfo
{
    [System.Serializable]
    public class Config1Wire
    {
        public bool IsUse;
        public byte[] address;
    }
}
