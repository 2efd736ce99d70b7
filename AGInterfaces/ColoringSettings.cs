namespace AGInterfaces
{
    /// <summary>
    /// How the cursor (the device's current position) is coloured; handed to the device data
    /// handler when it prepares a calculation.
    /// </summary>
    public class ColoringSettings
    {
    }
}
