namespace AGInterfaces
{
    /// <summary>
    /// Which devices the user may reach.
    /// </summary>
    public interface IDeviceAccessInfo
    {
        /// <summary>
        /// Serial numbers of the devices the user may reach.
        /// </summary>
        int[] GetDeviceList();

        bool IsDeviceAllowed(int serialNo);
    }
}
