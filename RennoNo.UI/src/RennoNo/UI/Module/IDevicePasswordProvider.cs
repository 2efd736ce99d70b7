namespace RennoNo.UI.Module
{
    /// <summary>
    /// Gives the password a device's data are asked with; null when it knows none.
    /// </summary>
    public interface IDevicePasswordProvider
    {
        string GetPassword(int serialNumber);
    }
}
