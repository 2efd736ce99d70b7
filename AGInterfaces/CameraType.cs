namespace AGInterfaces
{
    /// <summary>
    /// Kind of camera of a device.
    /// </summary>
    public enum CameraType
    {
        None,
        coaxial,
        eikonix,
        Info,
        Obs
    }
}
