namespace AGInterfaces
{
    /// <summary>
    /// Kind of a device parameter: the type of value the device sends, a value worked out from
    /// other parameters (Virtual), or a value counted at the station (Station).
    /// </summary>
    public enum DeviceParameterType
    {
        Integer,
        Float,
        Bitmap,
        String,
        Date,
        DateTime,
        Virtual,
        Station
    }
}
