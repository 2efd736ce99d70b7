namespace AutoGRAPHShell.UI
{
    /// <summary>
    /// A module that exchanges data with the server; HasDeviceDataBase says whether it holds the server's device
    /// database (the element window takes the devices' access roles from such modules).
    /// </summary>
    public interface IBaseServerDataExchangerModule
    {
        bool HasDeviceDataBase { get; }
    }
}
