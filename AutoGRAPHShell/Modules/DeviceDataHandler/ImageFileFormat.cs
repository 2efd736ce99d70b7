namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>The file format the image of a processed area is saved in.</summary>
    public enum ImageFileFormat
    {
        BMP,
        PNG,
        JPG
    }
}
