namespace AGInterfaces
{
    /// <summary>
    /// Which images mark the cursor (the device's current position); handed to the device data
    /// handler when it prepares a calculation.
    /// </summary>
    public class ImagingSettings
    {
        public ElementImageProps[] backgroundImages;
        public ElementImageProps[] foregroundImages;

        public ImagingSettings(ElementImageProps[] backgroundImages, ElementImageProps[] foregroundImages)
        {
            this.backgroundImages = backgroundImages;
            this.foregroundImages = foregroundImages;
        }
    }
}
