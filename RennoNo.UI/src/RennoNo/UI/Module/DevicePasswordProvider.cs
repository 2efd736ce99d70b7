namespace RennoNo.UI.Module
{
    /// <summary>
    /// The password provider handed to the data loaders before the shell is known: it asks the provider set later
    /// (the scheme's passwords); none until then.
    /// </summary>
    public class DevicePasswordProvider : IDevicePasswordProvider
    {
        public IDevicePasswordProvider InnerDevicePasswordProvider { get; set; }

        public string GetPassword(int serialNumber)
        {
            return InnerDevicePasswordProvider?.GetPassword(serialNumber);
        }
    }
}
